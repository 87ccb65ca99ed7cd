namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes
{
    /// <summary>
    /// The contract of an external tax interface provider; the client side adds geocoding to it
    /// (ITaxInterfaceClientProvider).
    /// </summary>
    public interface ITaxInterfaceProvider : IExternalInterfaceProvider
    {
    }
}
