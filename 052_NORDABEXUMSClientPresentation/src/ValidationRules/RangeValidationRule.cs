/*
 * Adds an inclusive range check on top of the conversion done by ValidationRuleBase.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.ValidationRules
{
    public class RangeValidationRule<T> : ValidationRuleBase<T> where T : IComparable<T>, IConvertible
    {
        public virtual T MinValue { get; set; }

        public virtual T MaxValue { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var result = base.Validate(value, cultureInfo);
            // Value holds the converted input set by the base Validate call just above, so the
            // comparison must follow it. Empty input and failed conversion skip the range check.
            if (result.IsValid && !IsInputEmpty)
            {
                // Both bounds are inclusive: with MinValue 1 and MaxValue 10, 10 passes and 10.5
                // fails. Bounds left unset stay default(T), which is 0 for decimal.
                if (Value.CompareTo(MinValue) < 0 || Value.CompareTo(MaxValue) > 0)
                {
                    return new ValidationResult(false, string.Format(
                        "The input should be in the range of {0} and {1}", MinValue, MaxValue));
                }
            }
            
            return result;
        }
    }
}
