/*
 * Lets the user choose Standard or Custom for CNP processing. The two modes are listed in
 * AvailableCNPModes. Invoking ChooseCNPModeCommand with one of them records it, clears the shared
 * CNP credentials when Standard is picked, and asks the wizard to advance at once. The next page
 * follows from the choice: Custom enters the CNP login, silent-post and transaction-key pages,
 * while Standard jumps to the CP choice page. On a forward move the mode is written to the shared
 * gateway view model, where the CP choice page reads it to pick its Back target.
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
    public class PSWGAuthNetChooseCNPViewModel : PSWGPageViewModelBase
    {
        /// <summary>
        /// Holds the two modes the page offers, Custom then Standard, added in the constructor.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> _AvailableCNPModes;
        private readonly DelegateCommand<NotifyValue<FormMode>> _ChooseCNPModeCommand;
        /// <summary>
        /// Starts at Standard and returns to Standard on reset; GetNextPageTypeCore branches on
        /// this value.
        /// </summary>
        private FormMode _SelectedCNPMode;

        public ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>> AvailableCNPModes
        {
            get { return _AvailableCNPModes; }
        }
        public ICommand ChooseCNPModeCommand
        {
            get { return _ChooseCNPModeCommand; }
        }
        public FormMode SelectedCNPMode
        {
            get { return _SelectedCNPMode; }
            set
            {
                if (_SelectedCNPMode == value)
                    return;

                _SelectedCNPMode = value;
                // This setter does not refresh Next. Choosing a mode moves the wizard on through
                // RaiseRequestNext instead.
                OnPropertyChanged(() => SelectedCNPMode);
            }
        }

        public PSWGAuthNetChooseCNPViewModel()
        {
            // Assigning the field directly sets the default without raising a change notification
            // during construction.
            _SelectedCNPMode = FormMode.Standard;

            _ChooseCNPModeCommand = new DelegateCommand<NotifyValue<FormMode>>(DoChooseCNPModeCommand, CanDoChooseCNPModeCommand);
            _AvailableCNPModes = new ObservableCollectionFilterConditionsViewModel<NotifyValue<FormMode>>();
            _AvailableCNPModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Custom));
            _AvailableCNPModes.AllItems.Add(new NotifyValue<FormMode>(FormMode.Standard));
        }

        #region Base Overrides

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
            // The choose command is disabled while initializing, so its can-execute must be
            // re-raised when that state changes.
            RaiseChooseCNPEvents();
        }

        internal override void OnReset()
        {
            base.OnReset();

            SelectedCNPMode = FormMode.Standard;
        }

        #endregion

        #region Choose CNP Mode

        private void DoChooseCNPModeCommand(NotifyValue<FormMode> value)
        {
            // Null or invalid values return quietly here, because the can-execute applies these
            // same checks.
            if (!CanDoChooseCNPModeCommand(value))
                return;

            if (value == null)
                throw new ArgumentNullException("value");

            if (!IsValidChooseCNPMode(value.Value))
                throw new ArgumentException(String.Format("Invalid form mode '{0}'.", value.Value.ToString()));

            // The mode is stored before RaiseRequestNext so that GetNextPageTypeCore sees the new
            // choice when the wizard moves on.
            SelectedCNPMode = value.Value;
            // Standard uses no custom CNP credentials. Any login ID and key kept from an earlier
            // Custom pass are therefore cleared from the shared view model.
            if (value.Value == FormMode.Standard)
            {
                this.PaymentSetupWizardGatewayViewModel.CNPLoginID = null;
                this.PaymentSetupWizardGatewayViewModel.CNPTransactionKey = null;
            }
            RaiseRequestNext();
        }

        private bool CanDoChooseCNPModeCommand(NotifyValue<FormMode> value)
        {
            // Used both as the command's can-execute and as the guard at the start of
            // DoChooseCNPModeCommand.
            return !IsInitializing
                   && value != null
                   && IsValidChooseCNPMode(value.Value);
        }

        private bool IsValidChooseCNPMode(FormMode formMode)
        {
            // Only Custom and Standard are accepted. Any other FormMode, such as Add or Edit,
            // returns false.
            switch (formMode)
            {
                case FormMode.Custom:
                case FormMode.Standard:
                    return true;

                default:
                    return false;
            }
        }

        private void RaiseChooseCNPEvents()
        {
            _ChooseCNPModeCommand.RaiseCanExecuteChanged();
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
            // Compares against the computed next page so that only a forward move publishes the
            // mode. The target is AuthNetCNPLogin for Custom and AuthNetChooseCP for Standard.
            if (nextPageType == GetNextPageType())
            {
                this.PaymentSetupWizardGatewayViewModel.SelectedCNPMode = this.SelectedCNPMode;
            }

            base.OnPageDeactivated(nextPageType, e);
        }

        #endregion

        #region Missing Base Overrides

        protected override GatewayPageType GetNextPageTypeCore()
        {
            // The default branch returns this page itself, so an unexpected mode keeps the wizard
            // where it is.
            switch (this.SelectedCNPMode)
            {
                case FormMode.Standard:
                    return GatewayPageType.AuthNetChooseCP;

                case FormMode.Custom:
                    return GatewayPageType.AuthNetCNPLogin;

                default:
                    return GatewayPageType.AuthNetChooseCNP;
            }
        }

        protected override GatewayPageType GetBackPageTypeCore()
        {
            // Back depends on how the gateway flow started. Example: Edit returns to the gateway
            // list, and Add returns to choosing gateway companies.
            switch (this.PaymentSetupWizardGatewayViewModel.SelectedGatewayMode)
            {
                case FormMode.Add:
                    return GatewayPageType.ChooseGatewayCompanies;

                case FormMode.Edit:
                    return GatewayPageType.ListGateways;

                default:
                    return GatewayPageType.AuthNetChooseCNP;
            }
        }

        protected override string GetDescriptionCore()
        {
            return ResourceHolder.GetString("PaymentSetupWizard.AuthNetChooseCNP.Description");
        }

        #endregion
    }
}
