/*
 * Declares the card operations a payment provider adds to IPaymentProvider: reading and creating
 * stored tokens, charging a stored token, and running a card transaction alongside an
 * IPaymentClientProvider.
 */
using System.Threading.Tasks;

namespace Nordabex.Providers.Payments.Core.Abstractions
{
    public interface ICreditCardPaymentProvider : IPaymentProvider
    {
        Task<ProviderTokenDetail> GetTokenDetail(ProviderTokenParameter parameter);

        Task<ProviderToken> CreateToken(ProviderTokenPaymentParameter parameter);

        Task<PaymentAuthorizationResult> ProcessTokenTransaction(ProviderProcessTokenParameter parameter);

        Task<PaymentAuthorizationResult> ProcessCreditCardTransactionAsync(PaymentProviderParameter parameter, Abstractions.IPaymentClientProvider provider);
    }
}
