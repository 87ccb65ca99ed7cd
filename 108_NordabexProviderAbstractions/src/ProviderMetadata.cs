using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Nordabex.Provider.Abstractions
{
    /// <summary>
    /// Contains the public metadata for providers.
    /// </summary>
    public class ProviderMetadata : IProviderExportMetadata
    {
        /// <summary>
        /// Gets a collection of unique provider service names.
        /// </summary>
        public string[] Providers { get; }

        /// <summary>
        /// Initializes a new instance of the ProviderMetadata class.
        /// </summary>
        /// <param name="metadata">The set of metadata for the provider.</param>
        public ProviderMetadata(IDictionary<string, object> metadata)
        {
            // The key must match the property name on ProviderExportAttribute; a missing key
            // throws, and a value of another type leaves Providers null.
            this.Providers = metadata["Providers"] as string[];
        }
    }
}
