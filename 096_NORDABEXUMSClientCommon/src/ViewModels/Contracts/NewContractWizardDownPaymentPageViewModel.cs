/*
 * Handles the down-payment step of the new-contract wizard. When the contract has a positive down
 * payment, it creates a payment view model and stores it on the shared form view model, where the
 * review and processing pages read it. It prefills the payment amount and, on leaving forward,
 * copies the active payment onto the contract model. With no down payment the page skips itself in
 * the direction of travel.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Contracts
{
	public class NewContractWizardDownPaymentPageViewModel : WizardPageViewModel
	{
		private bool _ShowControl;

		/// <summary>
		/// Forwards to the form view model, so every page using this property works on the same
		/// instance.
		/// </summary>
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

		public NewContractWizardDownPaymentPageViewModel()
		{
			this.Name = ResourceHolder.GetString("DownPayment");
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

		protected override bool GetCanMoveBackCore()
		{
			return true;
		}

		protected override bool GetCanFinishCore()
		{
			return false;
		}

		protected override bool GetCanCancelCore()
		{
			return true;
		}

		protected override void OnActivated(MoveDirection direction)
		{
			// Created only on the first visit with a positive down payment; later visits reuse the
			// existing instance.
			if (this.NewPaymentViewModel == null && this.FormViewModel.Contract.DownPaymentCost > 0)
			{
				NewPaymentViewModel = new NewPaymentViewModel(this.FormViewModel.Contract.CustomerID, this.FormViewModel.Contract.LocationID, NewPaymentStartupBehavior.PayContractDownPayment);
				NewPaymentViewModel.OwnerForm = FormViewModel.Owner;
				// When the company requires a batch, staff are asked to pick one; without one the
				// wizard goes back to the previous page and asks again on the next visit.
				if (CompanyOptions.Instance.RequireBatchForPayments && NewPaymentViewModel.BatchInformation == null)
				{
					NewPaymentViewModel.RequestBatchSelectionCommand.Execute(null);
					if (NewPaymentViewModel.BatchInformation == null)
					{
						NewPaymentViewModel.Dispose();
						NewPaymentViewModel = null;
						this.RaiseRequestBackPage();
						return;
					}
				}

				OnPropertyChanged(() => this.NewPaymentViewModel);
				ShowControl = true;
			}
			if (NewPaymentViewModel != null)
			{
				// On every activation with a payment model, background work waits until the
				// customer payment entries have loaded, then sets PaymentAmount to the contract's
				// DownPaymentCost.
				ThreadingHelper.QueueWork(() =>
				{
					while (NewPaymentViewModel.CustomerPaymentEntriesCount == 0)
					{
						//waiting for interfaces to load
					}
					NewPaymentViewModel.PaymentAmount = this.FormViewModel.Contract.DownPaymentCost;
				});
			}

			// A zero or negative down payment moves the wizard straight on, forward or back as it
			// arrived.
			if (this.FormViewModel.Contract.DownPaymentCost <= 0)
			{
				if (direction == MoveDirection.Forward)
					this.RaiseRequestNextPage();
				else if (direction == MoveDirection.Backward)
					this.RaiseRequestBackPage();
			}

			this.RaiseCanMoveBackChanged();
		}

		protected override void OnDeactivated(MoveDirection direction)
		{
			// Only forward moves copy the payment; if the amount has since dropped to zero, the
			// contract's DownPayment is cleared to null.
			if (direction == MoveDirection.Forward && NewPaymentViewModel != null)
				this.FormViewModel.Contract.Model.DownPayment = this.FormViewModel.Contract.DownPaymentCost > 0 ? this.NewPaymentViewModel.ActivePayment.Model : null;
		}

		/// <summary>
		/// Dereferences NewPaymentViewModel. It turns on its validation and refreshes all bindings
		/// so errors appear, then its IsValid decides.
		/// </summary>
		protected override bool ValidateMoveNextCore()
		{
			NewPaymentViewModel.IsValidating = true;
			NewPaymentViewModel.NotifyAllPropertiesChanged();
			return NewPaymentViewModel.IsValid;
		}

		protected override bool ValidateMoveBackCore()
		{
			return true;
		}
	}
}
