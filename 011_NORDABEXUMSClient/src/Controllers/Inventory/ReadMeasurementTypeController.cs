/*
 * Runs the modal add/edit dialog for one read measurement type and supplies the list of service
 * types to choose from. Initialize makes two calls to the inventory service in order: first the
 * prerequisites, whose service types become AvailableServiceTypes, then the record itself by
 * ReadMeasurementTypeID. Binding the view to the controller exposes both the list and the view
 * model. PersistCore fills in the company if it is unset, saves the record, and keeps the returned
 * ID. The static entry point hands that ID back when the dialog closes with true.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    /// <summary>
    /// Controller for adding and editing Read Measurement Types.
    /// </summary>
    public class ReadMeasurementTypeController : UmsPersistController<ReadMeasurementTypeViewModel>
    {
        #region Constructors
        /// <summary>
        /// Only records the ID. AddNewReadMeasurementType passes 0 here for a new record.
        /// </summary>
        public ReadMeasurementTypeController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int readMeasurementTypeID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            this.ReadMeasurementTypeID = readMeasurementTypeID;
        }
        #endregion

        #region Public Properties
        public int ReadMeasurementTypeID { get; private set; }
        /// <summary>
        /// Rebuilt on every Initialize from the prerequisites call. The view can reach it because
        /// its DataContext is the controller.
        /// </summary>
        public ServiceTypeViewModelCollection AvailableServiceTypes { get; set; }
        #endregion

        #region Overrides
        protected override bool PersistCore()
        {
            try
            {
                // A CompanyID of 0 counts as unset and gets the signed-in company before the save.
                if (ViewModel.CompanyID == 0)
                {
                    ViewModel.CompanyID = AccessManager.CompanyID;
                }
                // make sure we return the persisted ID back from the server in case we are in an insert  so the ID is set
                ReadMeasurementTypeID = RemoteObjects.Invoke<IInventory, int>(r => r.PersistReadMeasurementType(ViewModel.Model, AccessManager.User));
                // This line is reached only when the save call returned. ReadMeasurementTypeID now
                // holds the server's ID, so a later Initialize treats the record as an update when
                // choosing the title.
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
            // A refresh re-runs both server calls, so the service type list and the record are
            // both replaced and unsaved edits are discarded.
            return Initialize();
        }

        public override bool Initialize()
        {
            try
            {
                // If this call fails, the catch below reports it and nothing else is loaded or
                // bound, so the view keeps its previous DataContext.
                var readMeasurementTypePrerequisites = RemoteObjects.Invoke<IInventory, ReadMeasurementTypePrerequisiteWrapper>(r => r.PrePopulateReadMeasurementType());

                AvailableServiceTypes = new ServiceTypeViewModelCollection(readMeasurementTypePrerequisites.ServiceTypes);

                // This record is loaded after the list. If this call throws, AvailableServiceTypes
                // has already been replaced but ViewModel has not.
                ViewModel = new ReadMeasurementTypeViewModel(RemoteObjects.Invoke<IInventory, ReadMeasurementType>(r => r.GetReadMeasurementType(ReadMeasurementTypeID)));
                View.DataContext = this;

                // set the title of the window
                string wndCaption = ResourceHolder.GetString("EditReadMeasurementType");
                // Captions are separated by '^' into insert and update titles. For "New^Edit", ID
                // 9 selects "Edit" and ID 0 selects "New". Without '^' the single text is used,
                // and an empty caption leaves the title unchanged.
                if (string.IsNullOrEmpty(wndCaption) == false)
                {
                    string[] wndCaptions = wndCaption.Split('^');
                    if (wndCaptions.Length > 1)
                    {
                        //update
                        if (this.ReadMeasurementTypeID > 0)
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

                // Validation is switched on last, so it stays off if any earlier step throws.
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

        public static int? AddNewReadMeasurementType(System.Windows.Forms.IWin32Window owner)
        {
            return ShowReadMeasurementType(owner, 0);
        }

        public static int? EditReadMeasurementType(System.Windows.Forms.IWin32Window owner, int readMeasurementTypeID)
        {
            return ShowReadMeasurementType(owner, readMeasurementTypeID);
        }

        public static int? ShowReadMeasurementType(System.Windows.Forms.IWin32Window owner, int readMeasurementTypeID)
        {
            var wnd = new ReadMeasurementTypeWindow();
            var controller = new ReadMeasurementTypeController(wnd.View, new UmsMessageService(wnd), new UmsErrorService(null), readMeasurementTypeID);
            wnd.OwnerForm = owner;
            // The result of Initialize is not checked, so the dialog opens even after a load error
            // was reported. The result is null unless ShowDialog returns true.
            controller.Initialize();
            if (wnd.ShowDialog() == true)
            {
                return controller.ReadMeasurementTypeID;
            }
            return null;
        }

        #endregion
    }
}
