/*
 * Lazily created singleton that uses MEF to find work-order service providers. The private
 * constructor builds a catalog from loaded assemblies marked with
 * ExternalInterfaceServiceAssemblyAttribute and from assembly paths found by AssemblyHelper, then
 * composes itself to fill the lazy provider list. GetProvider picks the first provider whose
 * export metadata lists the requested provider name.
 */
#pragma warning disable CA1710

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NORDABEX.UMS.SDK.Common.Utils;
using System.Reflection;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.WorkOrder
{
    /// <summary>
    /// Manages external service order interfaces
    /// </summary>
    public class ServiceOrderServiceManager
    {
        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        private static ServiceOrderServiceManager _instance = null;

        /// <summary>
        /// The available external interface providers
        /// </summary>
        [ImportMany(typeof(IWorkOrderServiceProvider))]
        IEnumerable<Lazy<IWorkOrderServiceProvider, IExternalInterfaceProviderExportMetadata>> _providers = null;

        /// <summary>
        /// Initializes a new instance of the ServiceOrderServiceManager class
        /// </summary>
        private ServiceOrderServiceManager()
        {
            // Already-loaded assemblies only count when they carry the marker attribute; the scan
            // also covers the base directory and the domain's assembly paths.
            var aggregateCatalog = new AggregateCatalog(
                AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => Attribute.IsDefined(a, typeof(ExternalInterfaceServiceAssemblyAttribute), true))
                    .Select(p => new AssemblyCatalog(p))
                .Concat(
                    AssemblyHelper.GetAssemblies(typeof(ExternalInterfaceServiceAssemblyAttribute),
                        AppDomain.CurrentDomain.BaseDirectory,
                        AssemblyHelper.GetAssemblyPaths(AppDomain.CurrentDomain).ToArray())
                        .Do(p => new AssemblyCatalog(Assembly.LoadFile(p)))).ToArray());

            var container = new CompositionContainer(aggregateCatalog);
            // ComposeParts fills _providers through the ImportMany import; the Lazy wrappers hold
            // off creating each provider until its Value is read.
            container.ComposeParts(this);
        }

        /// <summary>
        /// Gets the singleton instance of the external interface service
        /// </summary>
        public static ServiceOrderServiceManager Instance
        {
            get
            {
                // CompareExchange stores a manager only if the field is still null, so racing
                // threads may each build one and scan assemblies, but all of them return the first
                // stored instance.
                if (_instance == null) System.Threading.Interlocked.CompareExchange(ref _instance, new ServiceOrderServiceManager(), null);
                return _instance;
            }
        }

        /// <summary>
        /// Gets the specified external interface service provider
        /// </summary>
        public IWorkOrderServiceProvider GetProvider(ServiceOrderProvider providerType)
        {
            // Matching uses the enum member's name, so a value named X matches a provider whose
            // ProviderNames contains "X"; if none match, the result is null.
            return _providers.Where(c => c.Metadata.ProviderNames.Contains(providerType.ToString())).Select(p => p.Value).FirstOrDefault();
        }
    }
}
