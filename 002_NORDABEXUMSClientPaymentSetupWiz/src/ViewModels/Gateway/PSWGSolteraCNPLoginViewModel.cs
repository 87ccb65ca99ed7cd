/*
 * Wizard page that offers a command to open a website and gates Next on two confirmation flags,
 * IsLoggedIn and IsSettingsOpen. The command reads its address from the remote settings each time
 * it runs. Every setter notifies and re-evaluates Next, and OnReset clears both flags. Leaving the
 * page writes nothing to shared wizard state.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Settings;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGSolteraCNPLoginViewModel : PSWGPageViewModelBase
    {
        #region Commands

        /// <summary>
        /// Created once in the constructor and never replaced, so bindings to
        /// OpenSolteraWebsiteCommand keep the same instance.
        /// </summary>
        private readonly DelegateCommand _OpenSolteraWebsiteCommand;
        public ICommand OpenSolteraWebsiteCommand
        {
            get
            {
                return _OpenSolteraWebsiteCommand;
            }
        }

        #endregion Commands

        /// <summary>
        /// Must be true together with IsSettingsOpen before Next is allowed.
        /// </summary>
        private bool _IsLoggedIn;
        public bool IsLoggedIn
        {
            get
            {
                return _IsLoggedIn;
            }
            set
            {
                if( _IsLoggedIn == value )
                    return;

                _IsLoggedIn = value;

                OnPropertyChanged( ( ) => IsLoggedIn );

                RaiseNextCanExecuteChanged( );
            }
        }

        private bool _IsSettingsOpen;
        public bool IsSettingsOpen
        {
            get
            {
                return _IsSettingsOpen;
            }
            set
            {
                if( _IsSettingsOpen == value )
                    return;

                _IsSettingsOpen = value;

                OnPropertyChanged( ( ) => IsSettingsOpen );

                RaiseNextCanExecuteChanged( );
            }
        }


        public PSWGSolteraCNPLoginViewModel( )
            : base( )
        {
            // The CanExecute delegate always returns true, so the command is always enabled.
            _OpenSolteraWebsiteCommand = new DelegateCommand( DoOpenSolteraWebsiteCommand, CanDoOpenSolteraWebsiteCommand );
        }


        protected override void OnIsInitializingChanged( )
        {
            base.OnIsInitializingChanged( );

            RaiseNextCanExecuteChanged( );
        }

        /// <summary>
        /// Both flags go back to false, which disables Next until they are set again.
        /// </summary>
        internal override void OnReset( )
        {
            base.OnReset( );

            IsLoggedIn = false;

            IsSettingsOpen = false;
        }

        /// <summary>
        /// Re-checks CanDoOpenSolteraWebsiteCommand, so a direct call follows the same rule as the
        /// bound command.
        /// </summary>
        private void DoOpenSolteraWebsiteCommand( )
        {
            if( !CanDoOpenSolteraWebsiteCommand( ) )
                return;

            // Reads the remote settings on every run and passes the Soltera standard TestUri, as a
            // string, to Process.Start. An exception from either step is not caught here.
            System.Diagnostics.Process.Start( RemoteSettingsManager.GetRemoteSettings( ).Soltera.Standard.TestUri.ToString( ) );
        }

        private bool CanDoOpenSolteraWebsiteCommand( )
        {
            return true;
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
        /// Both flags are required after initialization. For example, IsLoggedIn true with
        /// IsSettingsOpen false keeps Next disabled.
        /// </summary>
        protected override bool GetCanDoNextCommandCore( )
        {
            return
                ( !IsInitializing ) &&
                    IsSettingsOpen && IsLoggedIn;
        }

        protected override bool GetCanDoBackCommandCore( )
        {
            return true;
        }

        protected override bool GetCanDoRestartCommandCore( )
        {
            return true;
        }

        /// <summary>
        /// Only defers to the base class. This page holds no value that the rest of the wizard
        /// needs.
        /// </summary>
        protected override void OnPageDeactivated( GatewayPageType nextPageType, CancelEventArgs e )
        {
            base.OnPageDeactivated( nextPageType, e );
        }

        protected override GatewayPageType GetNextPageTypeCore( )
        {
            return GatewayPageType.SolteraCNPAgentTools;
        }

        protected override GatewayPageType GetBackPageTypeCore( )
        {
            return GatewayPageType.SolteraChooseCNP;
        }

        protected override String GetDescriptionCore( )
        {
            return ResourceHolder.GetString( "PaymentSetupWizard.SolteraCNPLogin.Description" );
        }
    }
}
