/*
 * Holds one requirement error as a code, a reason and the requirement name.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class RequirementErrorDto
    {
        public string code { get; set; }
        public string reason { get; set; }
        public string requirement { get; set; }
    }
}
