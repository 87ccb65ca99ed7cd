/*
 * Builds one shared manager that finds document storage providers through MEF and picks the one a
 * company uses. The constructor makes assembly catalogs from loaded assemblies that carry the
 * service-assembly attribute and from the file paths AssemblyHelper returns. It combines these
 * catalogs and composes them into the imported provider list. GetCurrentProvider asks
 * DocMgmtService for the company's provider name and returns the first export whose metadata lists
 * that name.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Data;
using System.Linq;
using System.Threading;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.DocMgmt
{
    public class DocumentStorageProviderManager
    {
        #region singleton
        private static DocumentStorageProviderManager instance;
        [ImportMany(typeof(IDocumentStorageProvider))]
        private IEnumerable<Lazy<IDocumentStorageProvider, IExternalInterfaceProviderExportMetadata>> providers = null;
        private DocumentStorageProviderManager()
        {
            var enumerableCatalogs = AppDomain.CurrentDomain.GetAssemblies().Where(
                a => Attribute.IsDefined(a, typeof(ExternalInterfaceServiceAssemblyAttribute), true)).Select(
                    p => new AssemblyCatalog(p));
            var assemblies = AssemblyHelper.GetAssemblies(typeof(ExternalInterfaceServiceAssemblyAttribute), AppDomain.CurrentDomain.BaseDirectory, AssemblyHelper.GetAssemblyPaths(AppDomain.CurrentDomain).ToArray());
            enumerableCatalogs = enumerableCatalogs.Concat(assemblies.Do(p => new AssemblyCatalog(System.Reflection.Assembly.LoadFile(p))));
            var cat = new AggregateCatalog(enumerableCatalogs.ToArray());
            var composition = new CompositionContainer(cat);
            composition.ComposeParts(this);
        }

        public static DocumentStorageProviderManager Instance 
        {
            get
            {
                if (instance == null)
                {
                    // If first calls run at the same time, each may build a manager and repeat the
                    // assembly scan. CompareExchange keeps only the first one stored.
                    Interlocked.CompareExchange(ref instance, new DocumentStorageProviderManager(), null);
                }

                return instance;
            }
        }
        #endregion


        public IDocumentStorageProvider GetCurrentProvider(int companyId)
        {
            string currentDocProvider = new DocMgmtService().GetCompanyDocMgmtProvider(companyId).ProviderName;
            return GetProvider(currentDocProvider);
        }

        private IDocumentStorageProvider GetProvider(string providerName)
        {
            return GetProvider<IDocumentStorageProvider>(providerName);
        }

        private T GetProvider<T>(string providerName)
        {
            // Returns null when no export lists the name or none is a T. With several matches,
            // evaluation stops at the first one that is a T.
            return (from c in providers where c.Metadata.ProviderNames.Contains(providerName) select c.Value).OfType<T>().FirstOrDefault();
        }
    }
}
