/*
 * Adds electronic check processing to IPaymentProvider, returning the same
 * PaymentAuthorizationResult that card transactions return.
 */
using System.Threading.Tasks;

namespace Nordabex.Providers.Payments.Core.Abstractions
{
    public interface IElectronicCheckProvider : IPaymentProvider
    {
        Task<PaymentAuthorizationResult> ProcessElectronicCheck(ElectronicCheckParameter parameter);
    }
}
