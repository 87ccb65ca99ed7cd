/*
 * A Stripe legal entity: its type, postal address and phone number.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeLegalEntityDto
    {
        public string type { get; set; }
        public AddressDto address { get; set; }
        public string phone_number { get; set; }
    }
}
