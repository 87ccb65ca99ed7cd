/*
 * Drives the CP copy-URL step. It offers the same AuthNet website command as the CNP login page
 * and reuses that page's static address. It also tracks four flags set from the view. Next is
 * enabled only when initialization has finished and all four flags are true, and every flag setter
 * and the initializing hook re-raise Next's can-execute. Forward leads to the CP login page and
 * Back to the CP choice page. No values are passed to the shared gateway view model.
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
    public class PSWGAuthNetCPCopyUrlViewModel : PSWGPageViewModelBase
    {
        /// <summary>
        /// Exposed through OpenAuthNetWebsiteCommand and created in the constructor with an
        /// always-true can-execute.
        /// </summary>
        private readonly DelegateCommand _OpenAuthNetWebsiteCommand;

        /// <summary>
        /// These are four independent flags, and Next needs all of them. This class only clears
        /// them itself, in OnReset.
        /// </summary>
        private bool _IsCNPLoggedIn;
        private bool _IsSettingsPage;
        private bool _IsCopied;
        private bool _IsCNPLoggedOut;

        public bool IsCNPLoggedIn
        {
            get { return _IsCNPLoggedIn; }
            set
            {
                if (_IsCNPLoggedIn == value)
                    return;

                _IsCNPLoggedIn = value;
                OnPropertyChanged(() => IsCNPLoggedIn);
                // Next reads all four flags, so any change to one of them must refresh it.
                RaiseNextCanExecuteChanged();
            }
        }
        public bool IsSettingsPage
        {
            get { return _IsSettingsPage; }
            set
            {
                if (_IsSettingsPage == value)
                    return;

                _IsSettingsPage = value;
                OnPropertyChanged(() => IsSettingsPage);
                RaiseNextCanExecuteChanged();
            }
        }
        public bool IsCopied
        {
            get { return _IsCopied; }
            set
            {
                if (_IsCopied == value)
                    return;

                _IsCopied = value;
                OnPropertyChanged(() => IsCopied);
                RaiseNextCanExecuteChanged();
            }
        }
        public bool IsCNPLoggedOut
        {
            get { return _IsCNPLoggedOut; }
            set
            {
                if (_IsCNPLoggedOut == value)
                    return;

                _IsCNPLoggedOut = value;
                OnPropertyChanged(() => IsCNPLoggedOut);
                // Same refresh as the other flags, because IsCNPLoggedOut is also part of Next's
                // condition.
                RaiseNextCanExecuteChanged();
            }
        }

        public ICommand OpenAuthNetWebsiteCommand
        { get { return _OpenAuthNetWebsiteCommand; } }

        public PSWGAuthNetCPCopyUrlViewModel()
        {
            _OpenAuthNetWebsiteCommand = new DelegateCommand(DoOpenAuthNetWebsiteCommand, CanDoOpenAuthNetWebsiteCommand);
        }

        #region Base Overrides

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
            // Next is blocked while initializing, so it must be re-queried when that state
            // changes.
            RaiseNextCanExecuteChanged();
        }

        internal override void OnReset()
        {
            base.OnReset();

            // All four flags are cleared, so after a restart Next stays disabled until each one is
            // set again.
            IsCNPLoggedIn = false;
            IsCNPLoggedOut = false;
            IsCopied = false;
            IsSettingsPage = false;
        }

        #endregion

        #region Action methods

        private void DoOpenAuthNetWebsiteCommand()
        {
            if (!CanDoOpenAuthNetWebsiteCommand())
                return;

            // Reading the other class's static property runs its static constructor if it has not
            // already run, and that constructor fetches remote settings.
            System.Diagnostics.Process.Start(PSWGAuthNetCNPLoginViewModel.AUTHNET_LOGIN_URL);
        }

        private bool CanDoOpenAuthNetWebsiteCommand()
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
            // Example: three flags true and IsCopied false gives false. Every one of the four has
            // to be true.
            return !IsInitializing && IsCNPLoggedIn && IsCNPLoggedOut && IsCopied && IsSettingsPage;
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
            // The Custom CP path continues to the CP login page.
            return GatewayPageType.AuthNetCPLogin;
        }

        protected override GatewayPageType GetBackPageTypeCore()
        {
            // Back returns to the CP choice page, which sends the user here only when Custom is
            // chosen.
            return GatewayPageType.AuthNetChooseCP;
        }

        protected override string GetDescriptionCore()
        {
            return ResourceHolder.GetString("PaymentSetupWizard.AuthNetCPCopyUrl.Description");
        }

        #endregion
    }
}
