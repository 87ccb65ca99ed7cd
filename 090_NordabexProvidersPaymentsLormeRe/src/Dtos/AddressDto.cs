/*
 * Carries a postal address as four settable strings named in lower snake case.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class AddressDto
    {
        public string line1 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string postal_code { get; set; }
    }
}
