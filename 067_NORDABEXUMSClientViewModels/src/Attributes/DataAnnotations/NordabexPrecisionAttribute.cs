/*
 * Limits a numeric property to a given precision and scale, each capped at 28 to fit the decimal
 * type. The constructor checks the limits. IsValid converts the value to decimal and passes it,
 * with Precision and Scale, to Structs.IsValidPrecision, which makes the decision.
 */
#region using

using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;

using NORDABEX.UMS.SDK.Common.Utils.Extensions;

using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    /// <summary>
    ///  Specifies a range of values based on the Precision and Scale numberic validation data type
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexPrecisionAttribute
        : ValidationAttribute, INordabexAnnotationAttribute
    {
        #region Properties

        /// <summary>
        /// Set only by the constructor, within 0 to 28 and never below Scale.
        /// </summary>
        public uint Precision
        {
            get;
            private set;
        }
        public uint Scale
        {
            get;
            private set;
        }

        #endregion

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

        /// <summary>
        /// Same as the full constructor with scale 0.
        /// </summary>
        public NordabexPrecisionAttribute(uint precision,  ClientExceptionName ClientExceptionName, params string[] ReplacementText)
            : this(precision, scale: 0, ClientExceptionName: ClientExceptionName, ReplacementText: ReplacementText)
        {
        }

        public NordabexPrecisionAttribute(uint precision, uint scale, ClientExceptionName ClientExceptionName, params string[] ReplacementText)
        {
            // Scale may equal precision but not exceed it: (5, 2) and (3, 3) are accepted, while
            // (2, 3) throws.
            if (precision < scale)
            {
                throw new ArgumentException(
                    message: "Precision must be greater than or equal to the scale.",
                    paramName: "precision");
            }
            // The message gives the limit as less than 29, which matches the inclusive cap of 28.
            if (precision > 28)
            {
                throw new ArgumentException(
                    message: string.Format(CultureInfo.CurrentCulture, "Precision must be less than {0} due to decimal data type constraints.", 28 + 1),
                    paramName: "precision");
            }
            if (scale > 28)
            {
                throw new ArgumentException(
                    message: string.Format(CultureInfo.CurrentCulture, "Scale must be less than {0} due to decimal data type constraints.", 28 + 1),
                    paramName: "scale");
            }
            Precision = precision;
            Scale = scale;
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        #endregion

        #region IsValid Implementation

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "This is not a public method")]
        public override bool IsValid(object value)
        {
            // Precision and scale both 0 turn the check off, and every value passes, including
            // null.
            if (Precision == 0 && Scale == 0)
            {
                return true;
            }

            decimal decimalValue;
            // Other IConvertible values, such as int, double or numeric strings, are converted
            // with the current culture; a string that is not a number throws FormatException.
            if (value is decimal)
            {
                decimalValue = (decimal)value;
            }
            else if (value is System.IConvertible)
            {
                decimalValue = ((System.IConvertible)value).ToDecimal(CultureInfo.CurrentCulture);
            }
            else
            {
                // Null and values that are not IConvertible are checked as 0.
                decimalValue = 0;
            }
            return Structs.IsValidPrecision(decimalValue, Precision, Scale);
        }

        #endregion

        #region Fields

        private readonly ClientExceptionName _ClientExceptionName;
        private readonly string[] _ReplacementText;

        #endregion
    }
}
