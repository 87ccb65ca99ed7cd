/*
 * View model for the wizard step that chooses between the built-in system relay and a
 * user-configured relay server. The constructor fills AvailableRelayServerModes with the two
 * choices and defaults the selection to ChooseSystemRelay. The bound command stores the picked
 * mode and asks the wizard to advance at once. GetNextPageTypeCore routes on that mode, and for
 * the system relay it also routes on the gateway mode already held by
 * PaymentSetupWizardGatewayViewModel. On forward deactivation the mode is published to that shared
 * view model, and choosing the system relay also clears any relay credentials stored there.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using FormMode = NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGChooseConfigureRelayServerViewModel : PSWGPageViewModelBase
    {
        /// <summary>
        /// A filterable list of the two selectable modes, built once in the constructor and not
        /// changed elsewhere in this class.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> _AvailableRelayServerModes;
        private readonly DelegateCommand<NotifyValue<FormMode>> _ChooseRelayServerModeCommand;

        /// <summary>
        /// Defaults to ChooseSystemRelay, both in the constructor and again in OnReset.
        /// </summary>
        private FormMode _SelectedRelayServerMode;

        public ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> AvailableRelayServerModes
        {
            get { return _AvailableRelayServerModes; }
        }

        public ICommand ChooseRelayServerModeCommand
        {
            get { return _ChooseRelayServerModeCommand; }
        }

        public FormMode SelectedRelayServerMode
        {
            get
            {
                return _SelectedRelayServerMode;
            }
            set
            {
                if (_SelectedRelayServerMode == value)
                {
                    return;
                }

                _SelectedRelayServerMode = value;
                // Unlike the flag setters on the other pages, this setter raises no Next
                // can-execute change, because choosing a mode advances the wizard through the
                // command instead.
                OnPropertyChanged<FormMode>(() => SelectedRelayServerMode);
            }
        }

        public PSWGChooseConfigureRelayServerViewModel()
        {
            _SelectedRelayServerMode = FormMode.ChooseSystemRelay;

            _ChooseRelayServerModeCommand = new DelegateCommand<NotifyValue<FormMode>>(DoChooseRelayServerModeCommand, CanDoChooseRelayServerModeCommand);

            _AvailableRelayServerModes = new ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>>();
            // ConfigureRelay is added to AllItems before ChooseSystemRelay.
            _AvailableRelayServerModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.ConfigureRelay));
            _AvailableRelayServerModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.ChooseSystemRelay));
        }

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();

            // The command's can-execute tests IsInitializing, so bound controls are re-queried
            // when initialization starts or ends.
            RaiseChooseRelayServerEvents();
        }

        internal override void OnReset()
        {
            base.OnReset();

            SelectedRelayServerMode = FormMode.ChooseSystemRelay;
        }

        private void DoChooseRelayServerModeCommand(NotifyValue<FormMode> value)
        {
            // Returns silently for a null value, for an unsupported mode, or while initializing,
            // because CanDoChooseRelayServerModeCommand rejects all three.
            if (!CanDoChooseRelayServerModeCommand(value))
            {
                return;
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (!IsValidChooseRelayServerMode(value.Value))
            {
                throw new ArgumentException(String.Format("Invalid form mode '{0}'.", value.Value.ToString()));
            }

            SelectedRelayServerMode = value.Value;
            // Choosing a mode records it and immediately asks the wizard to move on, so this page
            // needs no separate Next click.
            RaiseRequestNext();
        }

        private bool CanDoChooseRelayServerModeCommand(NotifyValue<FormMode> value)
        {
            return !IsInitializing && value != null && IsValidChooseRelayServerMode(value.Value);
        }

        private bool IsValidChooseRelayServerMode(FormMode formMode)
        {
            // Only the two modes offered in the constructor are accepted. ChooseExistingRelay and
            // any other FormMode value return false.
            switch (formMode)
            {
                case FormMode.ChooseSystemRelay:
                case FormMode.ConfigureRelay:
                    return true;
            }

            return false;
        }

        private void RaiseChooseRelayServerEvents()
        {
            _ChooseRelayServerModeCommand.RaiseCanExecuteChanged();
        }

        protected override Visibility GetBackButtonVisibilityCore()
        {
            return Visibility.Visible;
        }

        protected override Visibility GetRestartButtonVisibilityCore()
        {
            return Visibility.Visible;
        }

        protected override bool GetCanDoBackCommandCore()
        {
            return true;
        }

        protected override bool GetCanDoRestartCommandCore()
        {
            return true;
        }

        protected override void OnPageDeactivated(GatewayPageType nextPageType, CancelEventArgs e)
        {
            // GetNextPageType depends on SelectedRelayServerMode, so shared state changes only
            // when the wizard moves to the page this selection leads to, not on Back or Restart.
            if (nextPageType == GetNextPageType())
            {
                FormMode relayServerMode = SelectedRelayServerMode;

                // The mode is published before credentials are handled, so later pages can read
                // the chosen mode from the shared view model.
                PaymentSetupWizardGatewayViewModel.SelectedRelayServerMode = relayServerMode;

                // If using built-in relay, clear out user credentials.

                if (relayServerMode == FormMode.ChooseSystemRelay)
                {
                    // Both credential sets are dropped together. With ConfigureRelay, any stored
                    // credentials are left as they are.
                    PaymentSetupWizardGatewayViewModel.RelayCompanyCredentials = null;
                    PaymentSetupWizardGatewayViewModel.RelayClientCredentials = null;
                }
            }

            base.OnPageDeactivated(nextPageType, e);
        }

        protected override GatewayPageType GetNextPageTypeCore()
        {
            // Example: with the system relay, a SelectedGatewayMode of ConfigureRelay goes to
            // ChooseGatewayVendor, ChooseExistingRelay goes to ListGateways, and any other gateway
            // mode returns this same page type. ConfigureRelay always goes to EditRelayServer. An
            // unexpected relay mode also falls back to ChooseConfigureRelayServer.
            FormMode relayServerMode = SelectedRelayServerMode;

            switch (relayServerMode)
            {
                case FormMode.ChooseSystemRelay:
                    switch (PaymentSetupWizardGatewayViewModel.SelectedGatewayMode)
                    {
                        case FormMode.ConfigureRelay:
                            return GatewayPageType.ChooseGatewayVendor;
                        case FormMode.ChooseExistingRelay:
                            return GatewayPageType.ListGateways;
                    }

                    return GatewayPageType.ChooseConfigureRelayServer;
                case FormMode.ConfigureRelay:
                    return GatewayPageType.EditRelayServer;
            }

            return GatewayPageType.ChooseConfigureRelayServer;
        }

        protected override GatewayPageType GetBackPageTypeCore()
        {
            // Back always returns to ChooseGatewayType, whichever relay mode is selected.
            return GatewayPageType.ChooseGatewayType;
        }

		protected override string GetDescriptionCore()
		{
			return ResourceHolder.GetString("PaymentSetupWizard.ChooseConfigureRelayServer.Description");
		}
	}
}
