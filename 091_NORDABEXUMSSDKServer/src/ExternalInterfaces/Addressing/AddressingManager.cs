/*
 * Discovers addressing service providers through MEF and returns the one whose export metadata
 * lists a requested provider name. The private constructor builds catalogs from loaded assemblies
 * that carry the external-interface attribute, plus matching assemblies found on disk, and
 * composes them into _providers. The lazily created singleton is then queried by name.
 * GetActiveServiceProvider takes that name from a system setting.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Addressing;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.Addressing
{
    /// <summary>
    /// This class is in charge of importing all Addressing Service Provider implementations. 
    /// </summary>
    public class AddressingManager
    {
        private static AddressingManager _instance = null;

        /// <summary>
        /// Filled by ComposeParts in the constructor; each Lazy creates its provider only when
        /// Value is first read.
        /// </summary>
        [ImportMany(typeof(IAddressingServiceProvider))]
        private IEnumerable<Lazy<IAddressingServiceProvider, IExternalInterfaceProviderExportMetadata>> _providers = null;

        private AddressingManager()
        {
            // Attribute.IsDefined with inherit set to true selects assemblies already in the
            // domain that are marked with the service-assembly attribute.
            var assemblies = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => Attribute.IsDefined(a, typeof(ExternalInterfaceServiceAssemblyAttribute), true))
                .Select(p => new AssemblyCatalog(p));

            // try to discover other modules
            var server = AppDomain.CurrentDomain;
            // Assemblies carrying the attribute are also searched under the base directory and
            // these paths; each one found is loaded from file and wrapped in its own catalog.
            var paths = AssemblyHelper.GetAssemblyPaths(server);
            var assemblyNames = AssemblyHelper.GetAssemblies(
                typeof(ExternalInterfaceServiceAssemblyAttribute),
                server.BaseDirectory,
                paths.ToArray());

            assemblies = assemblies.Concat(assemblyNames
                .Do(p => new AssemblyCatalog(System.Reflection.Assembly.LoadFile(p))));

            // The combined catalogs are materialized into one AggregateCatalog, and ComposeParts
            // then fills the import field on this instance.
            var catalog = new AggregateCatalog(assemblies.ToArray());
            var container = new CompositionContainer(catalog);
            container.ComposeParts(this);
        }

        private static AddressingManager Instance
        {
            get
            {
                // If two threads see null at once, each may build a manager, but CompareExchange
                // stores only the first, and every caller then returns that stored instance.
                if (_instance == null)
                    Interlocked.CompareExchange(ref _instance, new AddressingManager(), null);

                return _instance;
            }
        }

        /// <summary>
        /// Gets a provider for a given provider
        /// </summary>
        /// <param name="provider">The provider we want</param>
        /// <returns>a <see cref="IAddressingServiceProvider"/> instance</returns>
        public static IAddressingServiceProvider GetServiceProvider(AddressingProvider provider)
        {
            // The enum value is matched by its ToString name against the names in each export's
            // metadata.
            return GetServiceProvider(provider.ToString());
        }

        private static IAddressingServiceProvider GetServiceProvider(string providerName)
        {
            // Returns null when no export lists the name, and the first match when several do.
            return Instance._providers
                .Where(c => c.Metadata.ProviderNames.Contains(providerName))
                .Select(p => p.Value)
                .FirstOrDefault();
        }

        /// <summary>
        /// Gets the current ServicesProvider
        /// </summary>
        public static IAddressingServiceProvider GetActiveServiceProvider()
        {
            // The raw setting value is used as the name, so a value that no provider lists yields
            // null.
            SystemSetting effProviderSetting = SdkServerModule.FetchSystemSetting(SystemSettingConstants.CASSEffectiveProvider);
            return GetServiceProvider(effProviderSetting.SettingValue);
        }
    }
}
