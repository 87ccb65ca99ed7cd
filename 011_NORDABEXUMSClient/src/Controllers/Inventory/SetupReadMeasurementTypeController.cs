/*
 * Runs the read measurement type setup window: it lists the company's read measurement types and
 * lets the user add, edit or delete them. The constructor is private, so an instance is only built
 * through the nested helper's CreateInstance, which the MDI shell calls from Show. Initialize
 * loads the list with Refresh and binds the view and sets the title only if that load succeeds.
 * Add and Edit open the read measurement type dialog and reload when it returns a record id.
 * Delete sends the selected model to the remote inventory service and then reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Inventory;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.FWK.UI.Controllers;
using System.Windows;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class SetupReadMeasurementTypeController : UmsCodeSetupControllerBase<SetupReadMeasurementTypeViewModel>
    {
        private SetupReadMeasurementTypeController( IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc ) : base( uView, uMsgSvc, uErrSvc )
        {
        }

        protected override UMSActivity Activity
        {
            get { return UMSActivity.Inventory_SetupReadingMeasurementTypes; }
        }

        #region Add

        protected override bool CanAddCore()
        {
            return base.CanAddCore();
        }

        protected override void DoAddCore()
        {
            // The dialog returns the saved record's id. Null or 0 skips the reload, while a
            // positive id such as 5 re-fetches the list.
            int? id = ReadMeasurementTypeController.AddNewReadMeasurementType( View.Presenter as IWin32Window );
            if ( id != null && id > 0 )
            {
                Refresh();
            }
        }

        #endregion

        #region Edit

        protected override bool CanEditCore()
        {
            // Edit and delete need a selected row, because both read SelectedItem.
            return base.CanEditCore() && ViewModel.SelectedItem != null;
        }

        protected override void DoEditCore()
        {
            // The selected row's ReadMeasurementTypeID tells the dialog which record to open.
            int? id = ReadMeasurementTypeController.EditReadMeasurementType( View.Presenter as IWin32Window, ViewModel.SelectedItem.ReadMeasurementTypeID );
            if ( id != null && id > 0 )
            {
                Refresh();
            }
        }

        #endregion

        #region Delete

        protected override bool CanDeleteCore()
        {
            return base.CanDeleteCore() && ViewModel.SelectedItem != null;
        }

        protected override void DoDeleteCore()
        {
            try
            {
                // Deletes the selected model through the inventory service, then reloads the list.
                // Failures from either step are shown as an error message.
                RemoteObjects.Invoke<IInventory>( inventory => inventory.DeleteReadMeasurementType( ViewModel.SelectedItem.Model ) );

                Refresh();
            }
            catch ( FacadeException ex )
            {
                MessageService.ShowError( ErrorService.GetErrorMessage( ex ) );
            }
            catch ( Exception ex )
            {
                MessageService.ShowError( ErrorService.GetErrorMessage( ex ) );
            }
        }

        #endregion

        public override bool Refresh()
        {
            try
            {
                // The list is rebuilt into a new view model each time, replacing the current one.
                ViewModel = new SetupReadMeasurementTypeViewModel(

                    RemoteObjects.Invoke<IInventory, IEnumerable<ReadMeasurementTypeViewModel>>(

                        inventory => inventory.ListReadMeasurementTypes( AccessManager.CompanyID )

                            .Select( p => new ReadMeasurementTypeViewModel( p ) ) )
                );

                return true;
            }
            catch ( FacadeException ex )
            {
                MessageService.ShowError( ErrorService.GetErrorMessage( ex ) );
            }
            catch ( Exception ex )
            {
                MessageService.ShowError( ErrorService.GetErrorMessage( ex ) );
            }

            // False after a reported error, which Initialize treats as a failed load.
            return false;
        }

        public override bool Initialize()
        {
            try
            {
                if ( Refresh() )
                {
                    // Binding and the window title happen only after a successful load.
                    View.DataContext = this;
                    View.Presenter.Text = ResourceHolder.GetString( "SetupReadMeasurementTypes" );
                    return true;
                }
            }
            catch ( FacadeException ex )
            {
                MessageService.ShowError( ErrorService.GetErrorMessage( ex ) );
            }
            catch ( Exception ex )
            {
                MessageService.ShowError( ErrorService.GetErrorMessage( ex ) );
            }

            return false;
        }

        private class SetupReadMeasurementTypePresenterHelper : IFormInstanceController<SetupReadMeasurementTypePresenter>
        {
            private static SetupReadMeasurementTypePresenterHelper _instance;
            /// <summary>
            /// Created on first access and reused after that, so every Show call hands the MDI
            /// shell the same helper.
            /// </summary>
            public static SetupReadMeasurementTypePresenterHelper Instance
            {
                get
                {
                    if ( _instance == null )
                    {
                        _instance = new SetupReadMeasurementTypePresenterHelper();
                    }
                    return _instance;
                }
            }

            public string CustomName
            {
                get { return ResourceHolder.GetString( "SetupReadMeasurementTypes" ); }
            }

            /// <summary>
            /// Builds the presenter and a controller on the presenter's view, with services that
            /// report to that presenter. If Initialize fails, the presenter is disposed and null is
            /// returned.
            /// </summary>
            public SetupReadMeasurementTypePresenter CreateInstance()
            {
                var presenter = new SetupReadMeasurementTypePresenter();
                var controller = new SetupReadMeasurementTypeController( presenter.View, new UmsMessageService( presenter ), new UmsErrorService( presenter ) );
                if ( controller.Initialize() )
                {
                    return presenter;
                }

                presenter.Dispose();
                return null;
            }
        }

        public static void Show()
        {
            // The MDI shell opens the window through the helper under the read measurement type
            // activity and shows it as the active window.
            AccessManager.CUSIMDI.ShowFormEx<SetupReadMeasurementTypePresenter>( SetupReadMeasurementTypePresenterHelper.Instance, UMSActivity.Inventory_SetupReadingMeasurementTypes, ShowWindowStyle.WindowActive );
        }
    }
}
