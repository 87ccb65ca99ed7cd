/*
 * Names every gateway page by a fixed integer, with CNP, CP and relay pages grouped under
 * vendor-style prefixes.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public enum GatewayPageType
    {
        /// <summary>
        /// No page; a starting value before a page is chosen.
        /// </summary>
        None = -1,
        /// <summary>
        /// Because Home is 0, it is the default value of an unset field of this type, so None must
        /// be assigned explicitly.
        /// </summary>
        Home = 0,
        ChooseGatewayType = 1,
        ChooseGatewayVendor = 2,
        ChooseGatewayCompanies = 3,
        USAePayChooseNewExistingKey = 4,
        USAePayChooseCP = 5,
        USAePayConfigureSourceKey = 6,
        USAePayCopyKeyValue = 7,
        USAePayConfigureForm = 8,
        TestHostedPaymentForm = 9,
        ListGateways = 10,
        EditGateway = 11,
        /// <summary>
        /// Finished is 12 but not the largest value, because members 13 to 38 follow it, so numeric
        /// order does not put Finished last.
        /// </summary>
        Finished = 12,
        AuthNetChooseCNP = 13,
        AuthNetCNPLogin = 14,
        AuthNetCNPSilentPost = 15,
        AuthNetCNPTransactionKey = 16,
        AuthNetChooseCP = 17,
        AuthNetCPCopyUrl = 18,
        AuthNetCPLogin = 19,
        AuthNetCPSilentPost = 20,
        AuthNetCPTransactionKey = 21,
        /// <summary>
        /// Relay server pages take the consecutive values 22 to 26.
        /// </summary>
        ChooseConfigureRelayServer = 22,
        ChooseRelayCompanies = 23,
        EditRelayServer = 24,
        EditRelayClient = 25,
        TestRelayServer = 26,
        /// <summary>
        /// Soltera pages 27 to 38 interleave CNP and CP members rather than grouping them.
        /// </summary>
        SolteraChooseCNP = 27,
        SolteraChooseCP = 28,
        SolteraCNPLogin = 29,
        SolteraCPLogin = 30,
        SolteraCNPAgentTools = 31,
        SolteraCNPTools = 32,
        SolteraCNPManageAccounts = 33,
        SolteraCNPHPF = 34,
        SolteraCNPHPFIDs = 35,
        SolteraCNPAPIAccessKey = 36,
        SolteraCNPClickManageAccounts = 37,
        /// <summary>
        /// Every value is explicit, so a new page given a fresh number leaves the existing numbers
        /// unchanged.
        /// </summary>
        SolteraChooseCYLAVEL = 38
    }
}
