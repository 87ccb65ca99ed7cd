/*
 * Defines the wizard's entry page: it holds no state, leads forward to EnableIIS, reports Home as
 * its own back target, and allows Next only while AccessManager.IsAdmin is true, so users who are
 * not admins cannot move past the first step.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Client {

	using System.Windows;

	using NORDABEX.UMS.FWK.UI;

	/// <summary>
	/// Represents the view model logic for the Home page in the Payment Setup Wizard.
	/// </summary>
	public class PSWCHomeViewModel : PSWCPageViewModelBase {

		#region Constructors

		public PSWCHomeViewModel() {
		}

		#endregion

		#region Methods

		#region FrameWizardPageViewModelBase Overrides

		protected override ClientPageType GetNextPageTypeCore() {
			return ClientPageType.EnableIIS;
		}
		protected override ClientPageType GetBackPageTypeCore() {
			return ClientPageType.Home;
		}


		/// <summary>
		/// Nothing on this page raises a re-evaluation of Next, so a change in IsAdmin after the
		/// page is shown is not picked up by this page.
		/// </summary>
		protected override bool GetCanDoNextCommandCore() {
			return AccessManager.IsAdmin;
		}
		protected override bool GetCanDoBackCommandCore() {
			return true;
		}
		protected override bool GetCanDoRestartCommandCore() {
			return true;
		}


		protected override Visibility GetNextButtonVisibilityCore() {
			return Visibility.Visible;
		}
		protected override Visibility GetBackButtonVisibilityCore() {
			return Visibility.Visible;
		}
		protected override Visibility GetRestartButtonVisibilityCore() {
			return Visibility.Visible;
		}

		#endregion

		#endregion
	}

}
