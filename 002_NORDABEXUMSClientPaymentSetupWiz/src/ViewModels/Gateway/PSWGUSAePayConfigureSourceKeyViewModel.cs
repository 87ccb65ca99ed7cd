/*
 * Guides the user to create a source key in the USAePay merchant console. A command opens the
 * console address read from the remote settings, and two confirmations record that the user logged
 * in and navigated to the right place. Next is enabled only when both confirmations are set and
 * the page is not initializing. It leads to USAePayCopyKeyValue, while Back returns to
 * USAePayChooseCP. Nothing from this page is copied into the shared gateway view model.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	using NORDABEX.UMS.Client.ViewModels;
	using NORDABEX.UMS.Shared.Settings;
	using System.Diagnostics;
	using System.Windows.Input;

	public class PSWGUSAePayConfigureSourceKeyViewModel : PSWGPageViewModelBase
	{
		#region Enumerations
		#endregion

		#region Constants
		#endregion

		#region Fields

		private readonly DelegateCommand _OpenMerchantConsoleCommand;
		/// <summary>
		/// Both flags feed GetCanDoNextCommandCore, which is why each setter re-raises Next
		/// availability.
		/// </summary>
		private bool _LoggedIn;
		private bool _Navigated;

		#endregion

		#region Properties

		#region Binding

		#region Read-Only

		public ICommand OpenMerchantConsoleCommand
		{
			get
			{
				return _OpenMerchantConsoleCommand;
			}
		}

		public bool LoggedIn
		{
			get
			{
				return _LoggedIn;
			}
			set
			{
				if (this._LoggedIn == value)
				{
					return;
				}
				this._LoggedIn = value;
				OnPropertyChanged(() => this.LoggedIn);
				RaiseNextCanExecuteChanged();
			}
		}

		public bool Navigated
		{
			get
			{
				return _Navigated;
			}
			set
			{
				if (this._Navigated == value)
				{
					return;
				}
				this._Navigated = value;
				OnPropertyChanged(() => this.Navigated);
				RaiseNextCanExecuteChanged();
			}
		}

		#endregion

		#endregion

		#region Non-Binding
		#endregion

		#endregion

		#region Constructors

		public PSWGUSAePayConfigureSourceKeyViewModel()
		{
			this._OpenMerchantConsoleCommand = new DelegateCommand(DoOpenMerchantConsoleCommand, CanDoOpenMerchantConsoleCommand);
		}

		#endregion

		#region Initializers
		#endregion

		#region Methods

		protected override void OnIsInitializingChanged()
		{
			base.OnIsInitializingChanged();
			// Next is re-queried here because its rule starts with the IsInitializing check.
			RaiseNextCanExecuteChanged();
		}

		private void DoOpenMerchantConsoleCommand()
		{
			if (!CanDoOpenMerchantConsoleCommand())
			{
				return;
			}

			// Settings are fetched on each click, and the live human-login URI is the one used.
			var remoteSettings = RemoteSettingsManager.GetRemoteSettings();
			var merchantConsoleUri = remoteSettings.UsaEPay.HumanLogin.LiveUri;
			// The URI is passed as a string to Process.Start, which hands it to the shell to open.
			Process.Start(merchantConsoleUri.ToString());
		}

		private bool CanDoOpenMerchantConsoleCommand()
		{
			return true;
		}

		#endregion

		#region Event Handlers
		#endregion

		#region Accessors

		/// <summary>
		/// Clears both confirmations, so a restarted wizard requires them again.
		/// </summary>
		internal override void OnReset()
		{
			base.OnReset();
			this.LoggedIn = false;
			this.Navigated = false;
		}

		protected override System.Windows.Visibility GetNextButtonVisibilityCore()
		{
			return System.Windows.Visibility.Visible;
		}

		protected override System.Windows.Visibility GetBackButtonVisibilityCore()
		{
			return System.Windows.Visibility.Visible;
		}

		protected override System.Windows.Visibility GetRestartButtonVisibilityCore()
		{
			return System.Windows.Visibility.Visible;
		}

		/// <summary>
		/// Example: LoggedIn true and Navigated false returns false; both true outside
		/// initialization returns true.
		/// </summary>
		protected override bool GetCanDoNextCommandCore()
		{
			if (IsInitializing)
			{
				return false;
			}
			if (!this.LoggedIn)
			{
				return false;
			}
			if (!this.Navigated)
			{
				return false;
			}
			return true;
		}

		protected override bool GetCanDoBackCommandCore()
		{
			return true;
		}

		protected override bool GetCanDoRestartCommandCore()
		{
			return true;
		}

		protected override GatewayPageType GetNextPageTypeCore()
		{
			return GatewayPageType.USAePayCopyKeyValue;
		}

		protected override GatewayPageType GetBackPageTypeCore()
		{
			return GatewayPageType.USAePayChooseCP;
		}

		#region Property Values

		protected override string GetDescriptionCore()
		{
			return FWK.UI.ResourceHolder.GetString("PaymentSetupWizard.USAePayConfigureSourceKey.Description");
		}

		#endregion

		#endregion
	}
}
