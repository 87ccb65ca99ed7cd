/*
 * Runs the meter size setup window: it lists the company's meter sizes and lets the user add, edit
 * or delete them. The constructor is private, so an instance is only built by the nested helper's
 * CreateInstance, which the MDI shell calls through Show. Initialize loads the list through
 * Refresh and binds the view only when that load succeeds. Add and Edit open the meter size dialog
 * and reload the list when a record id comes back. Delete calls the remote inventory service and
 * reloads the list.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Inventory;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.FWK.UI.Controllers;
using System.Windows;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class SetupMeterSizeController : UmsCodeSetupControllerBase<SetupMeterSizeViewModel>
    {
        private SetupMeterSizeController( IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc ) : base( uView, uMsgSvc, uErrSvc )
        {
        }

        protected override UMSActivity Activity
        {
            get { return UMSActivity.Inventory_SetupMeterSizes; }
        }

        #region Add

        protected override bool CanAddCore()
        {
            return base.CanAddCore();
        }

        protected override void DoAddCore()
        {
            // The dialog returns the saved id. A null or 0 result skips the reload, so the list is
            // re-fetched only after a positive id such as 12.
            int? id = MeterSizeController.AddNewMeterSize( View.Presenter as IWin32Window );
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
            int? id = MeterSizeController.EditMeterSize( View.Presenter as IWin32Window, ViewModel.SelectedItem.MeterSizeID );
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
                // The selected item's model is sent to the inventory service. Errors from the call
                // or from the reload are shown to the user instead of being thrown.
                RemoteObjects.Invoke<IInventory>( inventory => inventory.DeleteMeterSize( ViewModel.SelectedItem.Model ) );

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
                // Replaces the whole view model with a new one built from the current company's
                // meter sizes, each wrapped in a MeterSizeViewModel.
                ViewModel = new SetupMeterSizeViewModel(

                    RemoteObjects.Invoke<IInventory, ModelCollection<MeterSize>>(

                            r => r.ListMeterSizes( AccessManager.CompanyID ) )

                        .Select( m => new MeterSizeViewModel( m ) ) );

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

            // Returns false after showing the error, which makes Initialize fail as well.
            return false;
        }

        public override bool Initialize()
        {
            try
            {
                if ( Refresh() )
                {
                    // The view is bound only after a successful load, so it never shows an
                    // unloaded model.
                    View.DataContext = this;
                    View.Presenter.Text = ResourceHolder.GetString( "SetupSize" );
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

        private class SetupMeterSizePresenterHelper : IFormInstanceController<SetupMeterSizePresenter>
        {
            private static SetupMeterSizePresenterHelper _instance;

            /// <summary>
            /// Created on first access and reused after that. Show passes this same helper to the
            /// MDI shell on every call.
            /// </summary>
            public static SetupMeterSizePresenterHelper Instance
            {
                get
                {
                    if ( _instance == null )
                    {
                        _instance = new SetupMeterSizePresenterHelper();
                    }

                    return _instance;
                }
            }

            public string CustomName
            {
                get { return ResourceHolder.GetString( "SetupSize" ); }
            }

            /// <summary>
            /// If Initialize fails, the presenter is disposed and null is returned, so no window is
            /// shown with an empty list.
            /// </summary>
            public SetupMeterSizePresenter CreateInstance()
            {
                var presenter = new SetupMeterSizePresenter();
                var controller = new SetupMeterSizeController( presenter.View, new UmsMessageService( presenter ), new UmsErrorService( presenter ) );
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
            // The MDI shell creates the window through the helper, checks it against the meter
            // size activity and shows it as the active window.
            AccessManager.CUSIMDI.ShowFormEx<SetupMeterSizePresenter>( SetupMeterSizePresenterHelper.Instance, UMSActivity.Inventory_SetupMeterSizes, ShowWindowStyle.WindowActive );
        }
    }
}
