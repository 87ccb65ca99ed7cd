/*
 * Lets the user choose Standard or Custom for CP processing, in the same way as the CNP choice
 * page. Invoking ChooseCPModeCommand with one of the two listed modes stores it, clears the shared
 * CP credentials for Standard, and requests an immediate move forward. Standard goes straight to
 * the gateway edit page and Custom goes to the CP copy-URL page. A forward move also writes the
 * mode to the shared gateway view model. Back uses the CNP mode saved earlier by the CNP choice
 * page.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using FormMode = NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGAuthNetChooseCPViewModel : PSWGPageViewModelBase
    {
        /// <summary>
        /// Filled in the constructor with Custom and Standard, the only modes IsValidChooseCPMode
        /// accepts.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> _AvailableCPModes;
        private readonly DelegateCommand<NotifyValue<FormMode>> _ChooseCPModeCommand;
        /// <summary>
        /// Starts at Standard and returns to Standard on reset; GetNextPageTypeCore branches on it.
        /// </summary>
        private FormMode _SelectedCPMode;

        public ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> AvailableCPModes
        {
            get { return _AvailableCPModes; }
        }
        public ICommand ChooseCPModeCommand
        {
            get { return _ChooseCPModeCommand; }
        }
        public FormMode SelectedCPMode
        {
            get { return _SelectedCPMode; }
            set
            {
                if (_SelectedCPMode == value)
                    return;

                _SelectedCPMode = value;
                OnPropertyChanged(() => SelectedCPMode);
            }
        }

        public PSWGAuthNetChooseCPViewModel()
        {
            // Setting the field directly skips the change notification while the object is being
            // built.
            _SelectedCPMode = FormMode.Standard;

            _ChooseCPModeCommand = new DelegateCommand<NotifyValue<FormMode>>(DoChooseCPModeCommand, CanDoChooseCPModeCommand);
            _AvailableCPModes = new ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>>();
            _AvailableCPModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Custom));
            _AvailableCPModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Standard));
        }

        #region Base Overrides

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
            // The choose command depends on !IsInitializing, so its can-execute is re-raised when
            // that state changes.
            RaiseChooseCPEvents();
        }

        internal override void OnReset()
        {
            base.OnReset();

            SelectedCPMode = FormMode.Standard;
        }

        #endregion

        #region Choose CP Mode

        private void DoChooseCPModeCommand(NotifyValue<FormMode> value)
        {
            // The can-execute already rejects null or invalid values, so such calls return here
            // without changing anything.
            if (!CanDoChooseCPModeCommand(value))
                return;

            if (value == null)
                throw new ArgumentNullException("value");

            if (!IsValidChooseCPMode(value.Value))
                throw new ArgumentException(String.Format("Invalid form mode '{0}'.", value.Value.ToString()));

            // The mode is stored first, so the page change requested by RaiseRequestNext routes by
            // the new choice.
            SelectedCPMode = value.Value;
            // Standard clears CPLoginID and CPTransactionKey in the shared view model, dropping
            // values left from an earlier Custom pass.
            if (value.Value == FormMode.Standard)
            {
                this.PaymentSetupWizardGatewayViewModel.CPLoginID = null;
                this.PaymentSetupWizardGatewayViewModel.CPTransactionKey = null;
            }
            RaiseRequestNext();
        }

        private bool CanDoChooseCPModeCommand(NotifyValue<FormMode> value)
        {
            // The command stays disabled during initialization and for any value other than Custom
            // or Standard.
            return !IsInitializing
                   && value != null
                   && IsValidChooseCPMode(value.Value);
        }

        private bool IsValidChooseCPMode(FormMode formMode)
        {
            switch (formMode)
            {
                case FormMode.Custom:
                case FormMode.Standard:
                    return true;

                default:
                    return false;
            }
        }

        private void RaiseChooseCPEvents()
        {
            _ChooseCPModeCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Page Control Overrides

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

        #endregion

        #region On Page Actions

        protected override void OnPageDeactivated(GatewayPageType nextPageType, CancelEventArgs e)
        {
            // Only a forward move publishes the CP mode. Going Back leaves the shared
            // SelectedCPMode unchanged.
            if (nextPageType == GetNextPageType())
            {
                this.PaymentSetupWizardGatewayViewModel.SelectedCPMode = this.SelectedCPMode;
            }

            base.OnPageDeactivated(nextPageType, e);
        }

        #endregion

        #region Missing Base Overrides

        protected override GatewayPageType GetNextPageTypeCore()
        {
            // Example: Custom leads to AuthNetCPCopyUrl and Standard to EditGateway. An unexpected
            // value returns this page itself.
            switch (this.SelectedCPMode)
            {
                case FormMode.Standard:
                    return GatewayPageType.EditGateway;

                case FormMode.Custom:
                    return GatewayPageType.AuthNetCPCopyUrl;

                default:
                    return GatewayPageType.AuthNetChooseCP;
            }
        }

        protected override GatewayPageType GetBackPageTypeCore()
        {
            // Reads the CNP mode that PSWGAuthNetChooseCNPViewModel published on its forward move.
            // Custom returns to the transaction-key page, the last CNP page, while Standard
            // returns to the CNP choice page. The default branch keeps the wizard here.
            switch (this.PaymentSetupWizardGatewayViewModel.SelectedCNPMode)
            {
                case FormMode.Standard:
                    return GatewayPageType.AuthNetChooseCNP;

                case FormMode.Custom:
                    return GatewayPageType.AuthNetCNPTransactionKey;

                default:
                    return GatewayPageType.AuthNetChooseCP;
            }
        }

        protected override string GetDescriptionCore()
        {
            return ResourceHolder.GetString("PaymentSetupWizard.AuthNetChooseCP.Description");
        }

        #endregion
    }
}
