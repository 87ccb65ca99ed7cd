namespace Nordabex.Provider.Abstractions
{
    /// <summary>
    /// Defines the public metadata for exported providers.
    /// </summary>
    public interface IProviderExportMetadata
    {
        /// <summary>
        /// Gets a collection of unique provider names.
        /// </summary>
        string[] Providers { get; }
    }
}
