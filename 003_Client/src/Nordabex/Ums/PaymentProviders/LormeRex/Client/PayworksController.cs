/*
 * Runs a modal payment dialog and returns its authorization. Authorize creates a presenter and a
 * controller, and Initialize looks up account details, builds the view model and may auto-connect
 * before the dialog is shown. The commands pass their work to the view model, and their
 * can-execute checks follow its connection and transaction flags. After approval, a merchant
 * receipt is printed through a background report worker, and on success the user may also print a
 * customer receipt. IsBusy follows that worker, and it blocks reprinting and unloading, as does a
 * transaction that has started.
 */
using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using Nordabex.Ums.PaymentProviders.LormeRex.Client.ViewModels;
using Nordabex.Ums.PaymentProviders.LormeRex.Client.Views;
using System;
using System.Windows.Input;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Client
{
	public class PayworksController : UmsPersistController<PayworksViewModel>
	{
		public ICommand ConnectCommand { get; }
		public ICommand DisconnectCommand { get; }
		public ICommand StartTransactionCommand { get; }
		public ICommand AbortTransactionCommand { get; }
		public ICommand PrintReceiptCommand { get; }

		private PaymentGatewayParameter Parameter { get; }

		public PayworksController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, PaymentGatewayParameter parameter) : base(uView, uMsgSvc, uErrSvc)
		{
			ConnectCommand = new DelegateCommand(DoConnect, CanConnect);
			DisconnectCommand = new DelegateCommand(DoDisconnect, CanDisconnect);
			StartTransactionCommand = new DelegateCommand(DoStartTransaction, CanStartTransaction);
			AbortTransactionCommand = new DelegateCommand(DoAbortTransaction, CanAbortTransaction);
			PrintReceiptCommand = new DelegateCommand(DoPrintReceipt, CanPrintReceipt);
			Parameter = parameter;
		}

		public override bool Initialize()
		{
			return TryExecute(() =>
			{
				var accountDetails = Common.Helpers.PaymentServicesHelper.GetAccountDetails(Common.LormeRexUtils.ToStripeSetting(Parameter.Settings));

				// The null-conditional covers both a null result and a result without a payworks
				// section; either way Initialize returns false, and Authorize returns an error
				// authorization without showing the dialog.
				if (accountDetails?.payworks == null)
				{
					MessageService.ShowError("Unable to retrieve account details. Ensure the payment service configuration is valid.");
					return false;
				}

				ViewModel = new PayworksViewModel(Parameter)
				{
					Account = accountDetails,
				};

				// The context is the controller, not the view model, so the view binds to the
				// commands declared here.
				View.DataContext = this;

				if (ViewModel.CanAutoConnect)
				{
					ViewModel.Connect();
				}
				return true;
			});
		}

		/// <summary>
		/// There is nothing to save or reload here; persist and refresh both report success.
		/// </summary>
		protected override bool PersistCore()
		{
			return true;
		}

		protected override bool RefreshCore()
		{
			return true;
		}

		private void DoConnect(object commandParameter)
		{
			TryExecute(() => ViewModel.Connect());
		}

		private bool CanConnect(object commandParameter)
		{
			// Connecting stays disabled once a transaction is approved, even after a disconnect.
			return !ViewModel.IsConnected && !ViewModel.IsTransactionApproved;
		}

		private void DoDisconnect(object commandParameter)
		{
			ViewModel.Disconnect();
		}

		private bool CanDisconnect(object commandParameter)
		{
			// Disconnecting is blocked while a transaction is started, and also after approval, so
			// an approved payment keeps its connection until the dialog closes.
			return ViewModel.IsConnected && !ViewModel.IsTransactionStarted && !ViewModel.IsTransactionApproved;
		}

		private void DoStartTransaction(object commandParameter)
		{
			ViewModel.StartTransaction();
		}

		private bool CanStartTransaction(object commandParameter)
		{
			return ViewModel.IsConnected && !ViewModel.IsTransactionStarted && !ViewModel.IsTransactionApproved;
		}

		private void DoAbortTransaction(object commandParameter)
		{
			ViewModel.AbortTransaction();
		}

		private bool CanAbortTransaction(object commandParameter)
		{
			// Abort uses the view model's CanAbort flag rather than IsTransactionStarted.
			return ViewModel.IsConnected && ViewModel.CanAbort && !ViewModel.IsTransactionApproved;
		}

		private void DoPrintReceipt(object commandParameter)
		{
			// This repeats the approval check from CanPrintReceipt, so a call that skips the
			// predicate still shows a message instead of printing.
			if (!ViewModel.IsTransactionApproved)
			{
				MessageService.ShowInformation("The transaction is not approved.");
				return;
			}
			PrintMerchantReceipt();
		}

		private bool CanPrintReceipt(object commandParameter)
		{
			// This is disabled while a worker exists, so only one receipt prints at a time.
			return ViewModel.IsTransactionApproved && !IsBusy;
		}
		#region Unload Logic

		protected override bool OnUnloadCore(bool? result)
		{
			ViewModel.CloseProper();
			return base.OnUnloadCore(result);
		}

		protected override bool CanUnload()
		{
			// The dialog cannot close while a receipt is printing or a transaction has started.
			return !IsBusy
					&& !ViewModel.IsTransactionStarted
				&& base.CanUnload();
		}

		#endregion
		#region Workers

		private NORDABEX.UMS.Client.Common.Utils.ReportWorker<System.Collections.Generic.IEnumerable<Common.Dtos.PayworksReceiptForReport>> Worker { get; set; }
		/// <summary>
		/// This is true from the time PrintReceipt assigns Worker until OnCompletion clears it.
		/// </summary>
		private bool IsBusy => Worker?.IsBusy ?? false;

		private void PrintMerchantReceipt()
		{
			// Only the merchant path sets this flag, so OnCompletion offers the customer receipt
			// after that print only, never after the customer print.
			ConfirmCustomerReceipt = true;
			PrintReceipt(ViewModel.GetMerchantReceipt());
		}

		private void PrintCustomerReceipt()
		{
			PrintReceipt(ViewModel.GetCustomerReceipt());
		}

		private bool ConfirmCustomerReceipt { get; set; }

		private void PrintReceipt(Common.Dtos.PayworksReceipt receipt)
		{
			// A missing receipt also clears the flag, so no customer prompt follows.
			if (receipt == null)
			{
				MessageService.ShowInformation("The receipt is not available");
				ConfirmCustomerReceipt = false;
				return;
			}
			var reportList = new NORDABEX.UMS.Shared.Models.ReportList
			{
				IsSystem = true,
				ReportFileName = typeof(Reports.PayworksReceiptReport).AssemblyQualifiedName,
			};

			// The report takes an empty parameter list and the single row from GetReportData, and
			// it reports back through OnCompletion or OnError.
			Worker = NORDABEX.UMS.Client.Common.Utils.ReportWorker<System.Collections.Generic.IEnumerable<Common.Dtos.PayworksReceiptForReport>>.GenerateReport(
				reportList,
				ReportAction.Print,
				NORDABEX.UMS.Shared.Models.Reports.ReportView.None,
				System.Threading.Tasks.Task.Run(() => (System.Collections.Generic.IEnumerable<NORDABEX.UMS.Shared.Reports.ReportParameter>)new NORDABEX.UMS.Shared.Reports.ReportParameter[0]),
				GetReportData(receipt),
				null,
				false,
				Owner,
				OnCompletion,
				OnError);

			// Worker has just been assigned, so the change to IsBusy is announced.
			OnPropertyChanged(nameof(IsBusy));
		}

		private System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<Common.Dtos.PayworksReceiptForReport>> GetReportData(Common.Dtos.PayworksReceipt receipt)
		{
			return System.Threading.Tasks.Task.Run(() =>
			{
				var data = new Common.Dtos.PayworksReceiptForReport[]
				{
					new Common.Dtos.PayworksReceiptForReport
					{
						AmountLabel = receipt.amountAndCurrency.label,
						AmountValue = receipt.amountAndCurrency.value,
						ClearingDetails = FormatKeyValueList(receipt.clearingDetails),
						Date = receipt.date.value,
						MerchantDetails = FormatKeyValueList(receipt.merchantDetails, "{1}{2}"),
						PaymentDetails = FormatKeyValueList(receipt.paymentDetails),
						ReceiptType = receipt.receiptType.value,
						SignatureLineRequired = receipt.signatureLineRequired,
						StatusText = receipt.statusText.value,
						Time = receipt.time.value,
						TransactionType = receipt.transactionType.value,
					}
				};
				return (System.Collections.Generic.IEnumerable<Common.Dtos.PayworksReceiptForReport>)data;
			});
		}

		/// <summary>
		/// For example, items (A, x) and (B, y) with the default format give "A: x", newline, "B:
		/// y", newline; the last newline is kept, and an empty list gives an empty string.
		/// </summary>
		private static string FormatKeyValueList(System.Collections.Generic.IEnumerable<Common.Dtos.KeyLabelValue> list, string format = "{0}: {1}{2}")
		{
			var newLine = Environment.NewLine;
			var sb = new System.Text.StringBuilder();
			foreach (var item in list)
			{
				sb.AppendFormat(format, item.label, item.value, newLine);
			}

			return sb.ToString();
		}

		private void OnCompletion(bool success)
		{
			// Worker is cleared first, so IsBusy is already false when the customer print starts.
			Worker = null;
			// The question is asked only when the print succeeded and was the merchant receipt.
			if (success && ConfirmCustomerReceipt && MessageService.AskYesNoQuestion("Do you want to print a customer receipt?"))
			{
#pragma warning disable CC0022 // Should dispose object - designed intentionally to fire and forget
				// The customer print is handed to ThreadingHelper.QueueWork, and the flag is reset
				// below either way, so that print does not ask again.
				ThreadingHelper.QueueWork(() => PrintCustomerReceipt());
#pragma warning restore CC0022 // Should dispose object
			}
			ConfirmCustomerReceipt = false;
			OnPropertyChanged(nameof(IsBusy));
		}

		private void OnError(Exception ex)
		{
			NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
			MessageService.ShowError(ex.Message);
			ConfirmCustomerReceipt = false;
		}

		#endregion
		/// <summary>
		/// Returns the view model's authorization after the dialog closes, or an error
		/// authorization if Initialize fails; the presenter is disposed by the using block.
		/// </summary>
		internal static GatewayAuthorization Authorize(PaymentGatewayParameter parameter, System.Windows.Forms.IWin32Window owner)
		{
			using (var presenter = new PayworksPresenter())
			{
				var controller = new PayworksController(presenter.View, new UmsMessageService(presenter), new UmsErrorService(null), parameter);
				presenter.OwnerForm = owner;
				if (controller.Initialize())
				{
					presenter.ShowDialog();
					return controller.ViewModel.Authorization;
				}
				return new GatewayAuthorization
				{
					ErrorMessage = "Error initializing provider"
				};
			}
		}
	}
}
