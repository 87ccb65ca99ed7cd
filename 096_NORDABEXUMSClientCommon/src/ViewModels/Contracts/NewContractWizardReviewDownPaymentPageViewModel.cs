/*
 * Handles the down-payment review step of the new-contract wizard, showing the shared payment view
 * model left by earlier pages. The page skips itself when there is no down payment or the payment
 * batch's receipt option is DoNotPrint. Otherwise it shows the payment control and waits; Back and
 * Cancel are off here.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Contracts
{
	public class NewContractWizardReviewDownPaymentPageViewModel : WizardPageViewModel
	{
		private bool _ShowControl;

		public NewPaymentViewModel NewPaymentViewModel
		{
			get { return FormViewModel.NewPaymentViewModel; }
			set { FormViewModel.NewPaymentViewModel = value; }
		}

		public bool ShowControl
		{
			get { return this._ShowControl; }
			set
			{
				this._ShowControl = value;
				this.OnPropertyChanged(() => this.ShowControl);
			}
		}

		public NewContractWizardReviewDownPaymentPageViewModel()
		{
			this.Name = ResourceHolder.GetString("ReviewDownPayment");
			ShowControl = false;
		}

		public NewContractWizardFormViewModel FormViewModel
		{
			get { return this.FormModel as NewContractWizardFormViewModel; }
		}

		protected override bool GetCanMoveNextCore()
		{
			return true;
		}

		/// <summary>
		/// Back is disabled, and ValidateMoveBackCore also returns false.
		/// </summary>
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
			// if down payment is 0, or if auto print is set to default setting is DO NOT PRINT, skip to payment list
			if (this.FormViewModel.Contract.DownPaymentCost <= 0 || this.ReceiptOptionIsDoNotPrint)
			{
				if (direction == MoveDirection.Forward)
					this.RaiseRequestNextPage();
				else if (direction == MoveDirection.Backward)
					this.RaiseRequestBackPage();
			}
			//else we have a down payment, so we wait for the user to click 'Pay'
			else
			{
                // Raised so the view rebinds to the payment instance that earlier pages stored on
                // the form view model.
                this.OnPropertyChanged(() => this.NewPaymentViewModel);
                ShowControl = true;
			}
		}

		/// <summary>
		/// True only for an explicit DoNotPrint option; a missing form, payment model or batch
		/// gives false.
		/// </summary>
		private bool ReceiptOptionIsDoNotPrint
		{
			get
			{
				if (FormViewModel == null) { return false; }

				return FormViewModel.NewPaymentViewModel != null &&
					FormViewModel.NewPaymentViewModel.BatchInformation != null &&
					FormViewModel.NewPaymentViewModel.BatchInformation.ReceiptOptions == ReceiptOptionsType.DoNotPrint;
			}
		}

		protected override void OnDeactivated(MoveDirection direction)
		{

		}

		protected override bool ValidateMoveNextCore()
		{
			return true;
		}

		protected override bool ValidateMoveBackCore()
		{
			return false;
		}
	}
}
