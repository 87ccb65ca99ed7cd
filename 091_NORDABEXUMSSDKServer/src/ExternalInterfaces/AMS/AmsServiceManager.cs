/*
 * Uses MEF to find AMS service providers and hands them out through one shared instance. Providers
 * come from assemblies already loaded into the app domain and from assembly files found on disk,
 * in both cases only those marked with ExternalInterfaceServiceAssemblyAttribute. The constructor
 * builds the catalogs and fills _providers, and GetProvider then picks a provider by the AMS
 * type's name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.AMS
{
    public class AmsServiceManager
    {
        private static AmsServiceManager _instance;

        [ImportMany(typeof(IAMSServiceProvider))]
        private IEnumerable<Lazy<IAMSServiceProvider, IExternalInterfaceProviderExportMetadata>> _providers; 

        private AmsServiceManager()
        {
            // Only loaded assemblies that carry the marker attribute, inherited lookup allowed,
            // get a catalog.
            var catalogs =
                AppDomain.CurrentDomain
                    .GetAssemblies()
                    .Where(a => Attribute.IsDefined(a, typeof(ExternalInterfaceServiceAssemblyAttribute), true))
                    .Select(p => new AssemblyCatalog(p));

            var paths =
                AssemblyHelper.GetAssemblies(
                    typeof (ExternalInterfaceServiceAssemblyAttribute),
                    AppDomain.CurrentDomain.BaseDirectory,
                    AssemblyHelper.GetAssemblyPaths(AppDomain.CurrentDomain).ToArray()
                    );

            // Each path found on disk is loaded with LoadFile and joins the loaded-assembly
            // catalogs as a further catalog.
            catalogs = catalogs.Concat(paths.Do(p => new AssemblyCatalog(System.Reflection.Assembly.LoadFile(p))));

            var catalog = new AggregateCatalog(catalogs.ToArray());

            var container = new CompositionContainer(catalog);
            // ComposeParts fills _providers through its ImportMany attribute; without this call
            // the field stays null and GetProvider would throw.
            container.ComposeParts(this);
        }

        public static AmsServiceManager Instance
        {
            get
            {
                // Two threads may both see null and build a manager, but CompareExchange stores
                // only the first, so every caller gets the same instance.
                if (_instance == null)
                    Interlocked.CompareExchange(ref _instance, new AmsServiceManager(), null);
                return _instance;
            }
        }

        public IAMSServiceProvider GetProvider(AMSType providerType)
        {
            // The first provider whose metadata lists the type's name wins, and only that lazy
            // value is created; if none matches, null is returned, which ProcessAMS turns into 0.
            return
                _providers
                .Where(c => c.Metadata.ProviderNames.Contains(providerType.ToString()))
                .Select(p => p.Value)
                .FirstOrDefault();
        }
    }
}
