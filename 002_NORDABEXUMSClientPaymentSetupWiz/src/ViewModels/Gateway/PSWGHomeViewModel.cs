/*
 * Backs the opening page of the gateway setup wizard, where the user picks whether to add or edit
 * a gateway. The picker lists two modes, Add and Edit, and picking one runs a command. That
 * command stores the mode and asks the wizard to move forward. When the page is left towards its
 * next page, the chosen mode is copied into the shared gateway wizard view model. The command's
 * availability is re-queried whenever initialization, the group's refresh state or the selection
 * changes.
 */
#region Using Directives
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards.Frames;
using NORDABEX.UMS.FWK.UI;
using FormMode = NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;
#endregion Using Directives

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	public class PSWGHomeViewModel
		: PSWGPageViewModelBase
	{
		#region Private Data
		/// <summary>
		/// Bound list of choices; the constructor fills it with exactly the Add and Edit entries.
		/// </summary>
		private readonly ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> _AvailableGatewayModes;
		private readonly DelegateCommand<NotifyValue<FormMode>> _SetGatewayModeCommand;

		#region Binding Data
		private FormMode _SelectedGatewayMode;
		#endregion Binding Data
		#endregion Private Data

		#region Public Interface
		#region Binding Properties
		public FormMode SelectedGatewayMode
		{
			get { return _SelectedGatewayMode; }
			private set
			{
				// Skips notifications and command re-queries when the same mode is set again.
				if (_SelectedGatewayMode == value) return;

				_SelectedGatewayMode = value;
				OnPropertyChanged(() => SelectedGatewayMode);

				RaiseSetGatewayModeEvents();
			}
		}

		public ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> AvailableGatewayModes
		{
			get { return _AvailableGatewayModes; }
		}
		#endregion Binding Properties

		#region Binding Commands
		public ICommand SetGatewayModeCommand
		{
			get { return _SetGatewayModeCommand; }
		}
		#endregion Binding Commands
		#endregion Public Interface

		#region Constructors
		public PSWGHomeViewModel()
		{
			// Uses the enum's zero value, the same value OnReset restores.
			_SelectedGatewayMode = default(FormMode);

			_SetGatewayModeCommand = new DelegateCommand<NotifyValue<FormMode>>(DoSetGatewayModeCommand, CanDoSetGatewayModeCommand);

			_AvailableGatewayModes = new ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>>();

			// These two entries match IsValidSetGatewayMode, so each can run the command when the
			// other conditions hold.
			_AvailableGatewayModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Add));
			_AvailableGatewayModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Edit));
		}
		#endregion Constructors

		#region Overrides
		protected override void OnIsInitializingChanged()
		{
			base.OnIsInitializingChanged();

			// Command availability reads IsInitializing, so the bound control is told to re-query
			// it.
			RaiseSetGatewayModeEvents();
		}

		protected override void OnFrameWizardGroupPropertyChanged(IFrameWizardGroupViewModel groupViewModel, PropertyChangedEventArgs e)
		{
			base.OnFrameWizardGroupPropertyChanged(groupViewModel, e);

			// CanDoSetGatewayModeCommand reads the gateway view model's IsRefreshing, so a change
			// there must re-query the command.
			if (e.PropertyName == "IsRefreshing")
			{
				RaiseSetGatewayModeEvents();
			}
		}

		internal override void OnReset()
		{
			base.OnReset();

			// Goes through the setter so bindings are notified if the mode actually changes.
			SelectedGatewayMode = default(FormMode);
		}
		#endregion Overrides

		#region Command Logic
		private void DoSetGatewayModeCommand(NotifyValue<FormMode> value)
		{
			// Does nothing if called while the command is disabled.
			if (!CanDoSetGatewayModeCommand(value)) return;

			if (value == null) throw new ArgumentNullException("value");
			if (!IsValidSetGatewayMode(value.Value)) throw new ArgumentException(string.Format("Invalid form mode '{0}'.", value.Value.ToString()));

			SelectedGatewayMode = value.Value;

			// The mode is stored first so OnPageDeactivated can copy it when the wizard moves on.
			RaiseRequestNext();
		}

		private bool CanDoSetGatewayModeCommand(NotifyValue<FormMode> value)
		{
			// Every condition must hold: for example, a non-admin user or a refresh in progress
			// disables both choices.
			return (!IsInitializing &&
				!PaymentSetupWizardGatewayViewModel.IsRefreshing &&
				AccessManager.IsAdmin &&
				value != null && IsValidSetGatewayMode(value.Value));
		}

		private bool IsValidSetGatewayMode(FormMode formMode)
		{
			switch (formMode)
			{
				case FormMode.Add:
				case FormMode.Edit:
					return true;
				default:
					return false;
			}
		}

		private void RaiseSetGatewayModeEvents()
		{
			_SetGatewayModeCommand.RaiseCanExecuteChanged();
		}
		#endregion Command Logic
		#region Event Logic
		protected override void OnPageDeactivated(GatewayPageType nextPageType, CancelEventArgs e)
		{
			// Only moving forward publishes the mode; leaving by any other route keeps the shared
			// mode unchanged.
			if (nextPageType == GetNextPageType())
			{
				PaymentSetupWizardGatewayViewModel.SelectedGatewayMode = SelectedGatewayMode;
			}

			base.OnPageDeactivated(nextPageType, e);
		}
		#endregion Event Logic

		#region Internal Logic
		protected override GatewayPageType GetNextPageTypeCore()
		{
			return GatewayPageType.ChooseGatewayType;
		}

		protected override GatewayPageType GetBackPageTypeCore()
		{
			// Back leads to this same Home page.
			return GatewayPageType.Home;
		}
		#endregion Internal Logic
	}
}
