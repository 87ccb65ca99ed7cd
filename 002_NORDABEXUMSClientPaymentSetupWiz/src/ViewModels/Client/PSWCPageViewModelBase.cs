/*
 * Shared base for the client wizard's pages. It exposes the group view model typed as
 * PaymentSetupWizardClientViewModel, raises a change for that property when the group changes, and
 * on Restart clears the group's saved values before the base restart runs. OnReset is an empty
 * hook that pages override to clear their own state.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Client {
	using NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels;

	/// <summary>
	/// Represents the view model logic for an actual page of the Payment Setup Wizard Client.
	/// </summary>
	public abstract class PSWCPageViewModelBase : PaymentSetupWizardPageViewModelBase<ClientPageType> {

		#region Properties

		public PaymentSetupWizardClientViewModel PaymentSetupWizardClientViewModel {
			// The as cast yields null when no group is set or the group is of another type.
			get { return this.FrameWizardGroupViewModel as PaymentSetupWizardClientViewModel; }
		}

		#endregion

		#region Constructors

		protected PSWCPageViewModelBase() {
		}

		#endregion

		#region Methods

		protected override void OnFrameWizardGroupViewModelChanged() {
			base.OnFrameWizardGroupViewModelChanged();
			this.OnPropertyChanged(() => this.PaymentSetupWizardClientViewModel);
		}

		protected override void DoRestartCommandCore() {
			this.PaymentSetupWizardClientViewModel.ResetSavedValues();
			base.DoRestartCommandCore();
		}
		internal virtual void OnReset() { }

		#endregion

	}

}
