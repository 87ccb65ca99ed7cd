/*
 * First gateway wizard page, where the user picks credit card or ACH. The two options sit in a
 * filterable collection, and running the command with one of them stores the choice locally and
 * asks the wizard to move on. When leaving toward the computed next page, the choice is copied to
 * the shared gateway view model along with a relay server mode. The next page follows from the
 * choice: credit card goes through relay server pages, while ACH uses the shared gateway mode to
 * go to vendor setup or the gateway list. Reset puts the choice back to Unknown.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	public class PSWGChooseGatewayTypeViewModel : PSWGPageViewModelBase
	{
		private GatewayType _SelectedGatewayType;

		#region Commands

		private readonly DelegateCommand<NotifyValue<GatewayType>> _SetGatewayTypeCommand;

		#endregion

		#region Filtering

		private readonly ObservableCollectionFilterConditionsViewModel<NotifyValue<GatewayType>> _AvailableGatewayTypes;

		#endregion

		#region Properties

		/// <summary>
		/// The setter skips notification when the value is unchanged; it is private, so only the
		/// command and reset change the choice.
		/// </summary>
		public GatewayType SelectedGatewayType { get { return _SelectedGatewayType; } private set { if (_SelectedGatewayType == value) return; _SelectedGatewayType = value; OnPropertyChanged(() => SelectedGatewayType); } }

		#region Paging

		public ObservableCollectionFilterConditionsViewModel<NotifyValue<GatewayType>> AvailableGatewayTypes { get { return _AvailableGatewayTypes; } }

		#endregion

		public ICommand SetGatewayTypeCommand { get { return _SetGatewayTypeCommand; } }

		#endregion


		public PSWGChooseGatewayTypeViewModel()
		{
			// Unknown is the start state; with it GetNextPageType returns ChooseGatewayType, this
			// page itself.
			_SelectedGatewayType = GatewayType.Unknown;

			// Commands
			_SetGatewayTypeCommand = new DelegateCommand<NotifyValue<GatewayType>>(DoSetGatewayTypeCommand, CanDoSetGatewayTypeCommand);

			// Filters
			_AvailableGatewayTypes = new ObservableCollectionFilterConditionsViewModel<NotifyValue<GatewayType>>();

			// Only these two entries are offered, the same two values IsValidSetGatewayType
			// accepts.
			AvailableGatewayTypes.AllItems.Add(new NotifyValue<GatewayType>(GatewayType.CreditCard));
			AvailableGatewayTypes.AllItems.Add(new NotifyValue<GatewayType>(GatewayType.ACH));
		}

		protected override void OnIsInitializingChanged()
		{
			base.OnIsInitializingChanged();
			// The command's CanExecute depends on IsInitializing, so it is re-queried whenever
			// that flag changes.
			RaiseSetGatewayTypeEvents();
		}

		internal override void OnReset()
		{
			base.OnReset();

			SelectedGatewayType = GatewayType.Unknown;
		}

		#region Commands

		#region SetGatewayTypeCommand

		private void DoSetGatewayTypeCommand(NotifyValue<GatewayType> value)
		{
			// Returns quietly when the command can't run, such as while initializing or for a null
			// or unsupported value.
			if (!CanDoSetGatewayTypeCommand(value)) return;
			if (value == null) throw new ArgumentNullException("value");
			if (!IsValidSetGatewayType(value.Value)) throw new ArgumentException(string.Format("Invalid gateway type '{0}'.", value.Value.ToString()));

			SelectedGatewayType = value.Value;
			// The choice is stored before requesting Next, because the next-page computation reads
			// SelectedGatewayType.
			RaiseRequestNext();
		}

		private bool CanDoSetGatewayTypeCommand(NotifyValue<GatewayType> value)
		{
			return !IsInitializing && value != null && IsValidSetGatewayType(value.Value);
		}

		private bool IsValidSetGatewayType(GatewayType gatewayType)
		{
			switch (gatewayType)
			{
				case GatewayType.CreditCard:
				case GatewayType.ACH:
					return true;
				default:
					return false;
			}
		}

		private void RaiseSetGatewayTypeEvents()
		{
			// Update Command state
			_SetGatewayTypeCommand.RaiseCanExecuteChanged();
		}

		#endregion

		#endregion

		protected override void OnPageDeactivated(GatewayPageType nextPageType, CancelEventArgs e)
		{
			if (nextPageType == GetNextPageType())
			{
				GatewayType gatewayType = SelectedGatewayType;

				// Save the selected gateway type
				PaymentSetupWizardGatewayViewModel.SelectedGatewayType = gatewayType;

				// For credit card, the mode is set to Setup only when the relay isn't configured;
				// when it is configured, the existing mode is kept. Any other type clears the mode
				// to None.
				if (gatewayType == GatewayType.CreditCard)
				{
					// Must be configured at least once
					if (!PaymentSetupWizardGatewayViewModel.IsRelayConfigured)
					{
						PaymentSetupWizardGatewayViewModel.SelectedRelayServerMode = ControlEnumerations.FormMode.Setup;
					}
				}
				else
				{
					// These are only used for webley based gateways..not ACH.
					PaymentSetupWizardGatewayViewModel.SelectedRelayServerMode = ControlEnumerations.FormMode.None;
				}
			}

			base.OnPageDeactivated(nextPageType, e);
		}

		protected override GatewayPageType GetNextPageTypeCore()
		{
			switch (SelectedGatewayType)
			{
				case GatewayType.CreditCard:
					// Relay Server configuration required at least once
					if (PaymentSetupWizardGatewayViewModel.IsRelayConfigured)
					{
						return GatewayPageType.ChooseConfigureRelayServer;
					}
					else
					{
						return GatewayPageType.EditRelayServer;
					}
				case GatewayType.ACH:
					// ACH
					switch (PaymentSetupWizardGatewayViewModel.SelectedGatewayMode)
					{
						case ControlEnumerations.FormMode.Setup:
							return GatewayPageType.ChooseGatewayVendor;
						case ControlEnumerations.FormMode.BrowseSearch:
							return GatewayPageType.ListGateways;
						default:
							return GatewayPageType.ChooseGatewayType;
					}
				default:
					return GatewayPageType.ChooseGatewayType;
			}
		}

		protected override GatewayPageType GetBackPageTypeCore()
		{
			return GatewayPageType.Home;
		}

		protected override bool GetCanDoBackCommandCore()
		{
			return true;
		}

		protected override bool GetCanDoRestartCommandCore()
		{
			return true;
		}

		protected override Visibility GetBackButtonVisibilityCore()
		{
			return Visibility.Visible;
		}

		protected override Visibility GetRestartButtonVisibilityCore()
		{
			return Visibility.Visible;
		}

		protected override string GetDescriptionCore()
		{
			return ResourceHolder.GetString("PaymentSetupWizard.ChooseGatewayType.Description");
		}

	}
}
