/*
 * Drives the CNP login step of the gateway wizard. It offers a command that opens the AuthNet
 * login address and tracks two flags that the view sets, IsLoggedIn and IsSettingsOpen. Next is
 * enabled only when initialization has finished and both flags are true. Each flag setter and the
 * initializing hook re-raise Next's can-execute, so the button follows those values. Forward
 * always leads to the CNP silent-post page and Back to the CNP choice page. The login address is
 * read once from remote settings and is also used by the CP copy-URL page.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Settings;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGAuthNetCNPLoginViewModel : PSWGPageViewModelBase
    {
        /// <summary>
        /// Set once by the static constructor. It is internal so PSWGAuthNetCPCopyUrlViewModel can
        /// open the same address without reading remote settings again.
        /// </summary>
        internal static string AUTHNET_LOGIN_URL { get; private set; }
        private readonly DelegateCommand _OpenAuthNetWebsiteCommand;
        private bool _IsLoggedIn;
        private bool _IsSettingsOpen;

        public ICommand OpenAuthNetWebsiteCommand
        { get { return _OpenAuthNetWebsiteCommand; } }

        public bool IsLoggedIn
        {
            get { return _IsLoggedIn; }
            set
            {
                // Skipping equal values avoids a redundant change notification and a needless
                // re-evaluation of Next.
                if (_IsLoggedIn == value)
                    return;

                _IsLoggedIn = value;
                OnPropertyChanged(() => IsLoggedIn);
                // Next's condition reads this flag, so its enabled state has to be refreshed after
                // every real change.
                RaiseNextCanExecuteChanged();
            }
        }
        public bool IsSettingsOpen
        {
            get { return _IsSettingsOpen; }
            set
            {
                if (_IsSettingsOpen == value)
                    return;

                _IsSettingsOpen = value;
                OnPropertyChanged(() => IsSettingsOpen);
                RaiseNextCanExecuteChanged();
            }
        }

        static PSWGAuthNetCNPLoginViewModel()
        {
            // Runs once, before the first use of the type, and that includes the read from
            // PSWGAuthNetCPCopyUrlViewModel. If fetching remote settings throws, the runtime wraps
            // the error in TypeInitializationException, and every later use of the type fails the
            // same way.
            AUTHNET_LOGIN_URL = RemoteSettingsManager.GetRemoteSettings().AuthorizeNet.HumanLogin.LiveUri.ToString();
        }
        
        public PSWGAuthNetCNPLoginViewModel()
        {
            _OpenAuthNetWebsiteCommand = new DelegateCommand(DoOpenAuthNetWebsiteCommand, CanDoOpenAuthNetWebsiteCommand);
        }

        #region Base Overrides

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
            // Next is gated on !IsInitializing, so it must be re-queried when initialization
            // starts or ends.
            RaiseNextCanExecuteChanged();
        }

        internal override void OnReset()
        {
            base.OnReset();

            // Clearing both flags disables Next until the user confirms each step again after a
            // restart.
            IsLoggedIn = false;
            IsSettingsOpen = false;
        }

        #endregion

        #region Action methods

        private void DoOpenAuthNetWebsiteCommand()
        {
            if (!CanDoOpenAuthNetWebsiteCommand())
                return;

            // Hands the address to the shell, which opens it with the system's default handler for
            // that kind of address.
            System.Diagnostics.Process.Start(AUTHNET_LOGIN_URL);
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
            // Example: IsLoggedIn true and IsSettingsOpen false gives false, so Next stays
            // disabled until both are ticked.
            return !IsInitializing && IsSettingsOpen && IsLoggedIn;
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
            // Always moves on to the silent-post page; this page writes nothing to the shared
            // gateway view model.
            return GatewayPageType.AuthNetCNPSilentPost;
        }

        protected override GatewayPageType GetBackPageTypeCore()
        {
            return GatewayPageType.AuthNetChooseCNP;
        }

        protected override string GetDescriptionCore()
        {
            return ResourceHolder.GetString("PaymentSetupWizard.AuthNetCNPLogin.Description");
        }

        #endregion
    }
}
