/*
 * Builds one lazily created, process-wide set of AMS client providers found through MEF and picks
 * one by AMS type. The private constructor makes catalogs from loaded assemblies marked with the
 * client-assembly attribute and from paths AssemblyHelper reports. It then composes itself so that
 * _providers is filled, and GetProvider only reads that list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using System.Threading;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS
{
    /// <summary>
    /// Discovers and Activates external AMS provider implementations.
    /// </summary>
    public class AmsClientManager
    {
        private static AmsClientManager _instance;

        /// <summary>
        /// ComposeParts fills this field. Each provider object is created only when its Value is
        /// first read.
        /// </summary>
        [ImportMany(typeof(IAMSClientProvider))]
        private IEnumerable<Lazy<IAMSClientProvider, IExternalInterfaceProviderExportMetadata>> _providers;

        private AmsClientManager()
        {
            var hostedCatalogs = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => Attribute.IsDefined(a, typeof(ExternalInterfaceClientAssemblyAttribute), true))
                .Select(p => new AssemblyCatalog(p));
            var discovered = AssemblyHelper.GetAssemblies(typeof(ExternalInterfaceClientAssemblyAttribute),
                AppDomain.CurrentDomain.BaseDirectory,
                AssemblyHelper.GetAssemblyPaths(AppDomain.CurrentDomain).ToArray());
            var catalog = new AggregateCatalog(hostedCatalogs.Concat(discovered.Do(p => new AssemblyCatalog(Assembly.LoadFile(p)))).ToArray());
            var containter = new CompositionContainer(catalog);

            containter.ComposeParts(this);
        }

        public static AmsClientManager Instance
        {
            get
            {
                // Two threads racing here may both run the constructor, but CompareExchange keeps
                // only the first stored instance, and both threads return it.
                if (_instance == null) Interlocked.CompareExchange(ref _instance, new AmsClientManager(), null);
                return _instance;
            }
        }

        public IAMSClientProvider GetProvider(AMSType providerType)
        {
            // Matches the enum member's name against each export's ProviderNames and returns the
            // first match's instance, or null when no export lists that name.
            return _providers.Where(c => c.Metadata.ProviderNames.Contains(providerType.ToString())).Select(p => p.Value)
                .FirstOrDefault();
        }
    }
}
