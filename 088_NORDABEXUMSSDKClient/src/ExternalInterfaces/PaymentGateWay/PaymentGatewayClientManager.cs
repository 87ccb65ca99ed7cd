/*
 * Holds one shared collection of payment gateway client providers found through MEF and hands out
 * the one matching a vendor and gateway type. The constructor builds catalogs from loaded and
 * discovered client assemblies and composes itself to fill _providers. GetProvider chooses between
 * the credit card and eCheck lookups. Both go through the generic GetProvider<T>, which filters by
 * vendor name and then by interface.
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
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using GatewayType = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayType;
using GatewayVendor = NORDABEX.UMS.Shared.Models.GatewayVendor;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay
{
    public class PaymentGatewayClientManager
    {
        private static PaymentGatewayClientManager _instance;

        [ImportMany(typeof(IPaymentGatewayClientProvider))]
        private IEnumerable<Lazy<IPaymentGatewayClientProvider, IExternalInterfaceProviderExportMetadata>> _providers;

        private PaymentGatewayClientManager()
        {
            var hostedCatalogs = AppDomain.CurrentDomain.GetAssemblies().Where(a => Attribute.IsDefined(a, typeof(ExternalInterfaceClientAssemblyAttribute), true)).Select(p => new AssemblyCatalog(p));
            var discovered = AssemblyHelper.GetAssemblies(typeof(ExternalInterfaceClientAssemblyAttribute), AppDomain.CurrentDomain.BaseDirectory, AssemblyHelper.GetAssemblyPaths(AppDomain.CurrentDomain).ToArray());
            var catalog = new AggregateCatalog(hostedCatalogs.Concat(discovered.Do(p => new AssemblyCatalog(Assembly.LoadFile(p)))).ToArray());
            var _containter = new CompositionContainer(catalog);

            _containter.ComposeParts(this);
        }

        public static PaymentGatewayClientManager Instance
        {
            get
            {
                // If construction races on two threads, only the instance stored first is kept and
                // returned.
                if (_instance == null) Interlocked.CompareExchange(ref _instance, new PaymentGatewayClientManager(), null);
                return _instance;
            }
        }

        public IPaymentGatewayClientProvider GetProvider(GatewayType type, GatewayVendor vendor)
        {
            // Any type other than CreditCard goes to the eCheck lookup. The cast gives both
            // branches of the conditional one common type.
            return type == GatewayType.CreditCard ? (IPaymentGatewayClientProvider)this.GetCreditCardProvider(vendor) : this.GetEcheckProvider(vendor);
        }

        public IEcheckGatewayClientProvider GetEcheckProvider(GatewayVendor vendor)
        {
            return this.GetProvider<IEcheckGatewayClientProvider>(vendor);
        }

        public ICreditCardGatewayClientProvider GetCreditCardProvider(GatewayVendor vendor)
        {
            return this.GetProvider<ICreditCardGatewayClientProvider>(vendor);
        }

        private T GetProvider<T>(GatewayVendor vendor) 
            => _providers.Where(c => c.Metadata.ProviderNames.Contains(vendor.VendorName)).Select(p => p.Value).OfType<T>().FirstOrDefault();
    }
}
