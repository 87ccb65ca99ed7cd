/*
 * Keeps one shared set of credit review client providers discovered through MEF and returns the
 * one whose export metadata names the requested provider. Construction scans already loaded
 * assemblies and those found on the paths AssemblyHelper reports, then composes the object so
 * _providers is set. Instance creates that object on first use.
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
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.CreditReview
{
    public class CreditReviewClientManager
    {
        private static CreditReviewClientManager _instance;

        [ImportMany(typeof(ICreditReviewClientProvider))]
        private IEnumerable<Lazy<ICreditReviewClientProvider, IExternalInterfaceProviderExportMetadata>> _providers;

        private CreditReviewClientManager()
        {
            // Only loaded assemblies carrying ExternalInterfaceClientAssemblyAttribute become
            // catalogs here. Each discovered path is then loaded from file and added beside them.
            var hostedCatalogs = AppDomain.CurrentDomain.GetAssemblies().Where(a => Attribute.IsDefined(a, typeof(ExternalInterfaceClientAssemblyAttribute), true)).Select(p => new AssemblyCatalog(p));
            var discovered = AssemblyHelper.GetAssemblies(typeof(ExternalInterfaceClientAssemblyAttribute), AppDomain.CurrentDomain.BaseDirectory, AssemblyHelper.GetAssemblyPaths(AppDomain.CurrentDomain).ToArray());
            var catalog = new AggregateCatalog(hostedCatalogs.Concat(discovered.Do(p => new AssemblyCatalog(Assembly.LoadFile(p)))).ToArray());
            var _containter = new CompositionContainer(catalog);

            _containter.ComposeParts(this);
        }

        public static CreditReviewClientManager Instance
        {
            get
            {
                if (_instance == null) Interlocked.CompareExchange(ref _instance, new CreditReviewClientManager(), null);
                return _instance;
            }
        }

        public ICreditReviewClientProvider GetProvider(CreditReviewProvider provider) 
            => _providers.Where(c => c.Metadata.ProviderNames.Contains(provider.ToString())).Select(p => p.Value).FirstOrDefault();
    }
}
