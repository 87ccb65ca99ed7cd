namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Client {
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;

	using NORDABEX.UMS.Client.Common;
	using NORDABEX.UMS.Client.Utils;
	using NORDABEX.UMS.Client.ViewModels;
	using NORDABEX.UMS.ExceptionManager;
	using NORDABEX.UMS.FWK.UI;
	using NORDABEX.UMS.Interfaces;
	using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
	using NORDABEX.UMS.SDK.Common.Utils;
	using NORDABEX.UMS.SDK.Common.Utils.Extensions;
	using NORDABEX.UMS.Shared.Models;
	using GatewayVendor = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor;
	using GatewayType = NORDABEX.UMS.Shared.Models.GatewayType;

	/// <summary>
	/// Represents the view model logic for the Trusted Sites page in the Payment Setup Wizard.
	/// </summary>
	public class PSWCTrustedSitesViewModel : PSWCPageViewModelBase {

		#region Declarations

		/// <summary>
		/// These four confirmations, together with a known vendor, are all required before Next is
		/// enabled.
		/// </summary>
		private bool _IsTrustedSites;
		private bool _IsSites;
		private bool _IsUrlAdded;
		private bool _IsHttpsOff;

		private GatewayVendor _ActiveVendor;

		#endregion

		#region Properties

		/// <summary>
		/// Indicates if the user added the payment site to the Trusted Sites.
		/// </summary>
		public bool IsTrustedSites {
			get { return this._IsTrustedSites; }
			set {
				if (this._IsTrustedSites == value) { return; }
				this._IsTrustedSites = value;
				this.OnPropertyChanged(() => this.IsTrustedSites);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if the user added the payment portal sites to the Trusted Sites.
		/// </summary>
		public bool IsSites {
			get { return this._IsSites; }
			set {
				if (this._IsSites == value) { return; }
				this._IsSites = value;
				this.OnPropertyChanged(() => this.IsSites);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if the user added the company website to the Trusted Sites.
		/// </summary>
		public bool IsUrlAdded {
			get { return this._IsUrlAdded; }
			set {
				if (this._IsUrlAdded == value) { return; }
				this._IsUrlAdded = value;
				this.OnPropertyChanged(() => this.IsUrlAdded);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if the user turned off Require Server Verification (https:) for all sites in the Trusted Sites security.
		/// </summary>
		public bool IsHttpsOff {
			get { return this._IsHttpsOff; }
			set {
				if (this._IsHttpsOff == value) { return; }
				this._IsHttpsOff = value;
				this.OnPropertyChanged(() => this.IsHttpsOff);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Gets the Gateway Vendor as defined on the current Merchant.
		/// </summary>
		public GatewayVendor ActiveVendor {
			get { return this._ActiveVendor; }
			// IsValidVendor is derived from ActiveVendor, so it is announced along with it.
			private set {
				if (this._ActiveVendor == value) { return; }
				this._ActiveVendor = value;
				this.OnPropertyChanged(() => this.ActiveVendor);
				this.OnPropertyChanged(() => this.IsValidVendor);
				this.RaiseNextCanExecuteChanged();
			}
		}
		/// <summary>
		/// Gets if the GatewayVendor is valid.
		/// </summary>
		public bool IsValidVendor { get { return (this.ActiveVendor != GatewayVendor.Unknown); } }

		#endregion

		#region Constructors

		public PSWCTrustedSitesViewModel() {
		}

		#endregion

		#region Methods

		internal override void OnReset() {
			base.OnReset();
			this.IsTrustedSites = false;
			this.IsSites = false;
			this.IsUrlAdded = false;
			this.IsHttpsOff = false;
			this.ActiveVendor = GatewayVendor.Unknown;
		}

		/// <summary>
		/// The authorization gateway is loaded for the current company each time the page opens.
		/// </summary>
		protected override void OnPageActivated(ClientPageType previousPageType) {
			base.OnPageActivated(previousPageType);
			Boolean gatewayFound = false;
			GatewayVendor activeVendor = GatewayVendor.Unknown;
			try {
				// Only the first gateway with a vendor and an Authorization type is used. Entries
				// with a null Vendor or GatewayType are skipped, so gateway.Vendor is non-null
				// below.
				Gateway gateway = RemoteObjects.Invoke((IAdministration x) =>
					x.ListCompanyGateways(AccessManager.CompanyID)
					 .Where(o => o.Vendor != null && o.GatewayType != null && o.GatewayType.GatewayTypeID.ToEnum<GatewayType>() == GatewayType.Authorization)
					 .FirstOrDefault()
				);
				if (gateway != null) {
					activeVendor = gateway.Vendor.VendorID.ToEnum<GatewayVendor>();
					gatewayFound = true;
				}
			}
			catch (FacadeException ex) {
				this.ShowMessageBox(ex);
			}
			catch (Exception ex) {
				this.ShowMessageBox(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Unknown);
			}
			// NOTE: **very important to do this assignment outside the try-catch**, because within the catch block the try-catch below can be triggered if setting this property triggers a new exception.
			this.ActiveVendor = activeVendor;
			// The not-found message is also shown after a failed call, so an exception leads to
			// two message boxes.
			if (!gatewayFound) {
				this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.CompanyCannotBeRetrieved));
			}
		}
		/// <summary>
		/// The base handler runs after the vendor has been handed over.
		/// </summary>
		protected override void OnPageDeactivated(ClientPageType nextPageType, CancelEventArgs e) {
			// Leaving by Back or Restart leaves the group's vendor unchanged. Only moving forward
			// to InstallDriver passes it on.
			if (nextPageType == this.GetNextPageType()) {
				// NOTE: Only pass the value if the user chooses to go to the next page.
				this.PaymentSetupWizardClientViewModel.ActiveVendor = this.ActiveVendor;
			}
			base.OnPageDeactivated(nextPageType, e);
		}

		#region FrameWizardPageViewModelBase Overrides

		protected override ClientPageType GetNextPageTypeCore() {
			return ClientPageType.InstallDriver;
		}
		protected override ClientPageType GetBackPageTypeCore() {
			return ClientPageType.HistorySettings;
		}


		/// <summary>
		/// Next is blocked while the vendor is Unknown, for example after a lookup failure or when
		/// no authorization gateway exists.
		/// </summary>
		protected override bool GetCanDoNextCommandCore() {
			return (this.IsValidVendor && this.IsTrustedSites && this.IsSites && this.IsUrlAdded && this.IsHttpsOff);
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

		protected override string GetDescriptionCore() {
			return ResourceHolder.GetString("PaymentSetupWizard.TrustedSites.Description");
		}

		#endregion

		#endregion

	}

}
