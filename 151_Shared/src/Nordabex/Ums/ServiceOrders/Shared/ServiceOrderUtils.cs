/*
 * Holds one constant, the provider name string for service-order code.
 */
namespace Nordabex.Ums.ServiceOrders.Shared
{
    public static class ServiceOrderUtils
    {
        public const string ProviderName = "Ums";
    }
}
