/*
 * Hands out payment gateway provider plug-ins and forwards transaction data to a relay server. One
 * shared instance composes, once, the IPaymentGatewayProvider exports found in loaded assemblies
 * and assembly files marked with the service-assembly attribute. Lookups match a vendor's
 * VendorName against each export's ProviderNames metadata and can narrow the result to the credit
 * card or eCheck interface. The relay posts take the first relay server listed by CRelayServer and
 * pass it, with the caller's data, to RelayServerWebApiUtility.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using System.Collections.Specialized;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.Utils;
using System.Net.Http;
using NORDABEX.UMS.ExceptionManager;
using GatewayType = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayType;
using GatewayVendor = NORDABEX.UMS.Shared.Models.GatewayVendor;

#pragma warning disable CS1591
namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.PaymentGateWay
{
    public class PaymentGatewayManager
    {
        private static PaymentGatewayManager _instance;

        /// <summary>
        /// Singleton
        /// </summary>
        public static PaymentGatewayManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    // CompareExchange stores the new instance only if the field is still null.
                    // Racing callers may each build a manager, but all of them read back the one
                    // stored first.
                    System.Threading.Interlocked.CompareExchange(ref _instance, new PaymentGatewayManager(), null);
                }
                return _instance;
            }
        }

        [ImportMany(typeof(IPaymentGatewayProvider))]
        private IEnumerable<Lazy<IPaymentGatewayProvider, IExternalInterfaceProviderExportMetadata>> _providers = null;

        private PaymentGatewayManager()
        {

            var catalogs = AppDomain.CurrentDomain.GetAssemblies().Where((a) => Attribute.IsDefined(a, typeof(ExternalInterfaceServiceAssemblyAttribute), true)).Select((p) => new AssemblyCatalog(p));


            var binFolderDlls = AssemblyHelper.GetAssemblies(typeof(ExternalInterfaceServiceAssemblyAttribute), AppDomain.CurrentDomain.BaseDirectory, AssemblyHelper.GetAssemblyPaths(AppDomain.CurrentDomain).ToArray());

            // Files found on disk are loaded with Assembly.LoadFile and joined to the catalogs of
            // assemblies already in the domain.
            catalogs = catalogs.Concat(binFolderDlls.Do((p) => new AssemblyCatalog(Assembly.LoadFile(p))));

            var catalog = new AggregateCatalog(catalogs.ToArray());

            CompositionContainer container = new CompositionContainer(catalog);

            // Fills _providers; until this runs the field is null.
            container.ComposeParts(this);
        }

        public IPaymentGatewayProvider GetProvider(GatewayType type, GatewayVendor vendor)
        {
            // Any type other than CreditCard is treated as eCheck. The cast gives both branches of
            // the conditional a common type.
            return type == GatewayType.CreditCard ? GetCreditCardProvider(vendor) : (IPaymentGatewayProvider)GetEcheckProvider(vendor);
        }

        public IPaymentGatewayProvider GetProvider(GatewayVendor vendor)
        {
            // Unlike the generic lookup, this returns the first export naming the vendor whatever
            // interfaces it implements, or null if none match.
            return _providers.Where(c => c.Metadata.ProviderNames.Contains(vendor.VendorName)).Select(p => p.Value).FirstOrDefault();
        }

        public IECheckGatewayProvider GetEcheckProvider(GatewayVendor vendor)
        {
            return GetProvider<IECheckGatewayProvider>(vendor);
        }

        public ICreditCardGatewayProvider GetCreditCardProvider(GatewayVendor vendor)
        {
            return GetProvider<ICreditCardGatewayProvider>(vendor);
        }

        private T GetProvider<T>(GatewayVendor vendor)
        {
            // Matching exports are created in order until one implements T. If a vendor's matching
            // exports don't implement T, the result is default, which is null for these
            // interfaces.
            return _providers.Where(c => c.Metadata.ProviderNames.Contains(vendor.VendorName)).Select(p => p.Value).OfType<T>().FirstOrDefault();
        }

        private Shared.Models.Payments.RelayServer.RelayServer GetRelayServer()
        {
            // Uses the first relay server in the list, or null when none is listed.
            return BusinessObjects.CRelayServer.ListRelayServers().FirstOrDefault();
        }

        /// <summary>
        /// Submit transaction data to gateway via UMS RelayServer
        /// </summary>
        public string PostToRelayServer(string vendor, string receiptData, string postData)
        {
            return RelayServerWebApiUtility.PostToRelayServer(GetRelayServer(), vendor, receiptData, postData);
        }

        public string PostToRelayServer(string vendor, string receiptData, NameValueCollection postData)
        {
            // Same as the overload above, but the form fields come in a NameValueCollection.
            return RelayServerWebApiUtility.PostToRelayServer(GetRelayServer(), vendor, receiptData, postData);
        }
    }
}
#pragma warning restore CS1591
