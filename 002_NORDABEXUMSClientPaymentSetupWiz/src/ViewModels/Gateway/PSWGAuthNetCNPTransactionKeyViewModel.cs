/*
 * Collects the CNP login ID and transaction key. A page flag and both strings are bound from the
 * view, and each setter re-raises Next's can-execute. Next is enabled only after initialization,
 * when the flag is true and both strings are non-empty. On a forward move the values are copied
 * into the shared gateway view model as CNPLoginID and CNPTransactionKey; a backward move leaves
 * the shared values as they were. Forward leads to the CP choice page and Back to the silent-post
 * page.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGAuthNetCNPTransactionKeyViewModel : PSWGPageViewModelBase
    {
        private bool _IsTransactionKeyPage;
        private string _LoginID;
        private string _TransactionKey;

        public bool IsTransactionKeyPage
        {
            get { return _IsTransactionKeyPage; }
            set
            {
                if (_IsTransactionKeyPage == value)
                    return;

                _IsTransactionKeyPage = value;
                OnPropertyChanged(() => IsTransactionKeyPage);
                RaiseNextCanExecuteChanged();
            }
        }
        public string LoginID
        {
            get { return _LoginID; }
            set
            {
                // The string == operator compares by value, so assigning identical text raises no
                // notification.
                if (_LoginID == value)
                    return;

                _LoginID = value;
                OnPropertyChanged(() => LoginID);
                // Next checks this value for null or empty, so every edit must refresh the button.
                RaiseNextCanExecuteChanged();
            }
        }
        public string TransactionKey
        {
            get { return _TransactionKey; }
            set
            {
                if (_TransactionKey == value)
                    return;

                _TransactionKey = value;
                OnPropertyChanged(() => TransactionKey);
                RaiseNextCanExecuteChanged();
            }
        }
        public PSWGAuthNetCNPTransactionKeyViewModel()
        {
        }

        #region Base Overrides

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
            RaiseNextCanExecuteChanged();
        }

        internal override void OnReset()
        {
            base.OnReset();

            IsTransactionKeyPage = false;
            // Nulling both strings makes String.IsNullOrEmpty true for each, which disables Next
            // after a reset.
            LoginID = null;
            TransactionKey = null;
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
            // Example: LoginID "abc" with TransactionKey "" gives false. Only null and empty are
            // rejected, so whitespace-only text still passes.
            return !IsInitializing && IsTransactionKeyPage && !String.IsNullOrEmpty(LoginID) && !String.IsNullOrEmpty(TransactionKey);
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
            // Only a forward move publishes the credentials; Back leaves the shared values
            // untouched. PSWGAuthNetChooseCNPViewModel clears these same shared values when
            // Standard is chosen.
            if (nextPageType == GetNextPageType())
            {
                this.PaymentSetupWizardGatewayViewModel.CNPLoginID = LoginID;
                this.PaymentSetupWizardGatewayViewModel.CNPTransactionKey = TransactionKey;
            }

            base.OnPageDeactivated(nextPageType, e);
        }

        #endregion

        #region Missing Base Overrides

        protected override GatewayPageType GetNextPageTypeCore()
        {
            // Leads to the CP choice page. That page's Back reads the shared SelectedCNPMode and
            // returns here when it is Custom.
            return GatewayPageType.AuthNetChooseCP;
        }

        protected override GatewayPageType GetBackPageTypeCore()
        {
            return GatewayPageType.AuthNetCNPSilentPost;
        }

        protected override string GetDescriptionCore()
        {
            return ResourceHolder.GetString("PaymentSetupWizard.AuthNetCNPTransactionKey.Description");
        }

        #endregion
    }
}
