/*
 * Finds the automated meter reading provider plug-in for a given provider value using MEF. Each
 * call to Get builds a new manager. Its constructor scans loaded assemblies and assembly files
 * marked with the service-assembly attribute, composes them into a container and fills the
 * providers import. Retrieve then picks the first export whose metadata names the provider.
 * Nothing is cached between calls, so every lookup repeats the scan and composition.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;

#pragma warning disable CS1591
namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.MeterReadingProvider
{
    /// <summary>
    /// Resolves the AMR direct meter reading provider registered
    /// for a given provider type.
    /// </summary>
    public class MeterReadingProviderManager
    {
        [ImportMany(typeof(IAmrDirectProvider))]
        private System.Collections.Generic.IEnumerable<
            System.Lazy<IAmrDirectProvider, IExternalInterfaceProviderExportMetadata>> providers = null;

        private MeterReadingProviderManager()
        {
            //Get Catalogs
            var catalogs = AppDomain.CurrentDomain.GetAssemblies().Where((a) => Attribute.IsDefined(a, typeof(ExternalInterfaceServiceAssemblyAttribute), true)).Select((p) => new AssemblyCatalog(p));

            // Assembly files that AssemblyHelper finds for the same attribute, searched from the
            // application base directory and the domain's assembly paths.
            var binFolderDlls = Common.Utils.AssemblyHelper.GetAssemblies(typeof(ExternalInterfaceServiceAssemblyAttribute), AppDomain.CurrentDomain.BaseDirectory, Common.Utils.AssemblyHelper.GetAssemblyPaths(AppDomain.CurrentDomain).ToArray());

            // Each path is loaded with Assembly.LoadFile, wrapped in a catalog and added after the
            // catalogs of already loaded assemblies.
            catalogs = catalogs.Concat(binFolderDlls.Do((p) => new System.ComponentModel.Composition.Hosting.AssemblyCatalog(Assembly.LoadFile(p))));

            //Build Catalog
            var catalog = new AggregateCatalog(catalogs.ToArray());

            //Create the CompositionContainer with the parts in the catalog.
            CompositionContainer container = new CompositionContainer(catalog);

            //Fill the imports of this object.
            container.ComposeParts(this);
        }

        private IAmrDirectProvider Retrieve(AmrDirectProvider provider)
        {
            // Matches on the enum value's ToString name; Value creates the export on first access.
            // Returns null when no export names the provider.
            return providers.Where(c => c.Metadata.ProviderNames.Contains(provider.ToString())).Select(p => p.Value).OfType<IAmrDirectProvider>().FirstOrDefault();
        }

        public static IAmrDirectProvider Get(AmrDirectProvider provider)
        {
            return new MeterReadingProviderManager().Retrieve(provider);
        }
    }
}
#pragma warning restore CS1591
