/*
 * Helpers on an IDashboardProvider: one picks the selected company's gateways that belong to the
 * provider's vendor, and the other finds a single gateway transaction by ID by fetching the
 * provider's transactions for a widened date window and searching them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nordabex.Providers.Payments.Core;
using Nordabex.Providers.Payments.Core.Abstractions;
using Nordabex.Providers.Payments.Core.Dtos;
using NORDABEX.UMS.Client.Common.ViewModels.Information;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Utilities
{
	public static class DashboardProviderUtils
	{
		/// <summary>
		/// Returns null rather than an empty sequence when there is no active company, selected
		/// company or gateway list; a gateway matches when its vendor name equals the provider's
		/// Name, and results are sorted by gateway name.
		/// </summary>
		public static IEnumerable<Gateway> GetGatewaysForDashboard(this IDashboardProvider dashboardProvider)
		{
			return ActiveCompanyViewModel.Instance?.SelectedCompany?.Gateways?.Where(gateway => gateway?.Vendor?.VendorName == dashboardProvider.Name)?.OrderBy(gateway => gateway?.Name);
		}

		public static async Task<GatewayTransactionDto> GetGatewayTransaction(
			this IDashboardProvider dashboardProvider,
			ProviderConfiguration configuration,
			string transactionId,
			string accountNumber,
			DateTime fromDate,
			DateTime toDate)
		{
			if (configuration == null)
				throw new ArgumentNullException(nameof(configuration));

			if (string.IsNullOrWhiteSpace(transactionId))
				throw new ArgumentException(nameof(transactionId));

			// Each end of the range is pushed out by one day, so fromDate 10 March and toDate 12
			// March query 9 March to 13 March.
			var filter = new GatewayFilterDto()
			{
				FromDate = fromDate.AddDays(-1),
				ToDate = toDate.AddDays(1),
				AccountNumber = accountNumber
			};

			var transactions = await dashboardProvider.GetGatewayTransactions(configuration, filter);

			// Exact, case-sensitive ID match; yields null when nothing matches or the provider
			// returns null.
			return transactions?.FirstOrDefault(transaction => transaction.TransactionId == transactionId);
		}
	}
}
