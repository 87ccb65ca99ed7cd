/*
 * Builds the client branch of the payment setup wizard. The constructor creates one view model per
 * client page and registers each under its ClientPageType, and navigation starts at Home.
 * ActiveVendor holds the gateway vendor for the session and can be set only from within the
 * assembly. ResetSavedValues returns the vendor to None and then calls OnReset on every page
 * target.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Client
{
	using NORDABEX.UMS.Client.ViewModels.Wizards.Frames;
	using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
	using NORDABEX.UMS.SDK.Common.Utils.Extensions;
	using System.Linq;

	public class PaymentSetupWizardClientViewModel : PaymentSetupWizardGroupViewModelBase<ClientPageType>
	{
		#region Enumerations
		#endregion

		#region Constants
		#endregion

		#region Fields

		/// <summary>
		/// Each page view model is created once and reused, so its fields keep their values until
		/// its OnReset runs.
		/// </summary>
		private readonly PSWCHomeViewModel PSWCHomeViewModel;
		private readonly PSWCEnableIISViewModel PSWCEnableIISViewModel;
		private readonly PSWCHistorySettingsViewModel PSWCHistorySettingsViewModel;
		private readonly PSWCTrustedSitesViewModel PSWCTrustedSitesViewModel;
		private readonly PSWCInstallDriverViewModel PSWCInstallDriverViewModel;
		private readonly PSWCFinishedViewModel PSWCFinishedViewModel;
		private GatewayVendor _ActiveVendor;

		#endregion

		#region Properties

		#region Binding

		#region Read-Only

		public GatewayVendor ActiveVendor
		{
			get
			{
				return _ActiveVendor;
			}
			internal set
			{
				if (this._ActiveVendor == value)
				{
					return;
				}
				this._ActiveVendor = value;
				OnPropertyChanged(() => this.ActiveVendor);
			}
		}

		#endregion

		#endregion

		#region Non-Binding
		#endregion

		#endregion

		#region Constructors

		public PaymentSetupWizardClientViewModel()
			: base()
		{
			this.PSWCHomeViewModel = new PSWCHomeViewModel();
			this.PSWCEnableIISViewModel = new PSWCEnableIISViewModel();
			this.PSWCHistorySettingsViewModel = new PSWCHistorySettingsViewModel();
			this.PSWCTrustedSitesViewModel = new PSWCTrustedSitesViewModel();
			this.PSWCInstallDriverViewModel = new PSWCInstallDriverViewModel();
			this.PSWCFinishedViewModel = new PSWCFinishedViewModel();

			RegisterPage(ClientPageType.Home, PSWCHomeViewModel);
			RegisterPage(ClientPageType.EnableIIS, PSWCEnableIISViewModel);
			RegisterPage(ClientPageType.HistorySettings, PSWCHistorySettingsViewModel);
			RegisterPage(ClientPageType.TrustedSites, PSWCTrustedSitesViewModel);
			RegisterPage(ClientPageType.InstallDriver, PSWCInstallDriverViewModel);
			RegisterPage(ClientPageType.Finished, PSWCFinishedViewModel);
		}

		#endregion

		#region Initializers
		#endregion

		#region Methods

		protected override ClientPageType GetDefaultPageTypeCore()
		{
			return ClientPageType.Home;
		}

		internal void ResetSavedValues()
		{
			// The vendor is cleared before the pages reset, and its setter raises no notification
			// if the vendor is already None.
			this.ActiveVendor = GatewayVendor.None;

			// Cast throws InvalidCastException if any page target is not a PSWCPageViewModelBase,
			// so every registered page must derive from it.
			GetPageTargets().Cast<PSWCPageViewModelBase>().ForEach(o => o.OnReset());
		}

		#endregion

		#region Event Handlers
		#endregion
	}
}
