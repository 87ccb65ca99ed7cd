/*
 * Collects the USAePay source key value and its optional PIN, along with two confirmations. Next
 * requires IsNamed, IsFormChecked and a non-empty KeyValue, and is blocked while initializing; the
 * PIN never gates it. On a forward move to USAePayConfigureForm both values are copied to the
 * shared gateway view model, so the PIN may arrive there null or empty. Back returns to
 * USAePayConfigureSourceKey.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	using NORDABEX.UMS.Client.ViewModels;

	public class PSWGUSAePayCopyKeyValueViewModel : PSWGPageViewModelBase
	{
		#region Enumerations
		#endregion

		#region Constants
		#endregion

		#region Fields

		private bool _IsNamed;
		private bool _IsFormChecked;
		private string _KeyValue;
		/// <summary>
		/// Optional, since GetCanDoNextCommandCore does not check it.
		/// </summary>
		private string _PINValue;

		#endregion

		#region Properties

		#region Binding

		#region Read-Only

		public bool IsNamed
		{
			get
			{
				return _IsNamed;
			}
			set
			{
				if (this._IsNamed == value)
				{
					return;
				}
				this._IsNamed = value;
				OnPropertyChanged(() => this.IsNamed);
				RaiseNextCanExecuteChanged();
			}
		}

		public bool IsFormChecked
		{
			get
			{
				return _IsFormChecked;
			}
			set
			{
				if (this._IsFormChecked == value)
				{
					return;
				}
				this._IsFormChecked = value;
				OnPropertyChanged(() => this.IsFormChecked);
				RaiseNextCanExecuteChanged();
			}
		}

		public string KeyValue
		{
			get
			{
				return _KeyValue;
			}
			set
			{
				if (this._KeyValue == value)
				{
					return;
				}
				this._KeyValue = value;
				OnPropertyChanged(() => this.KeyValue);
				RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Its setter does not re-raise Next availability, since the PIN plays no part in the Next
		/// rule.
		/// </summary>
		public string PINValue
		{
			get
			{
				return _PINValue;
			}
			set
			{
				if (this._PINValue == value)
				{
					return;
				}
				this._PINValue = value;
				OnPropertyChanged(() => this.PINValue);
			}
		}

		#endregion

		#endregion

		#region Non-Binding
		#endregion

		#endregion

		#region Constructors

		public PSWGUSAePayCopyKeyValueViewModel()
		{
		}

		#endregion

		#region Initializers
		#endregion

		#region Methods

		protected override void OnIsInitializingChanged()
		{
			base.OnIsInitializingChanged();
			// Initialization state is the first condition of the Next rule, so availability is
			// refreshed when it changes.
			RaiseNextCanExecuteChanged();
		}

		internal override void OnReset()
		{
			base.OnReset();
			// Reset uses the setters, so the bound fields clear and Next is re-evaluated.
			this.IsNamed = false;
			this.IsFormChecked = false;
			this.KeyValue = null;
			this.PINValue = null;
		}

		#endregion

		#region Event Handlers
		#endregion

		#region Accessors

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
		/// Example: both confirmations true with KeyValue "" returns false; with any non-empty
		/// KeyValue it returns true even if PINValue is null.
		/// </summary>
		protected override bool GetCanDoNextCommandCore()
		{
			if (IsInitializing)
			{
				return false;
			}
			if (!IsNamed)
			{
				return false;
			}
			if (!IsFormChecked)
			{
				return false;
			}
			if (string.IsNullOrEmpty(KeyValue))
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

		protected override void OnPageDeactivated(GatewayPageType nextPageType, System.ComponentModel.CancelEventArgs e)
		{
			// Values are handed over only on a forward move; going Back leaves the earlier shared
			// values in place.
			if (nextPageType == GetNextPageType())
			{
				PaymentSetupWizardGatewayViewModel.USAePayKeyValue = KeyValue;
				PaymentSetupWizardGatewayViewModel.USAePayPINValue = PINValue;
			}
			base.OnPageDeactivated(nextPageType, e);
		}

		protected override GatewayPageType GetNextPageTypeCore()
		{
			return GatewayPageType.USAePayConfigureForm;
		}

		protected override GatewayPageType GetBackPageTypeCore()
		{
			return GatewayPageType.USAePayConfigureSourceKey;
		}

		#region Property Values

		protected override string GetDescriptionCore()
		{
			return FWK.UI.ResourceHolder.GetString("PaymentSetupWizard.USAePayCopyKeyValue.Description");
		}

		#endregion

		#endregion
	}
}
