/*
 * Wizard page that holds a URL and a confirmation flag, and passes the URL into the shared gateway
 * state as SolteraHostAddress when moving forward. Setters notify and re-evaluate Next. Next needs
 * initialization to be over, the flag to be set and a URL that is neither null nor empty. OnReset
 * clears both values.
 */
using System;
using System.ComponentModel;
using System.Windows;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGSolteraCNPHPFViewModel : PSWGPageViewModelBase
    {
        private bool _DidLocateURL;
        public bool DidLocateURL
        {
            get
            {
                return _DidLocateURL;
            }
            set
            {
                if (_DidLocateURL == value)
                    return;

                _DidLocateURL = value;

                OnPropertyChanged( ( ) => DidLocateURL );

                RaiseNextCanExecuteChanged( );
            }
        }

        private string _URL;
        public string URL
        {
            get
            {
                return _URL;
            }
            set
            {
                // This is string equality, so null and "" count as different values. Resetting a
                // null URL to "" still raises a notification.
                if( _URL == value )
                    return;

                _URL = value;

                OnPropertyChanged( ( ) => URL );

                RaiseNextCanExecuteChanged( );
            }
        }

        public PSWGSolteraCNPHPFViewModel( )
            : base( )
        {

        }


        protected override void OnIsInitializingChanged( )
        {
            base.OnIsInitializingChanged( );

            RaiseNextCanExecuteChanged( );
        }

        internal override void OnReset( )
        {
            base.OnReset( );

            DidLocateURL = false;

            // After a reset the URL is "" rather than null. Both values fail the IsNullOrEmpty
            // check in GetCanDoNextCommandCore.
            URL = "";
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
        /// Only null and empty text are refused. A URL made only of spaces, such as " ", passes
        /// this check.
        /// </summary>
        protected override bool GetCanDoNextCommandCore( )
        {
            return ( !IsInitializing ) &&
                DidLocateURL && ( !String.IsNullOrEmpty( URL ) );
        }

        /// <summary>
        /// Back and Restart never depend on page state.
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
        /// The host address is written only when moving forward to SolteraCNPHPFIDs. On Back or
        /// Restart the previous shared value is kept.
        /// </summary>
        protected override void OnPageDeactivated( GatewayPageType nextPageType, CancelEventArgs e )
        {
            if( nextPageType == GetNextPageType( ) )
            {
                PaymentSetupWizardGatewayViewModel.SolteraHostAddress = URL;
            }

            base.OnPageDeactivated( nextPageType, e );
        }

        protected override GatewayPageType GetNextPageTypeCore( )
        {
            return GatewayPageType.SolteraCNPHPFIDs;
        }

        protected override GatewayPageType GetBackPageTypeCore( )
        {
            return GatewayPageType.SolteraCNPTools;
        }

        protected override String GetDescriptionCore( )
        {
            return ResourceHolder.GetString( "PaymentSetupWizard.SolteraCNPHPF.Description" );
        }
    }
}
