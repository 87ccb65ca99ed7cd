/*
 * Error part of a Payworks reply: a numeric code, its origin, and user-facing and developer
 * descriptions.
 */
namespace Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos
{
    public class PayworksError
    {
        public int errorCode { get; set; }
        public string errorOrigin { get; set; }
        public string errorDescription { get; set; }
        public string errorDeveloperDescription { get; set; }
    }
}
