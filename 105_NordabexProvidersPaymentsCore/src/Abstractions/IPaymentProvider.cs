/*
 * Defines the contract every payment provider exposes on top of the shared IProvider. It covers a
 * Capabilities flag set, payment and wallet form creation, gateway transaction and dispute
 * queries, a connection test, refunds and the statement descriptor.
 */
using Nordabex.Providers.Payments.Core.Dtos;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nordabex.Providers.Payments.Core.Abstractions
{
    public interface IPaymentProvider : Nordabex.Provider.Abstractions.IProvider
    {
        PaymentProviderCapabilities Capabilities { get; }
        Task<PaymentFormParameter> CreatePaymentForm(PaymentProviderParameter parameter);
        Task<PaymentFormParameter> CreateWalletForm(PaymentProviderParameter parameter);
        Task<List<GatewayTransactionDto>> GetGatewayTransactions(ProviderConfiguration config, GatewayFilterDto filter);
		Task<List<DisputedTransactionDto>> GetDisputedTransactions(ProviderConfiguration config, DisputeFilterDto filter);
        Task<bool> TestConnectionAsync(ProviderConfiguration config);
        Task RefundTransaction(ProviderConfiguration configuration, GatewayTransactionDto parameter);
        Task<string> GetStatementDescriptor(ProviderConfiguration config);
        /// <summary>
        /// Returns object, so callers must cast the parsed response to a type they already know.
        /// </summary>
        object GetAuthorizationResponse(string response);
    }
}
