/*
 * Holds a merchant identifier and its secret as plain strings.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class PayworksInfo
    {
        public string merchantId { get; set; }
        public string merchantSecret { get; set; }
    }
}
