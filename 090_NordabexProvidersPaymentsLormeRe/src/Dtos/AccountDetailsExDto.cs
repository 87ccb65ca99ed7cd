/*
 * Adds a keys object of type StripeKeyDto to the inherited account details payload.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class AccountDetailsExDto : AccountDetailsDto
    {
        public StripeKeyDto keys { get; set; }
    }
}
