/*
 * Exposes one tax calculation result as flat, read-only properties for the error report. Every
 * property reads through to the wrapper passed in at the moment it is called, so it reflects later
 * changes to that wrapper, and with a null wrapper the first read throws.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;
using Nordabex.Ums.Adp.Shared.Models;
using System;

namespace Nordabex.Ums.Adp.Client.ViewModels
{
    public class TaxCalculationErrorReportViewModel
    {
        #region Fields

        private TaxCalculationWrapper _wrapper { get; set; }
        #endregion

        #region Constructors

        public TaxCalculationErrorReportViewModel(TaxCalculationWrapper wrapper)
        {
            _wrapper = wrapper;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Error and info flags and messages are passed through unchanged; the report can filter
        /// rows on HasError.
        /// </summary>
        public virtual bool HasError { get { return _wrapper.HasError; } }
        public virtual bool HasInfo { get { return _wrapper.HasInfo; } }
        public virtual string ErrorMessage { get { return _wrapper.ErrorMessage; } }
        public virtual string InfoMessage { get { return _wrapper.InfoMessage; } }

        public virtual string AccountNo { get { return _wrapper.AccountNo; } }
        public virtual string LocationNo { get { return _wrapper.LocationNo; } }
        public virtual DateTime TranDate { get { return _wrapper.TranDate; } }

        #endregion
    }
}
