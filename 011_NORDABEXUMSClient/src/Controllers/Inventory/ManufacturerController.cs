/*
 * Runs the modal add/edit dialog for a single manufacturer. A static entry point builds the
 * window, a controller bound to that window's view, and the message and error services, then calls
 * Initialize to bind the view and pick the title before showing the dialog. The manufacturer view
 * model comes from the caller, so nothing is loaded from the server here. PersistCore sends it to
 * the inventory service and writes the returned ID back into it, and that ID is what the entry
 * point returns when the dialog closes with true.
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
    public class ManufacturerController : UmsPersistController<ManufacturerViewModel>
    {
        #region Constructors
        /// <summary>
        /// Takes the view model as given: callers build a new one for an insert or pass an existing
        /// one for editing.
        /// </summary>
        public ManufacturerController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, ManufacturerViewModel manufacturer) : base(uView, uMsgSvc, uErrSvc)
        {
            ViewModel = manufacturer;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Reads straight from the view model, so after a successful PersistCore it holds the ID
        /// the server returned.
        /// </summary>
        public int ManufacturerID
        {
            get
            { return ViewModel.ManufacturerID; }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Returns true only when the remote call succeeds. Any failure is shown to the user
        /// through the message service and reported as false, so no exception leaves this method.
        /// </summary>
        protected override bool PersistCore()
        {
            try
            {
                // make sure we return the persisted ID back from the server in case we are in an insert  so the ID is set
                ViewModel.ManufacturerID = RemoteObjects.Invoke<IInventory, int>(r => r.PersistManufacturer(ViewModel.Model, AccessManager.User));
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
            // Initialize does not reload the manufacturer, so this only rebinds the view and
            // resets the title.
            return Initialize();
        }

        public override bool Initialize()
        {
            try
            {
                View.DataContext = this;

                // set the title of the window
                string wndCaption = ResourceHolder.GetString("EditManufacturer");
                // The resource holds captions separated by '^': the first for insert, the second
                // for update. For "New^Edit" and an ID of 7 the title becomes "Edit", and for an
                // ID of 0 it becomes "New". A caption with no '^' is used in both cases, and an
                // empty or missing one leaves the title as it was.
                if (string.IsNullOrEmpty(wndCaption) == false)
                {
                    string[] wndCaptions = wndCaption.Split('^');
                    if (wndCaptions.Length > 1)
                    {
                        //update
                        if (ViewModel.ManufacturerID > 0)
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

                // Validation is switched on last, so it stays off if binding or the title step
                // throws.
                ValidationEnabled = true;
                return true;
            }
            catch (Exception error)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(error));
            }

            return false;
        }

        #endregion

        #region Public Methods

        public static int? AddNewManufacturer(System.Windows.Forms.IWin32Window owner)
        {
            // The new manufacturer starts attached to the signed-in company through
            // AccessManager.CompanyID. Its ID is left at the model's default, and Initialize picks
            // the insert caption whenever that ID is not above zero.
            var manufacturer = new ManufacturerViewModel(new NORDABEX.UMS.Shared.Models.Manufacturer() { Company = new NORDABEX.UMS.Shared.Models.Company() { CompanyID = AccessManager.CompanyID } });
            return ManufacturerController.ShowManufacturer(owner, manufacturer);
        }

        public static int? EditManufacturer(System.Windows.Forms.IWin32Window owner, ManufacturerViewModel manufacturer)
        {
            return ManufacturerController.ShowManufacturer(owner, manufacturer);
        }

        public static int? ShowManufacturer(System.Windows.Forms.IWin32Window owner, ManufacturerViewModel manufacturer)
        {
            var wnd = new ManufacturerWindow();
            var controller = new ManufacturerController(wnd.View, new UmsMessageService(wnd), new UmsErrorService(null), manufacturer);
            wnd.OwnerForm = owner;
            // The result of Initialize is not checked, so the dialog opens either way. An ID is
            // returned only when ShowDialog returns true; otherwise the result is null.
            controller.Initialize();
            if (wnd.ShowDialog() == true)
            {
                return controller.ManufacturerID;
            }
            return null;
        }
        #endregion
    }
}
