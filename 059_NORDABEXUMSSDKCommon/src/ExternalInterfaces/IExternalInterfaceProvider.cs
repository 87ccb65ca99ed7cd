namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces
{
    /// <summary>
    /// Marks a class as an External Interface Provider; the IExternalInterfaceXXXXXProviders
    /// contracts derive from it.
    /// </summary>
    public interface IExternalInterfaceProvider
    {
    }

    /// <summary>
    /// The metadata of an <see cref="ExternalInterfaceProviderExportAttribute"/> export.
    /// </summary>
    public interface IExternalInterfaceProviderExportMetadata
    {
        /// <value>The names of the providers that export the contract.</value>
        string[] ProviderNames { get; }
    }
}
