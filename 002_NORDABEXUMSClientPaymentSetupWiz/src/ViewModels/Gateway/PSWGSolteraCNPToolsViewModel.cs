/*
 * Wizard page that gates Next on two confirmation flags, DidClickHPF and IsToolsOpen, and writes
 * nothing to shared wizard state. Each setter raises change notification and re-evaluates Next.
 * OnReset clears both flags. Next leads to SolteraCNPHPF and Back leads to SolteraCNPAPIAccessKey.
 */
using System;
using System.ComponentModel;
using System.Windows;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGSolteraCNPToolsViewModel : PSWGPageViewModelBase
    {
        /// <summary>
        /// One of the two flags that Next requires.
        /// </summary>
        private bool _DidClickHPF;
        public bool DidClickHPF
        {
            get
            {
                return _DidClickHPF;
            }
            set
            {
                if( _DidClickHPF == value )
                    return;

                _DidClickHPF = value;

                OnPropertyChanged( ( ) => DidClickHPF );

                RaiseNextCanExecuteChanged( );
            }
        }

        /// <summary>
        /// The other flag that Next requires.
        /// </summary>
        private bool _IsToolsOpen;
        public bool IsToolsOpen
        {
            get
            {
                return _IsToolsOpen;
            }
            set
            {
                if( _IsToolsOpen == value )
                    return;

                _IsToolsOpen = value;

                OnPropertyChanged( ( ) => IsToolsOpen );

                RaiseNextCanExecuteChanged( );
            }
        }


        public PSWGSolteraCNPToolsViewModel( )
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
        /// Clearing both flags through their setters disables Next until they are set again.
        /// </summary>
        internal override void OnReset( )
        {
            base.OnReset( );

            DidClickHPF = false;

            IsToolsOpen = false;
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
        /// Both flags must be true after initialization. Either one being false keeps Next
        /// disabled.
        /// </summary>
        protected override bool GetCanDoNextCommandCore( )
        {
            return ( !IsInitializing ) &&
                DidClickHPF &&
                    IsToolsOpen;
        }

        /// <summary>
        /// Back and Restart are available at any time.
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
        /// Only defers to the base class, because the flags are used just for gating on this page.
        /// </summary>
        protected override void OnPageDeactivated( GatewayPageType nextPageType, CancelEventArgs e )
        {
            base.OnPageDeactivated( nextPageType, e );
        }

        protected override GatewayPageType GetNextPageTypeCore( )
        {
            return GatewayPageType.SolteraCNPHPF;
        }

        protected override GatewayPageType GetBackPageTypeCore( )
        {
            return GatewayPageType.SolteraCNPAPIAccessKey;
        }

        protected override String GetDescriptionCore( )
        {
            return ResourceHolder.GetString("PaymentSetupWizard.SolteraCNPTools.Description");
        }
    }
}
