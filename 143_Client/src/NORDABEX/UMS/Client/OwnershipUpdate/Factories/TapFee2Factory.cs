/*
 * Client-side proxy for tap fee masters, details and reports that forwards every call to the
 * ITapFee2 service contract through WcfFactoryController.Invoke. It returns the service's result
 * unchanged. The class holds no fields, so calls need no set order here. Each argument is captured
 * by a lambda that the controller runs against the channel it supplies.
 */
using System.Data;
using System.Diagnostics;
using System.ComponentModel.Composition;
using NORDABEX.UMS.Common.TapFeeModule;
using NORDABEX.UMS.Common.TapFeeModule.Models;

using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.OwnershipUpdate.Factories
{
    /// <summary>
    /// These three Export attributes let MEF hand out this one type for any of the three contracts,
    /// so callers of ITapFee, ITapFee2 or ITapFeeReport all reach the same service.
    /// </summary>
    [Export(typeof(ITapFee2))]
    [Export(typeof(ITapFee))]
    [Export(typeof(ITapFeeReport))]
    public class TapFee2Factory : ITapFee2, ITapFee, ITapFeeReport
    {
        #region TapFeeMaster

        /// <summary>
        /// DebuggerStepThrough makes the debugger step over this thin wrapper rather than into it,
        /// and the same holds for every method below.
        /// </summary>
        [DebuggerStepThrough]
        public TapFeeMaster UpdateTapFeeMaster(TapFeeMaster Item)
        {
            // Item is passed on as given, with no null check or copy here, and the service's
            // returned master is handed back.
            return WcfFactoryController.Invoke<ITapFee2, TapFeeMaster>(o => o.UpdateTapFeeMaster(Item));
        }

        [DebuggerStepThrough]
        public TapFeeMaster FetchTapFeeMaster(TapFeeMaster Item)
        {
            return WcfFactoryController.Invoke<ITapFee2, TapFeeMaster>(o => o.FetchTapFeeMaster(Item));
        }

        #endregion

        #region TapFeeDetail

        [DebuggerStepThrough]
        public TapFeeDetail UpdateTapFeeDetail(TapFeeDetail Item)
        {
            return WcfFactoryController.Invoke<ITapFee2, TapFeeDetail>(o => o.UpdateTapFeeDetail(Item));
        }

        [DebuggerStepThrough]
        public void DeleteTapFeeDetail(TapFeeDetail Item)
        {
            // With no result to return, this call uses the single-type-argument Invoke overload.
            WcfFactoryController.Invoke<ITapFee2>(o => o.DeleteTapFeeDetail(Item));
        }

        [DebuggerStepThrough]
        public List<TapFeeDetail> FetchTapFeeDetails(int TapFeeMasterID)
        {
            return WcfFactoryController.Invoke<ITapFee2, List<TapFeeDetail>>(o => o.FetchTapFeeDetails(TapFeeMasterID));
        }

        #endregion

        #region ITapFeeReport Members

        [DebuggerStepThrough]
        public DataTable GetReportSortOptions(int companyID)
        {
            return WcfFactoryController.Invoke<ITapFee2, DataTable>(o => o.GetReportSortOptions(companyID));
        }

        [DebuggerStepThrough]
        public DataTable GetReportFormatOptions(int companyID)
        {
            return WcfFactoryController.Invoke<ITapFee2, DataTable>(o => o.GetReportFormatOptions(companyID));
        }

        [DebuggerStepThrough]
        public int FetchTapFeeReportData(TapFeeReportOptions reportParams)
        {
            // The int returned by the service is passed through without any checks here.
            return WcfFactoryController.Invoke<ITapFee2, int>(o => o.FetchTapFeeReportData(reportParams));
        }

        [DebuggerStepThrough]
        public int GetTotalRecords(int processID)
        {
            return WcfFactoryController.Invoke<ITapFee2, int>(o => o.GetTotalRecords(processID));
        }

        [DebuggerStepThrough]
        public int QueryStatus(int processID)
        {
            return WcfFactoryController.Invoke<ITapFee2, int>(o => o.QueryStatus(processID));
        }

        [DebuggerStepThrough]
        public DataSet GetTapFeeReportData(int processID)
        {
            return WcfFactoryController.Invoke<ITapFee2, DataSet>(o => o.GetTapFeeReportData(processID));
        }

        #endregion
    }
}
