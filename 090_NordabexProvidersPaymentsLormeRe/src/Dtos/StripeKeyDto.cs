/*
 * Keeps only the publishable key from a Stripe key response.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeKeyDto
    {
        public string publishable { get; set; }
    }
}
