using System.Globalization;
using System.Windows;
using System.Windows.Input;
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

    /// <summary>
    /// Reads amounts written as currency of the current culture ("$1,234.50" as well as "1234.5"),
    /// with two decimal places.
    /// </summary>
    public class CurrencyTextValidator : DecimalTextValidator
    {
        public CurrencyTextValidator()
        {
            Scale = 2;
        }

        public override bool TryGetDecimalValue(string text, out decimal value)
        {
            return decimal.TryParse(text, NumberStyles.Currency, CultureInfo.CurrentCulture, out value);
        }
    }

    /// <summary>
    /// A text box for a decimal value: typing that would leave text its validator does not read as a
    /// number of the allowed precision and scale is refused, and on leaving the box the value is
    /// written out with the validator's scale.
    /// </summary>
    public class DecimalTextBox : NordabexTextBoxBase
    {
        private readonly DecimalTextValidator _Validator;

        public DecimalTextBox()
        {
            _Validator = CreateDecimalTextValidator();
        }

        protected virtual DecimalTextValidator CreateDecimalTextValidator()
        {
            return new DecimalTextValidator();
        }

        protected virtual string ToPrecisionString(decimal value, uint scale)
        {
            return value.ToString("F" + scale.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // The text as it would be with the typed characters in place of the selection; a lone
            // sign or decimal separator is let through as the start of a number.
            var proposed = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.Text);
            var numberFormat = CultureInfo.CurrentCulture.NumberFormat;
            if (proposed != numberFormat.NegativeSign && proposed != numberFormat.NumberDecimalSeparator
                && !_Validator.IsValidFormat(proposed))
            {
                e.Handled = true;
            }
            base.OnPreviewTextInput(e);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            if (_Validator.TryGetDecimalValue(Text, out var value))
            {
                Text = ToPrecisionString(value, _Validator.Scale);
            }
            base.OnLostFocus(e);
        }
    }
}
