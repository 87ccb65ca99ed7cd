/*
 * Extends IPaymentProvider with dashboard reads and actions against a gateway: transaction and
 * account lookup, dispute details and documents, evidence upload, dispute acceptance, and payouts
 * with estimates and manual creation. Each method takes a ProviderConfiguration first, which
 * supplies the gateway settings for that call.
 */
using Nordabex.Providers.Payments.Core.Dtos;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nordabex.Providers.Payments.Core.Abstractions
{
	public interface IDashboardProvider : IPaymentProvider
	{
		Task<DashboardTransactionDto> GetTransactionDetails(ProviderConfiguration config, string transactionId, bool isTurnKey);
		Task<DashboardAccountDto> GetDashboardAccount(ProviderConfiguration config);
		Task<DisputedTransactionDto> GetDisputeDetails(ProviderConfiguration config, string disputeId);
		Task<DisputeDocumentDto> GetDisputeDocument(ProviderConfiguration config, string fileId);
		/// <summary>
		/// Callers that leave out submit pass false.
		/// </summary>
		Task UploadDisputeEvidence(ProviderConfiguration config, UploadDisputeEvidenceDto evidence, bool submit = false);
		Task<DisputedTransactionDto> AcceptDispute(ProviderConfiguration config, string disputeId);
		Task<List<PayoutDto>> GetPayouts(ProviderConfiguration config, PayoutFilterDto filter);
		Task<PayoutDetailsDto> GetPayoutDetails(ProviderConfiguration config, string payoutId);
		/// <summary>
		/// Estimates come back in the same PayoutDetailsDto shape as GetPayoutDetails and use the
		/// same date-range filter as GetPayouts.
		/// </summary>
		Task<List<PayoutDetailsDto>> GetPayoutEstimates(ProviderConfiguration config, PayoutFilterDto filter);
		Task CreateManualPayouts(ProviderConfiguration config, PayoutFilterDto filter);
	}
}
