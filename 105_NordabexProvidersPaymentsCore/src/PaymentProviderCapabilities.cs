using System;

namespace Nordabex.Providers.Payments.Core
{
    /// <summary>
    /// Flags enum. Each hosted-form value also includes its base bit, e.g.
    /// CardPresentHostedPaymentForm is 16|2, which is 18.
    /// </summary>
    [Flags]
    [Serializable]
    public enum PaymentProviderCapabilities
    {
        None = 0,
        CardNotPresent = 1,
        CardPresent = 2,
        ElectronicCheck = 4,
        CardNotPresentHostedPaymentForm = 8   | CardNotPresent,
        CardPresentHostedPaymentForm    = 16  | CardPresent,
        ElectronicCheckHostedPaymentForm= 32  | ElectronicCheck,
        /// <summary>
        /// An explicit value of 64 with no combined bit.
        /// </summary>
        RecurringTokens                 =64,
        RecurringTokensHostedPaymentForm= 128 | RecurringTokens,
        RefundTransaction               = 256,
        ThirdPartyFee                   = 512,
        SaveWalletNoPayment             = 1024,
        Disputes                        = 2048,
        PortalHostedCardForm            = 4096
    }
}
