/*
 * Declares a stepwise client payment flow. AuthorizePaymentAsync,
 * GetPaymentAuthorizationResultAsync and CancelAsync take no arguments, so they depend on what
 * InitializeAsync received.
 */
using System.Threading.Tasks;

namespace Nordabex.Providers.Payments.Core.Abstractions
{
  public interface IPaymentClientProvider
  {
    Task InitializeAsync(IPaymentProvider provider, PaymentProviderParameter parameter);
    Task AuthorizePaymentAsync();
    Task<PaymentAuthorizationResult> GetPaymentAuthorizationResultAsync();
    Task<PaymentAuthorizationResult> CancelAsync();
  }
}
