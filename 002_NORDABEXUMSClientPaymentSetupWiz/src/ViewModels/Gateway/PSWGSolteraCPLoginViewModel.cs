/*
 * Wizard page that gates Next on two confirmation flags, IsLoggedIn and IsSettingsOpen, and stores
 * nothing in shared wizard state. Each setter notifies and re-evaluates Next, and OnReset clears
 * both flags.
 */
using System;
using System.ComponentModel;
using System.Windows;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGSolteraCPLoginViewModel : PSWGPageViewModelBase
    {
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

        /// <summary>
        /// Second flag that Next requires.
        /// </summary>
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

        public PSWGSolteraCPLoginViewModel( )
            : base( )
        {

        }


        /// <summary>
        /// IsInitializing is part of the Next check, so Next is re-evaluated whenever it changes.
        /// </summary>
        protected override void OnIsInitializingChanged( )
        {
            base.OnIsInitializingChanged( );

            RaiseNextCanExecuteChanged( );
        }

        /// <summary>
        /// Both flags go back to false, which disables Next until they are confirmed again.
        /// </summary>
        internal override void OnReset( )
        {
            base.OnReset( );

            IsLoggedIn = false;

            IsSettingsOpen = false;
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
        /// Next needs initialization to be over and both flags to be true. For example, IsLoggedIn
        /// alone is not enough.
        /// </summary>
        protected override bool GetCanDoNextCommandCore( )
        {
            return ( !IsInitializing ) &&
                IsLoggedIn && IsSettingsOpen;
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
        /// Only defers to the base class, because nothing from this page goes to shared state.
        /// </summary>
        protected override void OnPageDeactivated( GatewayPageType nextPageType, CancelEventArgs e )
        {
            base.OnPageDeactivated( nextPageType, e );
        }

        protected override GatewayPageType GetNextPageTypeCore( )
        {
            return GatewayPageType.AuthNetCPSilentPost;
        }

        protected override GatewayPageType GetBackPageTypeCore( )
        {
            return GatewayPageType.AuthNetCPCopyUrl;
        }

        protected override String GetDescriptionCore( )
        {
            return ResourceHolder.GetString( "PaymentSetupWizard.SolteraCPLogin.Description" );
        }
    }
}
