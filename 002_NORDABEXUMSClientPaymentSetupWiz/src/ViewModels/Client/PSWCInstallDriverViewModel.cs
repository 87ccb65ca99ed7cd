/*
 * Tracks the driver installation checklist and gates Next on it, with the required steps depending
 * on the gateway vendor. The vendor is not chosen here: OnPageActivated copies it from the shared
 * client view model, which the TrustedSites page sets when the user moves forward from it. Each
 * setter skips an unchanged value, then raises property change and asks for Next to be
 * re-evaluated, so the button follows the ticks. OnReset returns the vendor to Unknown and clears
 * every flag.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Client {
	using System.Windows;

	using NORDABEX.UMS.FWK.UI;
	using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;

	/// <summary>
	/// Represents the view model logic for the Install Driver page in the Payment Setup Wizard.
	/// </summary>
	public class PSWCInstallDriverViewModel : PSWCPageViewModelBase {

		#region Declarations

		/// <summary>
		/// Copied from the group view model on activation; the private setter means only this class
		/// changes it.
		/// </summary>
		private GatewayVendor _ActiveVendor;
		/// <summary>
		/// The first two flags are needed for every vendor; the remaining ones are consulted only
		/// when ActiveVendor selects their case in GetCanDoNextCommandCore.
		/// </summary>
		private bool _IsDriversAcquired;
		private bool _IsPOSCOMInstalled;
		private bool _IsMagTekInstalled;
		private bool _IsMagTekCopied;
		private bool _IsIDTechDriverInstalled;
		private bool _IsIDTechConfigInstalled;
		private bool _IsIDTechInterfaceSelected;
		private bool _IsIDTechUSBHID;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the Gateway Vendor as defined by the user at a previous page.
		/// </summary>
		public GatewayVendor ActiveVendor {
			get { return this._ActiveVendor; }
			private set {
				if (this._ActiveVendor == value) { return; }
				this._ActiveVendor = value;
				this.OnPropertyChanged(() => this.ActiveVendor);
				// The switch in GetCanDoNextCommandCore depends on the vendor, so a vendor change
				// must re-query Next as well.
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if the drivers were acquired.
		/// </summary>
		public bool IsDriversAcquired {
			get { return this._IsDriversAcquired; }
			set {
				if (this._IsDriversAcquired == value) { return; }
				this._IsDriversAcquired = value;
				this.OnPropertyChanged(() => this.IsDriversAcquired);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if POSCOM UM/S was installed.
		/// </summary>
		public bool IsPOSCOMInstalled {
			get { return this._IsPOSCOMInstalled; }
			set {
				if (this._IsPOSCOMInstalled == value) { return; }
				this._IsPOSCOMInstalled = value;
				this.OnPropertyChanged(() => this.IsPOSCOMInstalled);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if the User accepted the MagTek driver installation.
		/// </summary>
		public bool IsMagTekInstalled {
			get { return this._IsMagTekInstalled; }
			set {
				if (this._IsMagTekInstalled == value) { return; }
				this._IsMagTekInstalled = value;
				this.OnPropertyChanged(() => this.IsMagTekInstalled);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if the User has completed the copy of MagTek files.
		/// </summary>
		public bool IsMagTekCopied {
			get { return this._IsMagTekCopied; }
			set {
				if (this._IsMagTekCopied == value) { return; }
				this._IsMagTekCopied = value;
				this.OnPropertyChanged(() => this.IsMagTekCopied);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if the User accepted the IDTech driver installation.
		/// </summary>
		public bool IsIDTechDriverInstalled {
			get { return this._IsIDTechDriverInstalled; }
			set {
				if (this._IsIDTechDriverInstalled == value) { return; }
				this._IsIDTechDriverInstalled = value;
				this.OnPropertyChanged(() => this.IsIDTechDriverInstalled);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if the User accepted the IDTech configuration.
		/// </summary>
		public bool IsIDTechConfigInstalled {
			get { return this._IsIDTechConfigInstalled; }
			set {
				if (this._IsIDTechConfigInstalled == value) { return; }
				this._IsIDTechConfigInstalled = value;
				this.OnPropertyChanged(() => this.IsIDTechConfigInstalled);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if the User checked USB the interface.
		/// </summary>
		public bool IsIDTechInterfaceSelected {
			get { return this._IsIDTechInterfaceSelected; }
			set {
				if (this._IsIDTechInterfaceSelected == value) { return; }
				this._IsIDTechInterfaceSelected = value;
				this.OnPropertyChanged(() => this.IsIDTechInterfaceSelected);
				this.RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Indicates if the User checked USB-HID the configuration.
		/// </summary>
		public bool IsIDTechUSBHID {
			get { return this._IsIDTechUSBHID; }
			set {
				if (this._IsIDTechUSBHID == value) { return; }
				this._IsIDTechUSBHID = value;
				this.OnPropertyChanged(() => this.IsIDTechUSBHID);
				this.RaiseNextCanExecuteChanged();
			}
		}

		#endregion

		#region Constructors

		public PSWCInstallDriverViewModel() {
		}

		#endregion

		#region Methods

		internal override void OnReset() {
			base.OnReset();
			// Unknown makes GetCanDoNextCommandCore fall through to false until activation reloads
			// the vendor.
			this.ActiveVendor = GatewayVendor.Unknown;
			this.IsPOSCOMInstalled = false;
			this.IsDriversAcquired = false;
			this.IsMagTekCopied = false;
			this.IsMagTekInstalled = false;
            this.IsIDTechConfigInstalled = false;
			this.IsIDTechDriverInstalled = false;
			this.IsIDTechInterfaceSelected = false;
			this.IsIDTechUSBHID = false;
		}

		protected override void OnPageActivated(ClientPageType previousPageType) {
			base.OnPageActivated(previousPageType);
			// The vendor is read again on every activation, so after going back and choosing again
			// the page picks up the new value.
			this.ActiveVendor = this.PaymentSetupWizardClientViewModel.ActiveVendor;
		}

		#region FrameWizardPageViewModelBase Overrides

		protected override ClientPageType GetNextPageTypeCore() {
			return ClientPageType.Finished;
		}
		protected override ClientPageType GetBackPageTypeCore() {
			return ClientPageType.TrustedSites;
		}


		/// <summary>
		/// Both common steps must be confirmed before the vendor is looked at. Example: both common
		/// flags true, and the vendor whose case checks two flags has only its install flag set,
		/// gives false; setting its copy flag as well gives true.
		/// </summary>
		protected override bool GetCanDoNextCommandCore() {
			if (!this.IsDriversAcquired || !this.IsPOSCOMInstalled) {
				return false;
			}
			switch (this.ActiveVendor) {
				case GatewayVendor.MagTek:
					return (this.IsMagTekInstalled && this.IsMagTekCopied);
				case GatewayVendor.IDTech:
					// This vendor needs all four of its flags; any one false keeps Next disabled.
					return (this.IsIDTechDriverInstalled && this.IsIDTechConfigInstalled && this.IsIDTechInterfaceSelected && this.IsIDTechUSBHID);
                case GatewayVendor.POSCOM:
					// This vendor needs nothing beyond the two common steps already checked above.
					return true;
			}
			// Reached for Unknown and for any vendor value without a case, so Next stays disabled
			// for them.
			return false;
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
			return ResourceHolder.GetString("PaymentSetupWizard.InstallDriver.Description");
		}
		#endregion

		#endregion

	}

}
