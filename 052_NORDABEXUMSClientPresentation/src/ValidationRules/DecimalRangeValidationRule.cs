/*
 * Range rule for decimal input, with inclusive MinValue and MaxValue bounds.
 */
namespace NORDABEX.UMS.Client.Presentation.ValidationRules
{
    public class DecimalRangeValidationRule : RangeValidationRule<decimal>
    {
    }
}
