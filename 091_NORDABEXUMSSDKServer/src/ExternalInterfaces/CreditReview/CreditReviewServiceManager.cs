/*
 * Singleton that finds ICreditReviewServiceProvider implementations with MEF and returns the one
 * whose export metadata lists a given provider name. The catalogs come from loaded assemblies
 * marked with ExternalInterfaceServiceAssemblyAttribute, plus the files that
 * AssemblyHelper.GetAssemblies returns for that attribute from the base directory and the domain's
 * assembly paths. Those files are loaded from disk with Assembly.LoadFile.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;
using System.Threading;
using System.Linq;
using System.Reflection;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.CreditReview
{
    public class CreditReviewServiceManager
    {
        private static CreditReviewServiceManager _instance;

        /// <summary>
        /// ComposeParts fills this in the constructor. Each Lazy creates its provider only when
        /// Value is first read, while Metadata can be read without creating it.
        /// </summary>
        [ImportMany(typeof(ICreditReviewServiceProvider))]
        private IEnumerable<Lazy<ICreditReviewServiceProvider, IExternalInterfaceProviderExportMetadata>> _providers = null;

        private CreditReviewServiceManager()
        {
            var allAssemblies = from a in AppDomain.CurrentDomain.GetAssemblies()
                                where Attribute.IsDefined(a, typeof(ExternalInterfaceServiceAssemblyAttribute), true)
                                select new AssemblyCatalog(a);
            IList<string> assemblies =
                AssemblyHelper.GetAssemblies(typeof(ExternalInterfaceServiceAssemblyAttribute), AppDomain.CurrentDomain.BaseDirectory, AssemblyHelper.GetAssemblyPaths(AppDomain.CurrentDomain).ToArray());
            allAssemblies = allAssemblies.Concat((assemblies.Do(p => new AssemblyCatalog(Assembly.LoadFile(p)))));

            var container = new CompositionContainer(new AggregateCatalog(allAssemblies.ToArray()));
            container.ComposeParts(this);
        }

        public static CreditReviewServiceManager Instance
        {
            get
            {
                // CompareExchange stores an instance only if none is set yet, so callers return
                // the same stored instance.
                if (_instance == null)                                
                    Interlocked.CompareExchange(ref _instance, new CreditReviewServiceManager(), null);
                return _instance;
            }            
        }

        public ICreditReviewServiceProvider GetProvider(CreditReviewProvider provider)
        {
            // Matching uses the enum's name string against each export's ProviderNames; the first
            // match wins, and null is returned when nothing matches.
            return _providers.Where(c => c.Metadata.ProviderNames.Contains(provider.ToString()))
                .Select(p => p.Value).FirstOrDefault();
        }
    }
}
