/*
 * Hosts an EditRelayClientCredentialsViewModel as one wizard page and drives the wizard's
 * navigation buttons from that child's state. On activation the page requires relay company
 * credentials already held by the shared PaymentSetupWizardGatewayViewModel. It fetches the
 * matching client credentials through a remote IAdministration call, or builds a new record, wraps
 * them in an edit view model and starts the child's async initialization. Next does not navigate
 * by itself: it executes the child's OK command. Only when the child raises RequestClose with a
 * true result are the credentials copied into shared wizard state and a move to the next page
 * requested.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    /// <summary>
    /// Sits between ChooseRelayCompanies (Back) and TestRelayServer (Next), and owns at most one
    /// child edit view model at a time.
    /// </summary>
    public class PSWGEditRelayClientViewModel : PSWGPageViewModelBase
    {
        #region Data Members

        /// <summary>
        /// Backing field for the child; set only through the property below so that its event hooks
        /// and disposal stay in step.
        /// </summary>
        private EditRelayClientCredentialsViewModel _EditRelayClientCredentialsViewModel;
        public EditRelayClientCredentialsViewModel EditRelayClientCredentialsViewModel
        {
            get
            {
                return _EditRelayClientCredentialsViewModel;
            }
            // Assigning the same instance does nothing. Otherwise the old child is unhooked and
            // disposed before the new one is hooked, so a replaced or cleared child never calls
            // back into this page. Navigation CanExecute is raised again because every Can* check
            // reads this property.
            private set
            {
                if( _EditRelayClientCredentialsViewModel == value )
                    return;

                if( _EditRelayClientCredentialsViewModel != null )
                    DetachEditViewModel( _EditRelayClientCredentialsViewModel );

                _EditRelayClientCredentialsViewModel = value;

                if( _EditRelayClientCredentialsViewModel != null )
                    AttachEditViewModel( _EditRelayClientCredentialsViewModel );

                OnPropertyChanged( ( ) => EditRelayClientCredentialsViewModel );

                RaiseAllNavigationCanExecuteChanged( );
            }
        }

        #endregion Data Members


        public PSWGEditRelayClientViewModel( )
            : base( )
        {

        }

        #region Data Members Event Handlers

        /// <summary>
        /// IsSaving matters to Next, Back and Restart, so all three are re-evaluated. IsRefreshing
        /// only gates Next, so it falls through to re-raise Next alone. Any other property name is
        /// ignored.
        /// </summary>
        private void EditViewModel_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            switch( e.PropertyName )
            {
                case "IsSaving":
                {
                    RaiseAllNavigationCanExecuteChanged( );
                    return;
                }
                case "IsRefreshing":
                {
                    break;
                }
                default:
                {
                    return;
                }
            }

            RaiseNextCanExecuteChanged( );
        }

        /// <summary>
        /// Events from any sender that is not an EditRelayClientCredentialsViewModel are ignored.
        /// </summary>
        private void EditViewModel_RequestClose( object sender, RequestCloseEventArgs e )
        {
            EditRelayClientCredentialsViewModel editViewModel = sender as EditRelayClientCredentialsViewModel;

            if( editViewModel == null )
                return;

            // A null or false DialogResult leaves the shared state untouched and the wizard stays
            // on this page.
            if( e.DialogResult.HasValue )
            {
                if( e.DialogResult.Value )
                {
                    // The model is stored in shared state before the request to move on, so the
                    // next page already sees the saved credentials.
                    PaymentSetupWizardGatewayViewModel.RelayClientCredentials = editViewModel.ActiveClientCredentials.Model;

                    RaiseRequestNext( );
                }
            }
        }

        #endregion Data Members Event Handlers


        /// <summary>
        /// IsInitializing takes part in all three Can* checks, so a change to it re-evaluates every
        /// button.
        /// </summary>
        protected override void OnIsInitializingChanged( )
        {
            base.OnIsInitializingChanged( );

            RaiseAllNavigationCanExecuteChanged( );
        }

        protected override void OnPageActivated( GatewayPageType previousPageType )
        {
            base.OnPageActivated( previousPageType );

            RelayCompanyCredentials companyCredentials = PaymentSetupWizardGatewayViewModel.RelayCompanyCredentials;

            // Precondition: an earlier page must have set the company credentials. Without them,
            // activating this page throws.
            if( companyCredentials == null )
                throw new InvalidOperationException( "Cannot edit relay client credentials without first setting relay company credentials." );

            RelayClientCredentials clientCredentials = null;

            try
            {
                // Lists every relay client credential record and keeps the first one whose company
                // credentials ID matches. Records with no company credentials are skipped, and the
                // result is null when nothing matches.
                clientCredentials = RemoteObjects.Invoke<IAdministration, RelayClientCredentials>( x => x.ListAllRelayClientCredentials( ).Where( o => o.RelayCompanyCredentials != null && o.RelayCompanyCredentials.RelayCompanyCredentialsID == companyCredentials.RelayCompanyCredentialsID ).FirstOrDefault( ) );
            }
            catch( FacadeException ex )
            {
                // A FacadeException is shown as it is, and any other exception is shown as
                // Unhandled. In both cases the child is cleared, so Next stays disabled while Back
                // and Restart remain enabled.
                this.ShowMessageBox( ex );

                EditRelayClientCredentialsViewModel = null;
                return;
            }
            catch( Exception ex )
            {
                this.ShowMessageBox( ex, ErrorType.Unhandled );

                EditRelayClientCredentialsViewModel = null;
                return;
            }

            // When no record exists, a new one is linked to the current company credentials, so
            // saving it creates the client record for that company.
            if( ( clientCredentials ) == null )
            {
                clientCredentials = new RelayClientCredentials( )
                {
                    RelayCompanyCredentials = companyCredentials
                };
            }

            // Data-annotation validation is switched off on this wrapper.
            RelayClientCredentialsViewModel clientCredentialsViewModel = new RelayClientCredentialsViewModel( clientCredentials ) { IsDataAnnotationValidationEnabled = false };

            var editViewModel = new EditRelayClientCredentialsViewModel( );

            editViewModel.ActiveClientCredentials = clientCredentialsViewModel;

            var selectedRelayCompanies = PaymentSetupWizardGatewayViewModel.SelectedRelayCompanies;

            // CompanyAssociations is assigned only when the wizard holds a selection, and receives
            // a copied array of it.
            if( selectedRelayCompanies != null )
                editViewModel.CompanyAssociations = selectedRelayCompanies.ToArray( );

            // Initialization is started and not awaited. GetCanDoNextCommandCore reads
            // IsRefreshing directly, so Next is refused while the child reports that it is
            // refreshing.
            editViewModel.InitializeAsync( );

            EditRelayClientCredentialsViewModel = editViewModel;
        }

        protected override GatewayPageType GetNextPageTypeCore( )
        {
            return GatewayPageType.TestRelayServer;
        }

        protected override GatewayPageType GetBackPageTypeCore( )
        {
            return GatewayPageType.ChooseRelayCompanies;
        }

        /// <summary>
        /// With no child, for example after a failed fetch, Next does nothing. Otherwise the
        /// child's OK command runs, and navigation happens later through
        /// EditViewModel_RequestClose.
        /// </summary>
        protected override void DoNextCommandCore( )
        {
            EditRelayClientCredentialsViewModel editViewModel = EditRelayClientCredentialsViewModel;

            if( editViewModel == null )
                return;

            editViewModel.OKCommand.Execute( );
        }


        /// <summary>
        /// Next requires that initialization has finished, that a child exists, and that the child
        /// is neither refreshing nor saving.
        /// </summary>
        protected override bool GetCanDoNextCommandCore( )
        {
            if( IsInitializing )
                return false;

            EditRelayClientCredentialsViewModel editViewModel = EditRelayClientCredentialsViewModel;

            return editViewModel != null && ( !editViewModel.IsRefreshing && ( !editViewModel.IsSaving ) );
        }

        /// <summary>
        /// Back is also allowed when there is no child, so the user can leave after a load error.
        /// It is blocked only while a save is running.
        /// </summary>
        protected override bool GetCanDoBackCommandCore( )
        {
            if( IsInitializing )
                return false;

            EditRelayClientCredentialsViewModel editViewModel = EditRelayClientCredentialsViewModel;

            return editViewModel == null || ( !editViewModel.IsSaving );
        }

        protected override bool GetCanDoRestartCommandCore( )
        {
            if( IsInitializing )
                return false;

            EditRelayClientCredentialsViewModel editViewModel = EditRelayClientCredentialsViewModel;

            return editViewModel == null || ( !editViewModel.IsSaving );
        }

        /// <summary>
        /// IsRelayConfigured is set only when leaving forward to the next page, not on Back or
        /// Restart.
        /// </summary>
        protected override void OnPageDeactivated( GatewayPageType nextPageType, CancelEventArgs e )
        {
            if( nextPageType == GetNextPageType( ) )
            {
                PaymentSetupWizardGatewayViewModel.IsRelayConfigured = true;
            }

            base.OnPageDeactivated( nextPageType, e );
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
        /// Throws on null. The property setter only calls this with a non-null child.
        /// </summary>
        private void AttachEditViewModel( EditRelayClientCredentialsViewModel editViewModel )
        {
            if( editViewModel == null )
                throw new ArgumentNullException( "editViewModel" );

            editViewModel.PropertyChanged += EditViewModel_PropertyChanged;
            editViewModel.RequestClose += EditViewModel_RequestClose;
        }

        private void DetachEditViewModel( EditRelayClientCredentialsViewModel editViewModel )
        {
            if( editViewModel == null )
                throw new ArgumentNullException( "editViewModel" );

            editViewModel.PropertyChanged -= EditViewModel_PropertyChanged;
            editViewModel.RequestClose -= EditViewModel_RequestClose;

            // Detaching also disposes the child, so this page owns every child it was given.
            editViewModel.Dispose( );
        }

        protected override String GetDescriptionCore( )
        {
            return ResourceHolder.GetString( "PaymentSetupWizard.EditRelayClient.Description" );
        }


        /// <summary>
        /// Clearing through the setter unhooks and disposes the current child before the base class
        /// is disposed.
        /// </summary>
        protected override void OnDispose( )
        {
            EditRelayClientCredentialsViewModel = null;

            base.OnDispose( );
        }
    }
}
