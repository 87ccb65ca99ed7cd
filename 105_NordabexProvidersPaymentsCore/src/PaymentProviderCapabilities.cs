/*
 * Bit flags that a provider reports through IPaymentProvider.Capabilities to say which payment
 * kinds, forms and features it supports. The values combine with bitwise OR.
 */
using System;

namespace Nordabex.Providers.Payments.Core
{
    [Flags]
    [Serializable]
    public enum PaymentProviderCapabilities
    {
        None = 0,
        CardNotPresent = 1,
        CardPresent = 2,
        ElectronicCheck = 4,
        /// <summary>
        /// Each hosted-form flag ORs in its base flag. For example, 8 | 1 = 9, so setting
        /// CardNotPresentHostedPaymentForm also sets CardNotPresent, and
        /// HasFlag(CardNotPresentHostedPaymentForm) needs both bits.
        /// </summary>
        CardNotPresentHostedPaymentForm = 8   | CardNotPresent,
        CardPresentHostedPaymentForm    = 16  | CardPresent,
        ElectronicCheckHostedPaymentForm= 32  | ElectronicCheck,
        /// <summary>
        /// RecurringTokens is 64 and has no base flag; RecurringTokensHostedPaymentForm is 128 | 64
        /// = 192.
        /// </summary>
        RecurringTokens                 =64,
        RecurringTokensHostedPaymentForm= 128 | RecurringTokens,
        RefundTransaction               = 256,
        ThirdPartyFee                   = 512,
        SaveWalletNoPayment             = 1024,
        Disputes                        = 2048,
        PortalHostedCardForm            = 4096,
        /// <summary>
        /// Feature flags a provider such as LormeRex declares for the billing system.
        /// </summary>
        HasPostPayments                 = 8192,
        HasVault                        = 16384,
        HasViewTransaction              = 32768,
        HasReporting                    = 65536,
        HasBankVaults                   = 131072,
        HasConvenienceFees              = 262144,
        HasRefunds                      = 524288,
        HasDisputes                     = 1048576,
        HasTransactionErrorMessageInResponse = 2097152,
        HasCheckProcessing              = 4194304,
        IgnoresVoid                     = 8388608,
        IgnoresCapture                  = 16777216
    }
}
