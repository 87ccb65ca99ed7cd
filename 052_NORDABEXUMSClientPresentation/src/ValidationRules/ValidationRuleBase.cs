/*
 * Base validation rule that converts input to T with Convert.ChangeType and the supplied culture,
 * keeping the result in Value for derived rules. Only an empty string counts as empty input: it
 * fails when IsRequired is set and otherwise passes without any conversion.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.ValidationRules
{
    public class ValidationRuleBase<T> : ValidationRule where T : IConvertible
    {
        protected virtual T Value { get; set; }

        public virtual bool IsRequired { get; set; }

        protected virtual bool IsInputEmpty { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool isValid = true;
            string errorString = null;
            IsInputEmpty = false;

            // IsInputEmpty is reset on each call and set to true only for empty input.
            if (value is string && ((string)value).Length == 0)
            {
                IsInputEmpty = true;
                if (IsRequired)
                {
                    errorString = string.Format("Please provide a value.");
                    isValid = false;
                }
            }
            
            // Whitespace-only or null input is not treated as empty and goes to conversion. For a
            // value type such as decimal, null fails there because ChangeType cannot turn null
            // into a value type.
            if (isValid && !IsInputEmpty)
            {
                try
                {
                    // Parsing follows cultureInfo, so under de-DE the text "12,5" converts to
                    // 12.5m.
                    Value = (T)System.Convert.ChangeType(value, typeof(T), cultureInfo);
                }
                catch (Exception)
                {
                    // Any conversion failure yields the same
                    // message.
                    errorString = string.Format("The input is invalid.");
                    isValid = false;
                }
            }
            
            return !isValid ? new ValidationResult(isValid, errorString) : ValidationResult.ValidResult;
        }
    }
}
