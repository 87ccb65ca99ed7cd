/*
 * Requires a numeric property to be non-zero. Decimal, double and float are compared to zero
 * directly. Other IConvertible values are converted to Int64 first, and anything else is compared
 * against a boxed int 0.
 */
#region using

using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;

using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    /// <summary>
    ///  Requires a number (of all types) to be non-zero
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexNonZeroAttribute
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

        public NordabexNonZeroAttribute(
            ClientExceptionName ClientExceptionName, params string[] ReplacementText)
        {
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        #endregion

        #region IsValid Implementation

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "This is not a public method")]
        public override bool IsValid(object value)
        {
            // These types are tested before the IConvertible branch because ToInt64 rounds: 0.4
            // would become 0 and fail.
            if (value is decimal)
            {
                return ((decimal)value) != 0.0m;
            }
            if (value is double)
            {
                return ((double)value) != 0.0;
            }
            if (value is float)
            {
                return ((float)value) != 0.0f;
            }
            // Covers integers, bool and char, and also strings. A string such as "12" converts to
            // 12 and passes, while text that is not a number throws FormatException.
            if (value is System.IConvertible)
            {
                return ((System.IConvertible)value).ToInt64(CultureInfo.CurrentCulture) != 0;
            }
            // Reached for null and for values that are not IConvertible; null fails, and other
            // values pass unless they equal a boxed int 0.
            return (value != null) && (false == value.Equals(0));
        }

        #endregion

        #region Fields

        private readonly ClientExceptionName _ClientExceptionName;
        private readonly string[] _ReplacementText;

        #endregion
    }
}
