/*
 * Groups account settings; payments is not created here and can be null.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeAccountSettingsDto
    {
        public StripeAccountPaymentSettingsDto payments { get; set; }
    }
}
