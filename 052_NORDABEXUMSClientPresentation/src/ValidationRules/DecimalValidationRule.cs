/*
 * Checks that input converts to decimal and, when IsRequired is set, that a value was given.
 */
namespace NORDABEX.UMS.Client.Presentation.ValidationRules
{
    public class DecimalValidationRule : ValidationRuleBase<decimal>
    {
    }
}
