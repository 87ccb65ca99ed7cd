using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Nordabex.Provider.Abstractions
{
    /// <summary>
    /// Manages assemblies marked as providers and filters them by their supported services.
    /// </summary>
    [Export]
    public class ProviderManager
    {
        /// <summary>
        /// Gets or sets a collection of MEF exports that describe the supported providers.
        /// </summary>
        [ImportMany(typeof(IProvider))]
        public IEnumerable<System.Lazy<IProvider, ProviderMetadata>> Providers { get; set; }

        /// <summary>
        /// Gets a collection of all providers matching a specified type.
        /// </summary>
        /// <typeparam name="T">The type of provider to return.</typeparam>
        /// <returns>A collection of matching providers.</returns>
        public IEnumerable<T> GetProviders<T>() where T : IProvider
        {
            // Reading Value creates each export, so every provider is instantiated even when it
            // does not match T.
            return Providers.Where(p => p.Value is T).Select(p => p.Value).Cast<T>();
        }

        /// <summary>
        /// Gets a matching provider based on the type and available services, or null if there were no
        /// matches.
        /// </summary>
        /// <typeparam name="T">The requested provider type.</typeparam>
        /// <param name="provider">The requested provider name.</param>
        /// <returns>
        /// Returns the first provider matching the supplied type and services, or null if there were no
        /// matches.
        /// </returns>
        public T GetProvider<T>(string provider) where T : IProvider
        {
            // A provider matches only if its export lists the exact name, compared
            // case-sensitively by Contains. A null Providers array in the metadata would throw
            // here, and a non-matching name returns default, which is null for reference types.
            return Providers.Where(p => p.Metadata.Providers.Contains(provider) && p.Value is T).Select(p => p.Value).Cast<T>().FirstOrDefault();
        }
    }
}
