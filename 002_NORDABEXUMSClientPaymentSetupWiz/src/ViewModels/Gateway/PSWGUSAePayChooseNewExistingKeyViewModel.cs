/*
 * Lets the user pick how a USAePay key is supplied (New, Existing or Choose) and moves the wizard
 * on as soon as a valid mode is picked. ChooseKeyModeCommand validates the bound item, stores it
 * in SelectedKeyMode and raises a request for the next page, whose type GetNextPageTypeCore
 * derives from that mode. When the page is left towards that next page, OnPageDeactivated copies
 * the mode to the shared gateway view model. For Choose, it also clears the key, PIN, form link
 * and CP mode captured earlier. Back depends on the gateway mode chosen on an earlier page.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	using NORDABEX.UMS.Client.ViewModels;
	using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
	using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
	using System;
	using System.Windows.Input;

	public class PSWGUSAePayChooseNewExistingKeyViewModel : PSWGPageViewModelBase
	{
		#region Enumerations
		#endregion

		#region Constants
		#endregion

		#region Fields

		/// <summary>
		/// Option list shown to the user, filled once in the constructor in the order New,
		/// Existing, Choose.
		/// </summary>
		private readonly ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> _AvailableKeyModes;
		private readonly DelegateCommand<NotifyValue<FormMode>> _ChooseKeyModeCommand;
		private FormMode _SelectedKeyMode;

		#endregion

		#region Properties

		#region Binding

		#region Read-Only

		public ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> AvailableKeyModes
		{
			get
			{
				return _AvailableKeyModes;
			}
		}

		public ICommand ChooseKeyModeCommand
		{
			get
			{
				return _ChooseKeyModeCommand;
			}
		}

		#endregion

		#region Read-Write

		public FormMode SelectedKeyMode
		{
			get
			{
				return _SelectedKeyMode;
			}
			set
			{
				if (this._SelectedKeyMode == value)
				{
					return;
				}
				this._SelectedKeyMode = value;
				OnPropertyChanged(() => this.SelectedKeyMode);
			}
		}

		#endregion

		#endregion

		#region Non-Binding
		#endregion

		#endregion

		#region Constructors

		public PSWGUSAePayChooseNewExistingKeyViewModel()
		{
			// None means nothing has been picked yet; with None, GetNextPageTypeCore returns this
			// page's own type.
			this._SelectedKeyMode = FormMode.None;
			this._ChooseKeyModeCommand = new DelegateCommand<NotifyValue<FormMode>>(DoChooseKeyModeCommand, CanDoChooseKeyModeCommand);
			this._AvailableKeyModes = new ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>>();
			this._AvailableKeyModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.New));
			this._AvailableKeyModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Existing));
			this._AvailableKeyModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Choose));
		}

		#endregion

		#region Initializers
		#endregion

		#region Methods

		protected override void OnIsInitializingChanged()
		{
			base.OnIsInitializingChanged();
			// CanDoChooseKeyModeCommand returns false while initializing, so the command must
			// re-query its availability whenever that state changes.
			RaiseChooseKeyModeEvents();
		}

		internal override void OnReset()
		{
			base.OnReset();
			this.SelectedKeyMode = FormMode.None;
		}

		private void DoChooseKeyModeCommand(NotifyValue<FormMode> value)
		{
			if (!CanDoChooseKeyModeCommand(value))
			{
				return;
			}

			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			if (!IsValidChooseKeyMode(value.Value))
			{
				throw new ArgumentException(string.Format("Invalid form mode '{0}'.", value.Value.ToString()));
			}

			// The mode is stored before RaiseRequestNext so that the next page type is computed
			// from the new choice.
			this.SelectedKeyMode = value.Value;

			RaiseRequestNext();
		}

		private bool CanDoChooseKeyModeCommand(NotifyValue<FormMode> value)
		{
			// Commands are blocked during initialization, and a null item is rejected here rather
			// than thrown.
			if (IsInitializing || value == null)
			{
				return false;
			}

			if (!IsValidChooseKeyMode(value.Value))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Accepts exactly New, Existing and Choose; None and any other FormMode value are invalid.
		/// </summary>
		private bool IsValidChooseKeyMode(FormMode formMode)
		{
			switch (formMode)
			{
				case FormMode.New:
				case FormMode.Existing:
				case FormMode.Choose:
					return true;
			}

			return false;
		}

		#region Implementation

		private void RaiseChooseKeyModeEvents()
		{
			this._ChooseKeyModeCommand.RaiseCanExecuteChanged();
		}

		#endregion

		#endregion

		#region Event Handlers

		protected override void OnPageDeactivated(GatewayPageType nextPageType, System.ComponentModel.CancelEventArgs e)
		{
			// Data is copied only on a forward move to the computed next page; Back and Restart
			// leave the shared values alone.
			if (nextPageType == GetNextPageType())
			{
				var selectedKeyMode = this.SelectedKeyMode;
				PaymentSetupWizardGatewayViewModel.SelectedKeyMode = selectedKeyMode;
				// Choose skips the key pages and goes straight to EditGateway, so USAePay values
				// captured on an earlier pass are cleared instead of carried there.
				if (selectedKeyMode == FormMode.Choose)
				{
					PaymentSetupWizardGatewayViewModel.USAePayPINValue = null;
					PaymentSetupWizardGatewayViewModel.USAePayKeyValue = null;
					PaymentSetupWizardGatewayViewModel.USAePayPaymentFormLink = null;
					PaymentSetupWizardGatewayViewModel.SelectedCPMode = FormMode.None;
				}
			}

			base.OnPageDeactivated(nextPageType, e);
		}

		#endregion

		#region Accessors

		protected override System.Windows.Visibility GetBackButtonVisibilityCore()
		{
			return System.Windows.Visibility.Visible;
		}

		protected override System.Windows.Visibility GetRestartButtonVisibilityCore()
		{
			return System.Windows.Visibility.Visible;
		}

		protected override bool GetCanDoBackCommandCore()
		{
			return true;
		}

		protected override bool GetCanDoRestartCommandCore()
		{
			return true;
		}

		/// <summary>
		/// Example: Existing gives USAePayChooseCP, Choose gives EditGateway, and None stays on
		/// USAePayChooseNewExistingKey.
		/// </summary>
		protected override GatewayPageType GetNextPageTypeCore()
		{
			var selectedKeyMode = this.SelectedKeyMode;
			var gatewayPageType = GatewayPageType.None;
			switch (selectedKeyMode)
			{
				case FormMode.New:
				case FormMode.Existing:
					gatewayPageType = GatewayPageType.USAePayChooseCP;
					break;
				case FormMode.Choose:
					gatewayPageType = GatewayPageType.EditGateway;
					break;
				default:
					gatewayPageType = GatewayPageType.USAePayChooseNewExistingKey;
					break;
			}
			return gatewayPageType;
		}

		protected override GatewayPageType GetBackPageTypeCore()
		{
			// Reads the shared gateway mode, not this page's key mode: New returns to
			// ChooseGatewayCompanies, Existing to ListGateways, and anything else to this page.
			switch (this.PaymentSetupWizardGatewayViewModel.SelectedGatewayMode)
			{
				case FormMode.New:
					return GatewayPageType.ChooseGatewayCompanies;
				case FormMode.Existing:
					return GatewayPageType.ListGateways;
				default:
					return GatewayPageType.USAePayChooseNewExistingKey;
			}
		}

		#region Property Values

		protected override string GetDescriptionCore()
		{
			return FWK.UI.ResourceHolder.GetString("PaymentSetupWizard.USAePayChooseNewExistingKey.Description");
		}

		#endregion

		#endregion
	}
}
