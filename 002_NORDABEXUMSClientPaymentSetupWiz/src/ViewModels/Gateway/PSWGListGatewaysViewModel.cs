using System;
using System.ComponentModel;
using System.Windows;
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	/// <summary>View model for the list gateways page.</summary>
	public class PSWGListGatewaysViewModel : PSWGPageViewModelBase
	{
		/// <summary>
		/// The page creates this view model, owns it, and disposes it in OnDispose.
		/// </summary>
		private readonly SetupPaymentGatewayViewModel _SetupPaymentGatewayViewModel;

		/// <summary>Gets the setup payment gateway view model.</summary>
		/// <value>The <see cref="SetupPaymentGatewayViewModel"/> instance.</value>
		public SetupPaymentGatewayViewModel SetupPaymentGatewayViewModel
		{
			get
			{
				return this._SetupPaymentGatewayViewModel;
			}
		}

		/// <summary>Constructor to create a <see cref="PSWGListGatewaysViewModel"/> instance.</summary>
		public PSWGListGatewaysViewModel()
			: base()
		{
			this._SetupPaymentGatewayViewModel = new SetupPaymentGatewayViewModel();
			// Next depends on both IsRefreshing and the selected gateway, so each change must
			// re-query the Next command. Without these handlers the button would keep a stale
			// enabled state.
			this._SetupPaymentGatewayViewModel.PropertyChanged += SetupPaymentGatewayViewModel_PropertyChanged;
			this._SetupPaymentGatewayViewModel.Gateways.SelectedItemChanged += SetupPaymentGatewayViewModel_Gateways_SelectedItemChanged;
		}

		private void SetupPaymentGatewayViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only IsRefreshing affects Next, so other property changes are ignored.
			if (e.PropertyName == "IsRefreshing")
			{
				this.RaiseNextCanExecuteChanged();
			}
		}

		private void SetupPaymentGatewayViewModel_Gateways_SelectedItemChanged(object sender, EventArgs e)
		{
			this.RaiseNextCanExecuteChanged();
		}

		/// <summary>Initializes the <see cref="PSWGListGatewaysViewModel"/> to its default implementation.</summary>
		/// <param name="state">Function specific state.</param>
		protected override void InitializeCore(object state)
		{
			base.InitializeCore(state);
			// Initialization is started and not awaited. Next stays disabled meanwhile because
			// GetCanDoNextCommandCore checks IsInitializing and IsRefreshing.
			this.SetupPaymentGatewayViewModel.InitializeAsync();
		}

		/// <summary>Gets the <see cref="P:PWGPageViewModelBase.NextButtonVisibility"/> of the page. The default implementation is to return <b>Visibility.Visible</b>.</summary>
		/// <returns>A <see cref="T:System.Windows.Visibility"/>.</returns>
		protected override Visibility GetNextButtonVisibilityCore()
		{
			return Visibility.Visible;
		}

		/// <summary>Gets the <see cref="P:PWGPageViewModelBase.BackButtonVisibility"/> of the page. The default implementation is to return <b>Visibility.Visible</b>.</summary>
		/// <returns>A <see cref="T:System.Windows.Visibility"/>.</returns>
		protected override Visibility GetBackButtonVisibilityCore()
		{
			return Visibility.Visible;
		}

		/// <summary>Gets the <see cref="P:PWGPageViewModelBase.RestartButtonVisibility"/> of the page. The default implementation is to return <b>Visibility.Visible</b>.</summary>
		/// <returns>A <see cref="T:System.Windows.Visibility"/>.</returns>
		protected override Visibility GetRestartButtonVisibilityCore()
		{
			return Visibility.Visible;
		}

		/// <summary>Gets the <see cref="P:PWGPageViewModelBase.CanDoNextCommand"/> of the page. The default implementation is to return <b>true</b> only when <see cref="P:ViewModelBase.IsInitializing"/> is <b>false</b>.</summary>
		/// <returns>A boolean indicating whether execution of the command is possible in the current state..</returns>
		protected override bool GetCanDoNextCommandCore()
		{
			return !this.IsInitializing &&
				!this.SetupPaymentGatewayViewModel.IsRefreshing &&
				this.SetupPaymentGatewayViewModel.Gateways.SelectedItem != null;
		}

		/// <summary>Gets the <see cref="P:PWGPageViewModelBase.CanDoBackCommand"/> of the page. The default implementation is to return <b>true</b> only when <see cref="P:ViewModelBase.IsInitializing"/> is <b>false</b>.</summary>
		/// <returns>A boolean indicating whether execution of the command is possible in the current state..</returns>
		protected override bool GetCanDoBackCommandCore()
		{
			return true;
		}

		/// <summary>Gets the <see cref="P:PWGPageViewModelBase.CanDoRestartCommand"/> of the page. The default implementation is to return <b>true</b> only when <see cref="P:ViewModelBase.IsInitializing"/> is <b>false</b>.</summary>
		/// <returns>A boolean indicating whether execution of the command is possible in the current state..</returns>
		protected override bool GetCanDoRestartCommandCore()
		{
			return true;
		}

		/// <summary>Called to initialize the page before it is displayed.</summary>
		/// <param name="previousPageType">Type of the previous page.</param>
		protected override void OnPageActivated(GatewayPageType previousPageType)
		{
			base.OnPageActivated(previousPageType);
			// The gateway type chosen on an earlier page is copied in before the refresh so the
			// list loads for that type. Swapping these two lines would refresh with the previous
			// type.
			this.SetupPaymentGatewayViewModel.SelectedGatewayType = this.PaymentSetupWizardGatewayViewModel.SelectedGatewayType;
			this.SetupPaymentGatewayViewModel.RefreshAsync();
		}

		/// <summary>Signals that the page is no longer active and is being left.</summary>
		/// <param name="nextPageType">Type of the next page.</param>
		/// <param name="e">Cancel event arguments.</param>
		protected override void OnPageDeactivated(GatewayPageType nextPageType, CancelEventArgs e)
		{
			// Only forward navigation stores the selection, so going back or restarting leaves the
			// wizard's saved gateway as it was. SelectedItem is dereferenced without a check
			// because Next is only enabled while a gateway is selected.
			if (nextPageType == this.GetNextPageType())
			{
				var selectedGateway = this._SetupPaymentGatewayViewModel.Gateways.SelectedItem;
				this.PaymentSetupWizardGatewayViewModel.SelectedGateway = selectedGateway.Model;
				this.PaymentSetupWizardGatewayViewModel.SelectedGatewayVendor = selectedGateway.Model.Vendor;
			}
			base.OnPageDeactivated(nextPageType, e);
		}

		/// <summary>Gets the next <see cref="GatewayPageType"/> in the sequence. The default implementation is to return <see cref="GatewayPageType.ListGateways"/>.</summary>
		/// <returns>The <see cref="GatewayPageType"/> that follows the one currently selected.</returns>
		protected override GatewayPageType GetNextPageTypeCore()
		{
			// Returning ListGateways keeps the user on this page. It is the fallback for no
			// selection and for any unhandled type or vendor.
			var selectedGateway = _SetupPaymentGatewayViewModel.Gateways.SelectedItem;
			// No gateway has been selected - should never happen
			if (selectedGateway == null)
				return GatewayPageType.ListGateways;
			// Otherwise, we can proceed
			switch (this.PaymentSetupWizardGatewayViewModel.SelectedGatewayType)
			{
				// Card present gateway
				case Shared.Models.GatewayType.CardPresent:
					// Each card-present vendor has its own key setup page. A vendor not listed
					// here falls to the default, and Next keeps the user on this page.
					switch (selectedGateway.VendorType)
					{
						case SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.AuthorizeNET:
							return GatewayPageType.AuthNetChooseCNP;
						case SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.USAePay:
							return GatewayPageType.USAePayChooseNewExistingKey;
						case SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.SolteraRealEx:
							return GatewayPageType.SolteraChooseCNP;
						default:
							return GatewayPageType.ListGateways;
					}
				// Card not present gateway
				case Shared.Models.GatewayType.CardNotPresent:
					// Card not present goes straight to editing, with no vendor-specific pages in
					// between.
					return GatewayPageType.EditGateway; // There is exactly one card not present gateway, so skip
				default:
					return GatewayPageType.ListGateways;
			}
		}

		/// <summary>Gets the back <see cref="GatewayPageType"/> in the sequence. The default implementation is to return <see cref="GatewayPageType.ChooseGatewayType"/>.</summary>
		/// <returns>The <see cref="GatewayPageType"/> that preceeds the one currently selected.</returns>
		protected override GatewayPageType GetBackPageTypeCore()
		{
			if (this.PaymentSetupWizardGatewayViewModel.SelectedGatewayType == Shared.Models.GatewayType.CardPresent)
			{
				// Back depends on how the relay server was configured. Create returns to the
				// configure choice and Import returns to the relay test. Any other mode stays on
				// this page.
				ControlEnumerations.FormMode formMode = this.PaymentSetupWizardGatewayViewModel.SelectedRelayServerMode;
				switch (formMode)
				{
					case ControlEnumerations.FormMode.Create:
						return GatewayPageType.ChooseConfigureRelayServer; // Going back from scratch
					case ControlEnumerations.FormMode.Import:
						return GatewayPageType.TestRelayServer; // Going back from test
					default:
						return GatewayPageType.ListGateways;
				}
			}
			else
			{
				return GatewayPageType.ChooseGatewayType;
			}
		}

		/// <summary>Gets the description of the page.</summary>
		/// <returns>The description text.</returns>
		protected override string GetDescriptionCore()
		{
			return ResourceHolder.GetString("PaymentSetupWizard.ListGateways.Description");
		}

		/// <summary>Releases unmanaged and - optionally - managed resources.</summary>
		protected override void OnDispose()
		{
			// The owned view model is disposed before the base so it is released even if the base
			// tears down shared state.
			this._SetupPaymentGatewayViewModel.Dispose();
			base.OnDispose();
		}
	}
}
