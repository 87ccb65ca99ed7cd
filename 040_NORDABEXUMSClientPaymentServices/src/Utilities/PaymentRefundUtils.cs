/*
 * Refunds a gateway payment in two stages after the user confirms. First, payment reversals are
 * created in the UMS billing system through a WCF ITransaction call. Then the provider is asked to
 * refund the transaction at the gateway. A failing stage publishes the exception, shows its own
 * error message and returns false, so the gateway refund is attempted only after the UMS reversal
 * has gone through; success shows an information message and returns true.
 */
using System;
using System.Threading.Tasks;
using Nordabex.Providers.Payments.Core;
using Nordabex.Providers.Payments.Core.Abstractions;
using Nordabex.Providers.Payments.Core.Dtos;
using Nordabex.Providers.Payments.LormeRex.Enumerations;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Properties;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Utilities
{
	internal static class PaymentRefundUtils
	{
		/// <summary>
		/// A status is refundable when it is non-blank and is none of refunded, returned or failed;
		/// any other value, including an unrecognised one, passes.
		/// </summary>
		public static bool CanRefundPayment(string transactionStatus)
		{
			return !string.IsNullOrWhiteSpace(transactionStatus) &&
				   transactionStatus != TranStatus.refunded &&
				   transactionStatus != TranStatus.returned &&
				   transactionStatus != TranStatus.failed;
		}

		public static async Task<bool> RefundAsync(
			this GatewayTransactionDto payment,
			IDashboardProvider dashboardProvider,
			IUmsMessageService messageService,
			ProviderConfiguration providerConfiguration)
		{
			// A null payment or a null messageService also ends here with false, because the ?.
			// comparison is then not true.
			if (!CanRefundPayment(payment?.Result) || messageService?.AskYesNoQuestion(Resources.ConfirmRefundPayment) != true)
				return false;

			#region Reverse Payment in UMS

			// The reversal needs the transaction ID and both UMS IDs, which are unwrapped with
			// .Value below.
			if (string.IsNullOrWhiteSpace(payment?.TransactionId) ||
				payment?.UmsCustomerId == null ||
				payment?.UmsLocationId == null)
			{
				messageService.ShowError(Resources.PaymentReversalFailureNoTransactionID);

				return false;
			}

			try
			{
				// The reversal is recorded against the current user's AccessManager.UserIDNo, with
				// a fixed note from Resources.
				WcfFactoryController.Invoke<ITransaction>(transaction =>
				{
					transaction.CreatePaymentReversalsForGatewayTransaction(
						payment.TransactionId,
						payment.UmsCustomerId.Value,
						payment.UmsLocationId.Value,
						AccessManager.UserIDNo,
						Resources.PaymentReversalFromPaymentServicesDashboard);
				});
			}
			catch (Exception ex)
			{
				Publisher.Publish(ex);

				messageService.ShowError(Resources.PaymentReversalFailureFromBillingSystemPaymentRefund);

				return false;
			}

			#endregion

			#region Reverse with the Gateway

			try
			{
				await dashboardProvider.RefundTransaction(providerConfiguration, payment);
			}
			catch (Exception ex)
			{
				Publisher.Publish(ex);
				messageService.ShowError(Resources.PaymentReversalFailureFromGateway);

				return false;
			}

			#endregion

			messageService.ShowInformation(Resources.PaymentReversalCompletedSuccessfully);

			return true;
		}
	}
}
