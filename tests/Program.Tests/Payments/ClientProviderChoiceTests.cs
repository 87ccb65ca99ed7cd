using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Runtime.Serialization;
using Nordabex.Ums.PaymentProviders.AuthNetClient.Client;
using Nordabex.Ums.PaymentProviders.LormeRex.Client;
using Nordabex.Ums.PaymentProviders.ProfitStars.Client;
using Nordabex.Ums.PaymentProviders.Soltera.Client;
using Nordabex.Ums.PaymentProviders.UsaePay.Client;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.Shared.Models;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// The client's gateway manager picks a provider by the stored vendor name among the exported
    /// client providers. (Its constructor scans every assembly beside the program, some of whose
    /// attributes need WPF, so here its imports come from the provider types themselves.)
    /// </summary>
    public class ClientProviderChoiceTests
    {
        private static PaymentGatewayClientManager Manager()
        {
            var manager = (PaymentGatewayClientManager)FormatterServices.GetUninitializedObject(typeof(PaymentGatewayClientManager));
            var catalog = new TypeCatalog(typeof(AuthNetClientProvider), typeof(UsaePayClientProvider), typeof(SolteraClientProvider), typeof(ProfitStarsClientProvider), typeof(LormeRexProvider));
            new CompositionContainer(catalog).ComposeParts(manager);
            return manager;
        }

        private static GatewayVendor Vendor(string name) => new GatewayVendor { VendorName = name };

        [Fact]
        public void EachVendorName_FindsItsProvider_ForTheKindsOfPaymentItTakes()
        {
            // The manager catalogues only the assemblies that carry the client assembly mark.
            Assert.True(System.Attribute.IsDefined(typeof(SolteraClientProvider).Assembly, typeof(ExternalInterfaceClientAssemblyAttribute)));
            var manager = Manager();

            Assert.IsType<SolteraClientProvider>(manager.GetCreditCardProvider(Vendor("Soltera")));
            Assert.IsType<SolteraClientProvider>(manager.GetEcheckProvider(Vendor("Soltera")));
            Assert.IsType<UsaePayClientProvider>(manager.GetCreditCardProvider(Vendor("USA ePay")));
            Assert.IsType<AuthNetClientProvider>(manager.GetEcheckProvider(Vendor("Authorize.Net")));
            Assert.IsType<LormeRexProvider>(manager.GetCreditCardProvider(Vendor("LormeRex")));
            Assert.IsType<LormeRexProvider>(manager.GetEcheckProvider(Vendor("LormeRex")));
            Assert.IsType<ProfitStarsClientProvider>(manager.GetEcheckProvider(Vendor("Select Payment- Real Time Gateway")));
            // ProfitStars only reports checks, so no card payment goes to it.
            Assert.Null(manager.GetCreditCardProvider(Vendor("Select Payment- Real Time Gateway")));
            Assert.Null(manager.GetCreditCardProvider(Vendor("Unknown gateway")));
        }
    }
}
