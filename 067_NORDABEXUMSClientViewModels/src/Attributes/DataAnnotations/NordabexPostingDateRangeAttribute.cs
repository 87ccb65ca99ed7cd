/*
 * Requires a DateTime property to lie within the company's posting date range, read from
 * CompanyOptions.Instance at validation time. The error name is always InvalidPostingDateRange;
 * only the replacement text comes from the caller.
 */
#region using

using System;
using System.ComponentModel.DataAnnotations;

using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    ///<summary>
    /// Specifies that the data field must be between the PostingDateRange (valid date range)
    /// property
    ///</summary>
    [AttributeUsage(validOn: AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexPostingDateRangeAttribute
        : ValidationAttribute, INordabexAnnotationAttribute
    {
        #region INordabexAnnotationAttribute Members

        public ClientExceptionName ClientExceptionName
        {
            get { return _ClientExceptionName; }
        }
        public string[] ReplacementText
        {
            get { return _ReplacementText; }
        }

        #endregion

        #region Constructors

        public NordabexPostingDateRangeAttribute(params string[] ReplacementText)
            : base()
        {
            _ClientExceptionName = ClientExceptionName.InvalidPostingDateRange;
            _ReplacementText = ReplacementText;
        }

        #endregion

        #region IsValid Implementation
        /// <summary>
        /// Both ends are inclusive and are read on every call, so a change to the company options
        /// applies to the next validation. A null or non-DateTime value throws ArgumentException
        /// instead of simply failing.
        /// </summary>
        public override bool IsValid(object value)
        {
            // Must be DateTime type!
            if (false == (value is DateTime))
            {
                throw new ArgumentException(
                    message: "value must be a DateTime",
                    paramName: "value");
            }
            DateTime dt = (DateTime)value;

            // Should we check if value is in the Posing Date Range?
            return ((CompanyOptions.Instance.DateRangeInitial <= dt)
                 && (CompanyOptions.Instance.DateRangeFinal >= dt));
        }
        #endregion

        #region Fields

        private readonly ClientExceptionName _ClientExceptionName;
        private readonly string[] _ReplacementText;

        #endregion
    }
}
