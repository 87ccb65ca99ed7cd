/*
 * Runs the modal add/edit dialog for one meter size, identified by an ID rather than a ready view
 * model. Initialize fetches the record from the inventory service by that ID (0 for a new one),
 * binds the view and picks the title. PersistCore fills in the current company when the record has
 * none, saves it, and stores the server's returned ID in MeterSizeID. The static entry point shows
 * the dialog only if Initialize succeeded, and returns that ID when the dialog closes with true.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class MeterSizeController : UmsPersistController<MeterSizeViewModel>
    {
        #region Constructors
        /// <summary>
        /// Only stores the ID; no data is fetched until Initialize runs.
        /// </summary>
        public MeterSizeController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int meterSizeID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            this.MeterSizeID = meterSizeID;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Set privately by the constructor and replaced after each successful save. An insert that
        /// started at 0 therefore ends holding the new server ID.
        /// </summary>
        public int MeterSizeID { get; private set; }
        #endregion

        #region Overrides
        protected override bool PersistCore()
        {
            try
            {
                // A CompanyID of 0 is treated as unset and replaced with the signed-in company
                // before the record is sent.
                if (ViewModel.CompanyID == 0)
                {
                    ViewModel.CompanyID = AccessManager.CompanyID;
                }
                // make sure we return the persisted ID back from the server in case we are in an insert  so the ID is set
                MeterSizeID = RemoteObjects.Invoke<IInventory, int>(r => r.PersistMeterSize(ViewModel.Model, AccessManager.User));
                return true;
            }
            catch (FacadeException error)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(error));
            }
            catch (Exception error)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(error));
            }

            return false;
        }

        /// <summary>
        /// Refreshing loads the view again the way Initialize first loaded it.
        /// </summary>
        protected override bool RefreshCore()
        {
            // Initialize fetches the record again by MeterSizeID, so a refresh replaces the view
            // model with server data and drops unsaved edits. After a save that set a new ID, it
            // loads that saved record.
            return Initialize();
        }

        public override bool Initialize()
        {
            try
            {
                // The view model is rebuilt from the server on every call, and this happens before
                // the view is bound to the controller.
                ViewModel = new MeterSizeViewModel(RemoteObjects.Invoke<IInventory, NORDABEX.UMS.Shared.Models.MeterSize>(r => r.GetMeterSize(MeterSizeID)));
                View.DataContext = this;

                // set the title of the window
                string wndCaption = ResourceHolder.GetString("EditSize");
                // This uses the same '^'-separated caption scheme. With "Add^Edit", ID 3 gives
                // "Edit" and ID 0 gives "Add". A single caption covers both cases, and an empty
                // one leaves the title alone.
                if (string.IsNullOrEmpty(wndCaption) == false)
                {
                    string[] wndCaptions = wndCaption.Split('^');
                    if (wndCaptions.Length > 1)
                    {
                        //update
                        if (this.MeterSizeID > 0)
                        {
                            View.Presenter.Text = wndCaptions[1];
                        }
                        else //insert
                        {
                            View.Presenter.Text = wndCaptions[0];
                        }
                    }
                    else
                    {
                        View.Presenter.Text = wndCaptions[0];
                    }
                }//end if

                // Validation is enabled last, so it stays off when the fetch or binding fails.
                ValidationEnabled = true;
                return true;
            }
            catch (FacadeException error)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(error));
            }
            catch (Exception error)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(error));
            }

            return false;
        }

        #endregion

        #region Public Methods

        public static int? AddNewMeterSize(System.Windows.Forms.IWin32Window owner)
        {
            return ShowMeterSize(owner, 0);
        }

        public static int? EditMeterSize(System.Windows.Forms.IWin32Window owner, int meterSizeID)
        {
            return ShowMeterSize(owner, meterSizeID);
        }

        public static int? ShowMeterSize(System.Windows.Forms.IWin32Window owner, int meterSizeID)
        {
            var wnd = new MeterSizeWindow();
            var controller = new MeterSizeController(wnd.View, new UmsMessageService(wnd), new UmsErrorService(null), meterSizeID);
            wnd.OwnerForm = owner;
            // The && short-circuits, so a failed Initialize (already reported to the user) means
            // no dialog and a null result.
            if (controller.Initialize() && wnd.ShowDialog() == true)
            {
                return controller.MeterSizeID;
            }
            return null;
        }

        #endregion
    }
}
