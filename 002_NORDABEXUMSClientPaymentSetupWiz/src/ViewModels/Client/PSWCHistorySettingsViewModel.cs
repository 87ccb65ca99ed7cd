/*
 * Tracks four checklist confirmations for the history settings step and lets the wizard go forward
 * only once all four are set. Each setter ignores an unchanged value; otherwise it notifies
 * bindings and asks for the Next command's state to be re-evaluated, so ticking the last box
 * enables Next with no other call. OnReset clears every flag through the setters, and the page
 * sits between EnableIIS (back) and TrustedSites (next) in the page order.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Client {
	using System.Windows;
	using System.Windows.Input;

	using NORDABEX.UMS.Client.ViewModels;
	using NORDABEX.UMS.FWK.UI;
	using NORDABEX.UMS.SDK.Common.Utils;

	/// <summary>
	/// Represents the view model logic for the History Settings page in the Payment Setup Wizard.
	/// </summary>
	public class PSWCHistorySettingsViewModel : PSWCPageViewModelBase {

		#region Declarations

		/// <summary>
		/// Backing fields for the four confirmations; they start false, so Next is disabled on a
		/// fresh page.
		/// </summary>
		private bool _IsSettingsOpen;
		private bool _IsDeleteBrowsingHistory;
		private bool _IsCheckNewVersions;
		private bool _IsKeepPagesZero;

		/// <summary>
		/// Created once in the constructor and exposed read-only; its can-execute check returns
		/// true, so the command can run at any time.
		/// </summary>
		private readonly DelegateCommand _OpenInternetOptionsCommand;

		#endregion

		#region Properties

		/// <summary>
		/// Indicates if the settings are open in Internet Explorer.
		/// </summary>
		public bool IsSettingsOpen {
			get { return this._IsSettingsOpen; }
			set {
				// Returning early on an equal value avoids change notifications and a Next
				// re-evaluation when a binding writes back the same value.
				if (this._IsSettingsOpen == value) { return; }
				this._IsSettingsOpen = value;
				this.OnPropertyChanged(() => this.IsSettingsOpen);
				// GetCanDoNextCommandCore reads this flag, so the Next state has to be re-queried
				// after each change.
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if the user chose to delete browsing history.
		/// </summary>
		public bool IsDeleteBrowsingHistory {
			get { return this._IsDeleteBrowsingHistory; }
			set {
				if (this._IsDeleteBrowsingHistory == value) { return; }
				this._IsDeleteBrowsingHistory = value;
				this.OnPropertyChanged(() => this.IsDeleteBrowsingHistory);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if the user chose to check for new versions.
		/// </summary>
		public bool IsCheckNewVersions {
			get { return this._IsCheckNewVersions; }
			set {
				if (this._IsCheckNewVersions == value) { return; }
				this._IsCheckNewVersions = value;
				this.OnPropertyChanged(() => this.IsCheckNewVersions);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if the user opted to keep the saved pages at zero.
		/// </summary>
		public bool IsKeepPagesZero {
			get { return this._IsKeepPagesZero; }
			set {
				if (this._IsKeepPagesZero == value) { return; }
				this._IsKeepPagesZero = value;
				this.OnPropertyChanged(() => this.IsKeepPagesZero);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Gets the command to open the Internet Options window.
		/// </summary>
		public ICommand OpenInternetOptionsCommand {
			get { return this._OpenInternetOptionsCommand; }
		}

		#endregion

		#region Constructors

		public PSWCHistorySettingsViewModel() {
			this._OpenInternetOptionsCommand = new DelegateCommand(this.DoOpenInternetOptionsCommand, this.CanDoOpenInternetOptionsCommand);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Clearing goes through the setters rather than the fields, so bound controls and the Next
		/// button see the reset state.
		/// </summary>
		internal override void OnReset() {
			base.OnReset();
			this.IsSettingsOpen = false;
			this.IsDeleteBrowsingHistory = false;
			this.IsCheckNewVersions = false;
			this.IsKeepPagesZero = false;
		}

		#region Commands

		private void DoOpenInternetOptionsCommand() {
			// Re-checks the guard before acting; with CanDoOpenInternetOptionsCommand returning
			// true, this check does not stop the call.
			if (!this.CanDoOpenInternetOptionsCommand()) { return; }
			SharedUtilities.OpenControlPanelPage(ControlPanelPageType.InternetOptions);
		}
		private bool CanDoOpenInternetOptionsCommand() {
			return true;
		}

		#endregion

		#region FrameWizardPageViewModelBase Overrides

		protected override ClientPageType GetNextPageTypeCore() {
			return ClientPageType.TrustedSites;
		}
		protected override ClientPageType GetBackPageTypeCore() {
			return ClientPageType.EnableIIS;
		}


		/// <summary>
		/// Example: with three boxes ticked and IsKeepPagesZero false the result is false; only all
		/// four true enables Next.
		/// </summary>
		protected override bool GetCanDoNextCommandCore() {
			return (this.IsSettingsOpen && this.IsDeleteBrowsingHistory && this.IsCheckNewVersions && this.IsKeepPagesZero);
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

		/// <summary>
		/// The description text comes from resources by key, not from this class.
		/// </summary>
		protected override string GetDescriptionCore() {
			return ResourceHolder.GetString("PaymentSetupWizard.HistorySettings.Description");
		}

		#endregion

		#endregion

	}

}
