/*
 * Posts the new contract once the wizard reaches this step moving forward. A worker thread charges
 * any down payment through the shared payment view model and saves the contract through the remote
 * IPayment2 service. It then replaces the form's Contract with the server's result and may print a
 * receipt. The page stays up for at least 0.75 seconds, offers a posting-totals preview and moves
 * the wizard on. A failed payment or any exception sends the wizard back instead.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NLog;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NORDABEX.UMS.Client.Common.ViewModels.Contracts
{
	#region Declarations

	public class NewContractWizardProcessingPageViewModel : WizardPageViewModel
	{
		public NewContractWizardProcessingPageViewModel()
		{
			this.Name = ResourceHolder.GetString("Processing");
		}

		bool _IsProcessing;
		/// <summary>
		/// The setter also raises CanFinishChanged; Next is disabled while this is true.
		/// </summary>
		public bool IsProcessing
		{
			get { return _IsProcessing; }
			set
			{
				_IsProcessing = value;
				this.OnPropertyChanged(() => this.IsProcessing);
				this.RaiseCanFinishChanged();
			}
		}

		public NewContractWizardFormViewModel FormViewModel
		{
			get { return this.FormModel as NewContractWizardFormViewModel; }
		}

		#endregion

		#region Wizard Overrides

		/// <summary>
		/// Back and Cancel buttons are hidden and disabled, so the page cannot be left while
		/// saving.
		/// </summary>
		protected override bool GetShowCancelButton()
		{
			return false;
		}

		protected override bool GetShowBackButton()
		{
			return false;
		}

		protected override bool GetCanMoveNextCore()
		{
			return !this.IsProcessing;
		}

		protected override bool GetCanMoveBackCore()
		{
			return false;
		}

		protected override bool GetCanFinishCore()
		{
			return false;
		}

		protected override bool GetCanCancelCore()
		{
			return false;
		}

		protected override void OnActivated(MoveDirection direction)
		{
			// Only forward arrival saves; arriving backward does nothing.
			if (direction == MoveDirection.Forward)
				this.Save();
		}

		private void Save()
		{
			// The lambda is async void, so the thread itself ends at the first incomplete await
			// and the rest of SaveCore continues wherever that await resumes.
			Thread worker = new Thread(async () => await SaveCore()) { Name = "NewContractWizardFinishPageViewModel.saveThread" };
			worker.Start();
		}

		private async Task SaveCore()
		{
			try
			{
				this.IsProcessing = true;

				DateTime StartTime = DateTime.Now;

				bool paymentSaved = false;

				//Save Payment first if any transactions exist
				if (FormViewModel.NewPaymentViewModel != null)
				{
					// Card and e-check processing runs through Invoke and is awaited; any status
					// other than Failure counts as saved.
					var psr = await this.Invoke(async () => await FormViewModel.NewPaymentViewModel.ProcessCardsAndEChecks());
					if (psr.Status != NORDABEX.UMS.Shared.Status.Failure)
						paymentSaved = true;
				}

				// E.g. down payment 200 with a failed card goes back. Down payment 0 saves without
				// a payment. A positive down payment with no payment model also goes back.
				if (paymentSaved || this.FormViewModel.Contract.DownPaymentCost <= 0)
				{
					//Save only when the downpayment is completed, or the downpayment is 0
					this.SaveNewContract(this.FormViewModel.Contract.Model);

					// The minimum time is measured from StartTime, before payment processing, so
					// slow payments add no extra wait.
					SimulateProcessTimeIfNeeded(StartTime, 0.75);

					this.IsProcessing = false;

					this.Invoke(new Action(() =>
					{
						AskToPrintPostingTotals();
					}));

					//Non-UI Dependent code should be put outside the above Invoke block
					//Dont switch Next page before showing the dialog
					this.RaiseRequestNextPage();
				}
				else
					this.RaiseRequestBackPage();
			}
			catch (Exception ex)
			{
				// The wizard goes back before the exception message is shown; the finally block
				// then clears IsProcessing.
				this.RaiseRequestBackPage();
				this.ShowError(ex.Message);
			}
			finally { this.IsProcessing = false; }
		}

		private void AskToPrintPostingTotals()
		{
			// A Yes answer previews posting totals for the saved contract's
			// IntitialPostingSessionID, read after SaveNewContract replaced the Contract.
			if (MessageBox.Show(Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.ConfirmPrint), this.FormViewModel.FormText, MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
				Client.Common.Utils.ReportingUtils.ShowPostingTotalsPreview(this.FormViewModel.Contract.Model.IntitialPostingSessionID);

		}

		/// <summary>
		/// Marks the down payment and each of its transactions Posted, tags it as a contract
		/// billing payment and stamps the current user as creator and alterer before sending. The
		/// server's returned contract then replaces the form's Contract, and its DownPayment
		/// becomes the payment view model's CompletedPayment. A receipt prints when
		/// IsReceiptPrintOnSave is set.
		/// </summary>
		private void SaveNewContract(Contract contract)
		{
			if (contract.DownPayment != null)
			{
				//set down payment to "Posted" with payment ID is 0
				contract.DownPayment.PayTrans.ToList().ForEach(o => o.Distribution = PayDistribution.Posted);
				contract.DownPayment.Distribution = PayDistribution.Posted;
				contract.DownPayment.PaymentDetailType = PaymentDetailType.Contract;
				contract.DownPayment.PaymentSource = PaymentSource.BillingContractPayment;
				contract.DownPayment.UserCreated = AccessManager.User;
				contract.DownPayment.UserAltered = AccessManager.User;
			}

			var result = RemoteObjects.Invoke<IPayment2, Contract>(r => r.SaveNewContract(contract, AccessManager.UserIDNo));

			FormViewModel.Contract = new NORDABEX.UMS.Client.ViewModels.Contracts.ContractViewModel(result);

			if (FormViewModel.NewPaymentViewModel != null)
			{
				this.FormViewModel.NewPaymentViewModel.CompletedPayment = result.DownPayment;
				if (FormViewModel.NewPaymentViewModel.IsReceiptPrintOnSave)
					FormViewModel.NewPaymentViewModel.PrintReceiptCommand.Execute(null);
			}
		}

		protected override void OnDeactivated(MoveDirection direction)
		{

		}

		#endregion

		#region Validate Overrides

		/// <summary>
		/// Always false here; SaveCore moves the wizard on itself through RaiseRequestNextPage.
		/// </summary>
		protected override bool ValidateMoveNextCore()
		{
			return false;
		}

		protected override bool ValidateMoveBackCore()
		{
			return true;
		}

		#endregion

		#region UI

		private void ShowError()
		{
			this.Invoke(() => System.Windows.MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.UnableToPost),
				this.FormViewModel.FormText, MessageBoxButton.OK, MessageBoxImage.Error));
		}

		private void ShowError(string message)
		{
			this.Invoke(() => System.Windows.MessageBox.Show(message, this.FormViewModel.FormText, MessageBoxButton.OK, MessageBoxImage.Error));

		}

		#endregion

		#region Private Methods

		/// <summary>
		/// This method is called when we simulate processing time.
		/// </summary>
		/// <param name="StartTime"> When this method is called, this value will cause us to sleep out the remainder of
		/// <paramref name="MinimumProcessSeconds"/> so the display looks 'nice'.</param>
		/// <param name="MinimumProcessSeconds">Sleeps until at least 'MinimumProcess' has elapsed (starting at <paramref name="StartTime"/></param>
		private void SimulateProcessTimeIfNeeded(DateTime StartTime, double MinimumProcessSeconds)
		{
			DateTime EndSeconds = StartTime.AddSeconds(MinimumProcessSeconds);

			while (DateTime.Now < EndSeconds)
			{
				Thread.Sleep(100);
			}
		}

		#endregion
	}
}
