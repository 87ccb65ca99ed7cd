using System.Windows;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation.Controls.TextBox
{
    public class DecimalTextValidator
    {
        public uint Precision { get; internal set; }

        public uint Scale { get; internal set; }

        /// <summary>
        /// Defaults are 20 digits of precision with 5 decimal places.
        /// </summary>
        public DecimalTextValidator()
        {
            Precision = 20;
            Scale = 5;
        }

        public bool IsValidFormat(string value)
        {
            if (!TryGetDecimalValue(value, out var result))
            {
                return false;
            }
            var precision = Precision;
            var scale = Scale;
            // Zero for both precision and scale turns the limit check off, so any parsable decimal
            // passes.
            if (precision == 0 && scale == 0)
            {
                return true;
            }
            return result.IsValidPrecision(precision, scale);
        }

        public virtual bool TryGetDecimalValue(string text, out decimal value)
        {
            // Parses with the current culture's number format.
            return decimal.TryParse(text, out value);
        }
    }

    public class CurrencyTextBox : DecimalTextBox
    {
        protected override DecimalTextValidator CreateDecimalTextValidator()
        {
            return new CurrencyTextValidator();
        }

        protected override string ToPrecisionString(decimal value, uint scale)
        {
            // Truncates toward zero to two decimals before formatting, and caps the scale at 2.
            // Examples: 12.349 → 12.34, and -1.239 → -1.23.
            return Structs.ToPrecisionCurrencyString(System.Math.Truncate(value * 100) / 100, System.Math.Min(scale, 2));
        }
    }
}
