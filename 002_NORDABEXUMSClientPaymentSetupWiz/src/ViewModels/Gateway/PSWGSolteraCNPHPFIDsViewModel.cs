/*
 * Wizard page that holds two integer form IDs and a confirmation flag, and passes the IDs into the
 * shared gateway state when moving forward. Each setter raises change notification and then
 * re-evaluates Next. Next becomes available once initialization is over and DidLocateHPFIDs is
 * true. OnReset returns the flag to false and both IDs to 0.
 */
using System;
using System.ComponentModel;
using System.Windows;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGSolteraCNPHPFIDsViewModel : PSWGPageViewModelBase
    {
        /// <summary>
        /// Confirmation flag. It is the only page value that Next checks.
        /// </summary>
        private bool _DidLocateHPFIDs;
        public bool DidLocateHPFIDs
        {
            get
            {
                return _DidLocateHPFIDs;
            }
            set
            {
                if( _DidLocateHPFIDs == value )
                    return;

                _DidLocateHPFIDs = value;

                OnPropertyChanged( ( ) => DidLocateHPFIDs );

                RaiseNextCanExecuteChanged( );
            }
        }

        /// <summary>
        /// Copied into the shared CNPFormID when the page is left forward.
        /// </summary>
        private int _FormID;
        public int FormID
        {
            get
            {
                return _FormID;
            }
            set
            {
                if( _FormID == value )
                    return;

                _FormID = value;

                OnPropertyChanged( ( ) => FormID );

                RaiseNextCanExecuteChanged( );
            }
        }

        /// <summary>
        /// Copied into the shared CPStoreFormID when the page is left forward.
        /// </summary>
        private int _StoreFormID;
        public int StoreFormID
        {
            get
            {
                return _StoreFormID;
            }
            set
            {
                if( _StoreFormID == value )
                    return;

                _StoreFormID = value;

                OnPropertyChanged( ( ) => StoreFormID );

                RaiseNextCanExecuteChanged( );
            }
        }

        public PSWGSolteraCNPHPFIDsViewModel( )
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
        /// Each assignment goes through its setter, so bound views are notified and Next is
        /// re-evaluated for every value that actually changes.
        /// </summary>
        internal override void OnReset( )
        {
            base.OnReset( );

            DidLocateHPFIDs = false;

            FormID = 0;

            StoreFormID = 0;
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
        /// The IDs are not validated. For example, with DidLocateHPFIDs true and both IDs at 0,
        /// Next is enabled and 0 is written to shared state.
        /// </summary>
        protected override bool GetCanDoNextCommandCore( )
        {
            return
                ( !IsInitializing ) &&
                    DidLocateHPFIDs;
        }

        /// <summary>
        /// Back and Restart are always enabled, even during initialization.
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
        /// The IDs are written only when moving to SolteraChooseCP. Going back or restarting leaves
        /// the shared values as they were.
        /// </summary>
        protected override void OnPageDeactivated( GatewayPageType nextPageType, CancelEventArgs e )
        {
            if( nextPageType == GetNextPageType( ) )
            {
                PaymentSetupWizardGatewayViewModel.CNPFormID = FormID;
                PaymentSetupWizardGatewayViewModel.CPStoreFormID = StoreFormID;
            }

            base.OnPageDeactivated( nextPageType, e );
        }

        protected override GatewayPageType GetNextPageTypeCore( )
        {
            return GatewayPageType.SolteraChooseCP;
        }

        protected override GatewayPageType GetBackPageTypeCore( )
        {
            return GatewayPageType.SolteraCNPHPF;
        }

        protected override String GetDescriptionCore( )
        {
            return ResourceHolder.GetString("PaymentSetupWizard.SolteraCNPHPFIDs.Description");
        }
    }
}
