/*
 * Wizard page that holds an account ID and two confirmation flags, and passes the ID into the
 * shared gateway state as CNPLoginID when moving forward. Setters notify and re-evaluate Next.
 * Next requires initialization to be over, both flags to be set and an account ID that is neither
 * null nor empty. OnReset clears all three values.
 */
using System;
using System.ComponentModel;
using System.Windows;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGSolteraCNPManageAccountsViewModel : PSWGPageViewModelBase
    {
        /// <summary>
        /// First of the two flags that Next checks.
        /// </summary>
        private bool _DidLocateAccountNo;
        public bool DidLocateAccountNo
        {
            get
            {
                return _DidLocateAccountNo;
            }
            set
            {
                if( _DidLocateAccountNo == value )
                    return;

                _DidLocateAccountNo = value;

                OnPropertyChanged( ( ) => DidLocateAccountNo );

                RaiseNextCanExecuteChanged( );
            }
        }

        /// <summary>
        /// Second of the two flags that Next checks.
        /// </summary>
        private bool _DidClickAccountNo;
        public bool DidClickAccountNo
        {
            get
            {
                return _DidClickAccountNo;
            }
            set
            {
                if( _DidClickAccountNo == value )
                    return;

                _DidClickAccountNo = value;

                OnPropertyChanged( ( ) => DidClickAccountNo );

                RaiseNextCanExecuteChanged( );
            }
        }

        /// <summary>
        /// Passed to the shared CNPLoginID when moving forward.
        /// </summary>
        private string _AccountID;
        public string AccountID
        {
            get
            {
                return _AccountID;
            }
            set
            {
                // This is string equality, so null and "" count as different values and both raise
                // a notification when assigned in turn.
                if( _AccountID == value )
                    return;

                _AccountID = value;

                OnPropertyChanged( ( ) => AccountID );

                RaiseNextCanExecuteChanged( );
            }
        }

        public PSWGSolteraCNPManageAccountsViewModel( )
            : base( )
        {

        }


        protected override void OnIsInitializingChanged( )
        {
            base.OnIsInitializingChanged( );

            RaiseNextCanExecuteChanged( );
        }

        /// <summary>
        /// The account ID is reset to "" rather than null. Next treats both the same.
        /// </summary>
        internal override void OnReset( )
        {
            base.OnReset( );

            DidLocateAccountNo = false;

            DidClickAccountNo = false;

            AccountID = "";
        }

        protected override Visibility GetNextButtonVisibilityCore( )
        {
            return Visibility.Visible;
        }

        protected override Visibility GetBackButtonVisibilityCore( )
        {
            return Visibility.Visible;
        }

        protected override Visibility GetRestartButtonVisibilityCore( )
        {
            return Visibility.Visible;
        }

        /// <summary>
        /// All four conditions must hold. For example, both flags true with AccountID "" keeps Next
        /// disabled, while an ID of spaces only is accepted.
        /// </summary>
        protected override bool GetCanDoNextCommandCore( )
        {
            return ( !IsInitializing ) &&
                DidLocateAccountNo && DidClickAccountNo && ( !String.IsNullOrEmpty( AccountID ) );
        }

        /// <summary>
        /// Back and Restart are always enabled.
        /// </summary>
        protected override bool GetCanDoBackCommandCore( )
        {
            return true;
        }

        protected override bool GetCanDoRestartCommandCore( )
        {
            return true;
        }

        /// <summary>
        /// The ID is written only when moving forward to SolteraCNPAPIAccessKey. Going back to
        /// SolteraCNPClickManageAccounts leaves the shared value unchanged.
        /// </summary>
        protected override void OnPageDeactivated( GatewayPageType nextPageType, CancelEventArgs e )
        {
            if( nextPageType == GetNextPageType( ) )
            {
                PaymentSetupWizardGatewayViewModel.CNPLoginID = AccountID;
            }

            base.OnPageDeactivated( nextPageType, e );
        }

        protected override GatewayPageType GetNextPageTypeCore( )
        {
            return GatewayPageType.SolteraCNPAPIAccessKey;
        }

        protected override GatewayPageType GetBackPageTypeCore( )
        {
            return GatewayPageType.SolteraCNPClickManageAccounts;
        }

        protected override String GetDescriptionCore( )
        {
            return ResourceHolder.GetString("PaymentSetupWizard.SolteraCNPManageAccounts.Description");
        }
    }
}
