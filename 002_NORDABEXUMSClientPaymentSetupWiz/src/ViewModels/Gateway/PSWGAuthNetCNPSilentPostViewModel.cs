/*
 * Drives the CNP silent-post step. A command puts a fixed URL on the clipboard, and two flags set
 * from the view record that the user reached the silent-post page and set the value there. Next
 * opens only once initialization is over and both flags are true. Every flag change and the
 * initializing hook re-raise Next's can-execute. Forward goes to the CNP transaction-key page and
 * Back to the CNP login page, and nothing is written to the shared gateway view model.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGAuthNetCNPSilentPostViewModel : PSWGPageViewModelBase
    {
        /// <summary>
        /// A compile-time constant, so the copied text is the same on every run. Unlike the login
        /// address, it is not taken from remote settings.
        /// </summary>
        internal const string AUTHNET_SILENTPOST_URL = @"http://relay.example/paymentrelay/gateway/service/PostAuthorizeNet";
        private readonly DelegateCommand _CopySilentPostUrlCommand;
        private bool _IsSilentPostPage;
        private bool _IsSilentPostSet;

        public bool IsSilentPostPage
        {
            get { return _IsSilentPostPage; }
            set
            {
                // An equal value returns early, so no notification is raised and Next is not
                // re-evaluated.
                if (_IsSilentPostPage == value)
                    return;

                _IsSilentPostPage = value;
                OnPropertyChanged(() => IsSilentPostPage);
                RaiseNextCanExecuteChanged();
            }
        }
        public bool IsSilentPostSet
        {
            get { return _IsSilentPostSet; }
            set
            {
                if (_IsSilentPostSet == value)
                    return;

                _IsSilentPostSet = value;
                OnPropertyChanged(() => IsSilentPostSet);
                // Refreshes Next, whose condition needs this flag together with IsSilentPostPage.
                RaiseNextCanExecuteChanged();
            }
        }

        public ICommand CopySilentPostUrlCommand
        { get { return _CopySilentPostUrlCommand; } }

        public PSWGAuthNetCNPSilentPostViewModel()
        {
            _CopySilentPostUrlCommand = new DelegateCommand(DoCopySilentPostUrlCommand, CanDoCopySilentPostUrlCommand);
        }

        #region Base Overrides

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
            // Next depends on !IsInitializing, so a change in that state must refresh the button.
            RaiseNextCanExecuteChanged();
        }

        internal override void OnReset()
        {
            base.OnReset();

            // Both flags go back to false, so a restarted wizard keeps Next disabled until the
            // user sets them again.
            IsSilentPostPage = false;
            IsSilentPostSet = false;
        }

        #endregion

        #region Action methods

        private void DoCopySilentPostUrlCommand()
        {
            if (!CanDoCopySilentPostUrlCommand())
                return;

            // Replaces whatever text the clipboard held with the constant URL.
            Clipboard.SetText(AUTHNET_SILENTPOST_URL);
        }

        private bool CanDoCopySilentPostUrlCommand()
        {
            return true;
        }

        #endregion

        #region Page Control Overrides

        protected override Visibility GetNextButtonVisibilityCore()
        {
            return Visibility.Visible;
        }

        protected override Visibility GetBackButtonVisibilityCore()
        {
            return Visibility.Visible;
        }

        protected override Visibility GetRestartButtonVisibilityCore()
        {
            return Visibility.Visible;
        }

        protected override bool GetCanDoNextCommandCore()
        {
            // Example: IsSilentPostPage true and IsSilentPostSet false gives false, and Next stays
            // disabled.
            return !IsInitializing && IsSilentPostPage && IsSilentPostSet;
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
            GetNextPageType();

            base.OnPageDeactivated(nextPageType, e);
        }

        #endregion

        #region Missing Base Overrides

        protected override GatewayPageType GetNextPageTypeCore()
        {
            // The transaction-key page comes next, and it collects the CNP credentials.
            return GatewayPageType.AuthNetCNPTransactionKey;
        }

        protected override GatewayPageType GetBackPageTypeCore()
        {
            return GatewayPageType.AuthNetCNPLogin;
        }

        protected override string GetDescriptionCore()
        {
            return ResourceHolder.GetString("PaymentSetupWizard.AuthNetCNPSilentPost.Description");
        }

        #endregion
    }
}
