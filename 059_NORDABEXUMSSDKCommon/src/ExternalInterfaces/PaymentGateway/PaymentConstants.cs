using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway
{
	#region Enums
	[Serializable, DataContract]
	public enum GatewayType
	{
		[EnumMember] CreditCard = 1,
		[EnumMember] ECheck = 2,
		// The names the payment entry screens use.
		CreditCardGateway = CreditCard,
		EcheckGateway = ECheck
	}

	[Serializable, DataContract]
	public enum GatewayVendor
	{
		/// <summary>
		/// These numbers differ from those in CylavelPaymentGatewayVendors and ProviderVendor (e.g.
		/// Soltera is 6 here and 7 there), so convert between them by name, never by casting.
		/// </summary>
		[EnumMember] None = 0,
		[EnumMember] AuthorizeNet = 1,
		[EnumMember] AllianceAch = 2,
		[EnumMember] SelectPayment = 3,
		[EnumMember] GIACT = 4,
		[EnumMember] USAePay = 5,
        [EnumMember] Soltera = 6,
        [EnumMember] LormeRex = 7,
        [EnumMember] PlugNPay = 8,
        [EnumMember] UsaepayHpf = 9,
        [EnumMember] Mercury = 10,
        // The card readers the client setup wizard installs drivers for.
        [EnumMember] MagTek = 11,
        [EnumMember] IDTech = 12,
        [EnumMember] POSCOM = 13,
        [EnumMember] PriorityCommerce = 14,
        [EnumMember] Paygistix = 15,
        // The gateways the reconciliation screen reads transactions from.
        [EnumMember] Payscape = 16,
        [EnumMember] FirstData = 17,
        [EnumMember] Spreedly = 18,
        [EnumMember] Converge = 19,
        // The same vendors under the names the card payment code uses (and the wizard's Unknown for None).
        AuthorizeNetAim = AuthorizeNet,
        Solterapay = Soltera,
        PaymentServices = LormeRex,
        NORDABEXPayments = PaymentServices,
        Unknown = None,
        // ... and under the names the payment setup wizard uses.
        AuthorizeNET = AuthorizeNet,
        AuthorizeDotNet = AuthorizeNet,
        SolteraRealEx = Soltera,
        _UNKNOWN = None,
    }

    /// <summary>
    /// These enums are marked EnumMember but the enums themselves carry no DataContract attribute;
    /// their values still have to stay fixed, because they are stored and exchanged as numbers.
    /// </summary>
    [Serializable]
    public enum CylavelPaymentSource
    {
        [EnumMember] Manual = 1,
        [EnumMember] Autopay = 2,
        [EnumMember] Lockbox = 3,
        [EnumMember] PaymentGateway = 4,
        [EnumMember] CasheringInterface = 5,
        /// <summary>
        /// 6 and 7 are not used; do not renumber.
        /// </summary>
        [EnumMember] CustomerPortal = 8
    }

    [Serializable]
    public enum CylavelPaymentDetailType
    {
        [EnumMember] TransactionPayment = 1,
        [EnumMember] PrePayment = 2,
        [EnumMember] DepositPayment = 3
    }

    [Serializable]
    public enum CylavelPaymentMethod
    {
        [EnumMember] None = 0,
        [EnumMember] CertifiedCheck = 1,
        [EnumMember] CreditCard = 2,
        [EnumMember] Cash = 3,
        [EnumMember] MoneyOrder = 4,
        [EnumMember] WireTransfer = 5,
        [EnumMember] TravelersCheck = 6,
        [EnumMember] Other = 7,
        [EnumMember] Check = 8,
        [EnumMember] Draft = 9,
        [EnumMember] OnlineCreditCard = 10,
        [EnumMember] OnlineCheck = 11,
        [EnumMember] OnlineCommunityManager = 12,
        [EnumMember] OnlineCash = 13,
        [EnumMember] ECheck = 14,
        [EnumMember] Multiple = 15,
        [EnumMember] ScheduledACH = 16,
	}

    [Serializable]
    public enum CylavelPaymentDistribution
    {
        [EnumMember] Manual = 1,
        [EnumMember] Automatic = 2,
        [EnumMember] Percentage = 3
    }

    [Serializable, DataContract]
    public enum CylavelPaymentGatewayVendors
    {
        [EnumMember] AuthorizeDotNet = 1,
        [EnumMember] USAePay = 2,
        [EnumMember] ProfitStars = 3,
        [EnumMember] GIACT = 4,
        [EnumMember] AllianceAch = 5,
        [EnumMember] eProcessingNetwork = 6,
        [EnumMember] SolteRa = 7,
        [EnumMember] LormeRex = 8,
        [EnumMember] PlugNPay = 9,
        /// <summary>
        /// None is 100 rather than 0, so an uninitialized value of 0 is not None.
        /// </summary>
        [EnumMember] None = 100
    }

	[Serializable, DataContract]
	public enum PaymentStatus
	{
		[EnumMember] NotProcessed = 0,
		[EnumMember] Success = 1,
		[EnumMember] Failed = 2
	}

	[Serializable, DataContract]
    [Flags]
	public enum GatewayProviderCapabilities
	{
		[EnumMember] None = 0,
		[EnumMember] CardNotPresent = 1,
		[EnumMember] CardPresent = 2,
		[EnumMember] ECheck = 4,
		/// <summary>
		/// Hosted-form members include their base bit: CardNotPresentHostedPaymentForm = 1 | 8 = 9,
		/// so a provider reporting it also satisfies a check for CardNotPresent.
		/// </summary>
		[EnumMember] CardNotPresentHostedPaymentForm = CardNotPresent | 8,
		[EnumMember] CardPresentHostedPaymentForm = CardPresent | 16,
		[EnumMember] ECheckHostedPaymentForm = ECheck | 32,
		[EnumMember] RecurringTokens = 64,
		/// <summary>
		/// RecurringTokensHostedPaymentForm = 64 | 128 = 192.
		/// </summary>
		[EnumMember] RecurringTokensHostedPaymentForm = RecurringTokens | 128,
		[EnumMember] RefundTransaction = 256,
		[EnumMember] ThirdPartyFee = 512,
		[EnumMember] Relay = 1024,
		/// <summary>
		/// The operations a provider declares beside its payment kinds, each its own bit.
		/// </summary>
		[EnumMember] Register = 2048,
		[EnumMember] Query = 4096,
		[EnumMember] CaptureOnly = 8192,
		[EnumMember] AutomaticRefund = 16384,
		[EnumMember] Void = 32768,
		[EnumMember] VoidCardPresent = 65536,
		[EnumMember] AVS = 131072,
		[EnumMember] CVV = 262144,
		/// <summary>
		/// Every bit set, so a provider declaring All passes any capability check.
		/// </summary>
		[EnumMember] All = -1,
		// The entries above under the names the provider code uses.
		CreditCard = CardNotPresent,
		HostedPayForm = CardNotPresentHostedPaymentForm,
		HostedPaymentForm = CardNotPresentHostedPaymentForm,
		Refund = RefundTransaction,
		AllowVoid = Void,
		External = CardNotPresentHostedPaymentForm,
		Eft = ECheck,
		Hosted = CardPresentHostedPaymentForm,
		Tokenization = RecurringTokens,
		// The hosted form, relay and stored-token entries under the names the client's payment code uses.
		SupportHPF = CardNotPresentHostedPaymentForm,
		SupportWebPost = Relay,
		SupportStoreFormPayment = RecurringTokensHostedPaymentForm,
		RelayServerSecure = Relay,
		RelayServerUnsecure = Relay
	}
	#endregion

}
