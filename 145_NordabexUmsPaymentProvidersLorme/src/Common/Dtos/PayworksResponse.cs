/*
 * Generic Payworks reply envelope holding a status text, the typed data and an error block.
 */
namespace Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos
{
    public class PayworksResponse<T>
    {
        public string status { get; set; }
        public T data { get; set; }
        public PayworksError error { get; set; }
    }
}
