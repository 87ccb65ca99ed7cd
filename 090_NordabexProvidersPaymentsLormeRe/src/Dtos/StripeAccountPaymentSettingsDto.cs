/*
 * Holds the statement descriptor inside an account's payment settings.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeAccountPaymentSettingsDto
    {
        public string statement_descriptor { get; set; }
    }
}
