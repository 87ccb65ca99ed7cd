/*
 * Finds the work order client provider that matches a service order provider type, using MEF to
 * import every IWorkOrderClientProvider export. The singleton's constructor composes itself over
 * two sources. The first is the loaded assemblies marked with
 * ExternalInterfaceClientAssemblyAttribute. The second is the assembly files that AssemblyHelper
 * finds for that attribute under the base directory, each loaded with Assembly.LoadFile. Lookups
 * match the provider enum's name against each export's ProviderNames metadata.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder
{
    public class ServiceOrderClientManager
    {
        private static ServiceOrderClientManager _instance;

        private ServiceOrderClientManager()
        {
            // NOTE: ONLY ASSEMBLIES MARKED WITH THE EXTERNAL INTERFACE CLIENT ASSEMBLY ATTRIBUTE
            // WILL BE ABLE TO LOAD A PROVIDER FOR THIS SERVICE ORDER MANAGER.  AT RUNTIME WE FIND THAT OUT.

            var assemblyCatalogs = AppDomain.CurrentDomain.GetAssemblies().Where(a => Attribute.IsDefined(a, typeof(ExternalInterfaceClientAssemblyAttribute), true)).Select(p => new AssemblyCatalog(p));
            var assemblyPaths = AssemblyHelper.GetAssemblies(typeof(ExternalInterfaceClientAssemblyAttribute), AppDomain.CurrentDomain.BaseDirectory,
                AssemblyHelper.GetAssemblyPaths(AppDomain.CurrentDomain).ToArray());
            var catalogs = assemblyCatalogs.Concat(assemblyPaths.Do(p => new AssemblyCatalog(Assembly.LoadFile(p))));
            new CompositionContainer(new AggregateCatalog(catalogs.ToArray())).ComposeParts(this);
        }

        public static ServiceOrderClientManager Instance
        {
            get
            {
                // CompareExchange stores the new instance only while _instance is still null, so
                // callers racing on first access all return the same stored instance, even if more
                // than one was constructed.
                if (_instance == null)
                    Interlocked.CompareExchange(ref _instance, new ServiceOrderClientManager(), null);

                return _instance;
            }
        }

        [ImportMany(typeof(IWorkOrderClientProvider))]
        private IEnumerable<Lazy<IWorkOrderClientProvider, IExternalInterfaceProviderExportMetadata>> _providers;

        public IWorkOrderClientProvider GetProvider(ServiceOrderProvider providerType)
        {
            // Matching uses the enum member name from ToString, so an export must list that exact
            // name; null is returned when nothing matches.
            return (from p in this._providers
                    where p.Metadata.ProviderNames.Contains(providerType.ToString())
                    select p.Value).FirstOrDefault();
        }

        public IWorkOrderClientProvider GetProvider(WorkOrderProvider<object> provider)
        {
            return GetProvider((ServiceOrderProvider)provider.ProviderID);
        }
    }
}
