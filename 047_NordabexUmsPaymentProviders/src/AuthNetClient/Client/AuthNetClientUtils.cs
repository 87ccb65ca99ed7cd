/*
 * Holds the vendor name used for the provider's export key and ProviderName.
 */
namespace Nordabex.Ums.PaymentProviders.AuthNetClient.Client
{
    public static class AuthNetClientUtils
    {
        public const string VendorName = "Authorize.Net";
    }
}
