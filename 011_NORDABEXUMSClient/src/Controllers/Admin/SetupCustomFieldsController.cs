/*
 * Runs the admin screen where custom field definitions ("masters") are set up for each custom
 * field table. Initialize loads the tables from the remote IAdministration service, drops the one
 * with ID 6, and selects the first one. The five commands then add, edit, delete and reorder
 * masters on the selected table's view model, and each command is enabled only for an admin with a
 * suitable selection. PersistCore sends that one selected table to the server and swaps in the
 * server's returned copy. Show opens the form through the nested helper, which builds the
 * presenter and controller and throws the presenter away if Initialize fails.
 */
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.ELDATO;
using NORDABEX.UMS.Client.Forms.Admin;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Controllers.Admin
{
    public class SetupCustomFieldsController : UmsPersistController<SetupCustomFieldsViewModel>
    {
        #region Private fields

        /// <summary>
        /// Backing fields for the command properties below; each stays null until its property is
        /// first read.
        /// </summary>
        private ICommand _addCustomFieldMasterCommand;
        private ICommand _editCustomFieldMasterCommand;
        private ICommand _deleteCustomFieldMasterCommand;
        private ICommand _moveUpCustomFieldMasterCommand;
        private ICommand _moveDownCustomFieldMasterCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so the nested presenter helper is the only place that creates a controller, and
        /// Show is the way in.
        /// </summary>
        private SetupCustomFieldsController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
        }

        #endregion

        #region Command Properties

        public ICommand AddCustomFieldMasterCommand
        {
            get
            {
                // On first read this builds the command from its Do/Can pair and assigns it
                // through the private setter, so a property change is raised once. Later reads
                // return the same instance.
                if (_addCustomFieldMasterCommand == null)
                    AddCustomFieldMasterCommand = new DelegateCommand(DoAddCustomFieldMaster, CanAddCustomFieldMaster);
                return _addCustomFieldMasterCommand;
            }
            private set
            {
                _addCustomFieldMasterCommand = value;
                OnPropertyChanged(() => AddCustomFieldMasterCommand);
            }
        }

        public ICommand EditCustomFieldMasterCommand
        {
            get
            {
                if (_editCustomFieldMasterCommand == null)
                    EditCustomFieldMasterCommand = new DelegateCommand(DoEditCustomFieldMaster, CanEditCustomFieldMaster);
                return _editCustomFieldMasterCommand;
            }
            private set
            {
                _editCustomFieldMasterCommand = value;
                OnPropertyChanged(() => EditCustomFieldMasterCommand);
            }
        }

        public ICommand DeleteCustomFieldMasterCommand
        {
            get
            {
                if (_deleteCustomFieldMasterCommand == null)
                    DeleteCustomFieldMasterCommand = new DelegateCommand(DoDeleteCustomFieldMaster, CanDeleteCustomFieldMaster);
                return _deleteCustomFieldMasterCommand;
            }
            private set
            {
                _deleteCustomFieldMasterCommand = value;
                OnPropertyChanged(() => DeleteCustomFieldMasterCommand);
            }
        }

        public ICommand MoveUpCustomFieldMasterCommand
        {
            get
            {
                if (_moveUpCustomFieldMasterCommand == null)
                    MoveUpCustomFieldMasterCommand = new DelegateCommand(DoMoveUpCustomFieldMaster, CanMoveUpCustomFieldMaster);
                return _moveUpCustomFieldMasterCommand;
            }
            private set
            {
                _moveUpCustomFieldMasterCommand = value;
                OnPropertyChanged(() => MoveUpCustomFieldMasterCommand);
            }
        }

        public ICommand MoveDownCustomFieldMasterCommand
        {
            get
            {
                if (_moveDownCustomFieldMasterCommand == null)
                    MoveDownCustomFieldMasterCommand = new DelegateCommand(DoMoveDownCustomFieldMaster, CanMoveDownCustomFieldMaster);
                return _moveDownCustomFieldMasterCommand;
            }
            private set
            {
                _moveDownCustomFieldMasterCommand = value;
                OnPropertyChanged(() => MoveDownCustomFieldMasterCommand);
            }
        }

        #endregion

        #region Override methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override bool Initialize()
        {
            try
            {
                // Each CustomFieldTable from ListCustomFieldTables is wrapped in a
                // CustomFieldTableViewModel, and the entry whose CustomFieldTableID is 6 is
                // filtered out before the list reaches the screen's view model.
                ViewModel = new SetupCustomFieldsViewModel(RemoteObjects.Invoke<IAdministration, IEnumerable<CustomFieldTableViewModel>>(
                    r => r.ListCustomFieldTables().Select(t => new CustomFieldTableViewModel(t)).Where(c => c.CustomFieldTableID != 6)));

                // Update notifications are deferred while the first table is selected. If the list
                // is empty, FirstOrDefault gives null and every Can method below returns false.
                using (ViewModel.DeferUpdate())
                {
                    ViewModel.SelectedCustomFieldTable = ViewModel.CustomFieldTables.FirstOrDefault();
                }
                // The controller, not the view model, is the data context, so bindings reach both
                // the command properties and ViewModel through it.
                View.DataContext = this;
                View.Presenter.Text = ResourceHolder.GetString("SetupCustomField");
                return true;
            }
            catch (FacadeException fe)
            {
                // FacadeException is caught before the general Exception. Both paths show the
                // message and fall through to return false, which makes the helper dispose the
                // presenter.
                MessageService.ShowError(ErrorService.GetErrorMessage(fe));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }

            return false;
        }

        /// <summary>
        /// Shows the setup custom fields form.
        /// </summary>
        public static void Show()
        {
            // The shared helper instance is passed in so its CreateInstance can build the
            // presenter and controller pair.
            AccessManager.CUSIMDI.ShowFormEx<SetupCustomFieldsPresenter>(SetupCustomFieldsPresenterHelper.Instance, ShowWindowStyle.Maximized);
        }

        /// <summary>
        /// Persists the core.
        /// </summary>
        /// <returns></returns>
        protected override bool PersistCore()
        {
            try
            {
                // Only the selected table's model is sent, together with the current user. Add,
                // edit, delete and move changes are held in the view model until this call.
                var ctf = RemoteObjects.Invoke<IAdministration, CustomFieldTable>(r => r.
                    PersistCustomFieldTableFields(ViewModel.SelectedCustomFieldTable.Model, AccessManager.User));

                // A null reply leaves the current view model in place, and the method still
                // reports success.
                if (ctf != null)
                {
                    ViewModel.ReplaceSelectedCustomFieldTable(new CustomFieldTableViewModel(ctf));
                }
                return true;
            }
            catch (FacadeException fe)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(fe));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            return false;
        }

        /// <summary>
        /// Refreshes the core.
        /// </summary>
        /// <returns></returns>
        protected override bool RefreshCore()
        {
            // Nothing is reloaded here; the method always reports success.
            return true;
        }

        #endregion

        #region Private methods

        #region AddCustomFieldMaster logic

        private bool CanAddCustomFieldMaster()
        {
            // Adding needs admin rights and a selected table. Unlike the other commands, it does
            // not need a selected master.
            return AccessManager.IsAdmin && ViewModel.SelectedCustomFieldTable != null;
        }

        private void DoAddCustomFieldMaster()
        {
            // The table's type is handed to the master dialog so the new master is created for
            // this kind of table.
            var tableTypeEnum = ViewModel.SelectedCustomFieldTable.CustomFieldTableType;

            // If the presenter is not an IWin32Window, the "as" cast passes null as the owner. A
            // null result adds nothing to the table.
            var cfm = CustomFieldMasterController.AddNewCustomFieldMaster(View.Presenter as IWin32Window, tableTypeEnum);
            if (cfm != null)
            {
                // The new master goes only into the local table view model and reaches the server
                // on the next persist.
                ViewModel.SelectedCustomFieldTable.AddCustomFieldMaster(cfm);
            }
        }
        #endregion

        #region EditCustomFieldMaster logic

        private bool CanEditCustomFieldMaster()
        {
            // Editing requires both a selected table and a selected master in that table.
            return AccessManager.IsAdmin && ViewModel.SelectedCustomFieldTable != null &&
                ViewModel.SelectedCustomFieldTable.SelectedCustomFieldMaster != null;
        }

        private void DoEditCustomFieldMaster()
        {
            // The dialog gets the selected master view model; a non-null result is applied back to
            // the table with EditCustomFieldMaster.
            var cfmVm = CustomFieldMasterController.EditCustomFieldMaster(View.Presenter as IWin32Window,
                ViewModel.SelectedCustomFieldTable.SelectedCustomFieldMaster);
            if (cfmVm != null)
            {
                ViewModel.SelectedCustomFieldTable.EditCustomFieldMaster(cfmVm);
            }
        }
        #endregion

        # region DeleteCustomFieldMaster logic

        private bool CanDeleteCustomFieldMaster()
        {
            // Same conditions as editing.
            return AccessManager.IsAdmin && ViewModel.SelectedCustomFieldTable != null &&
                ViewModel.SelectedCustomFieldTable.SelectedCustomFieldMaster != null;
        }

        private void DoDeleteCustomFieldMaster()
        {
            // Deletion happens at once with no confirmation step in this controller, and it stays
            // local until persist.
            ViewModel.SelectedCustomFieldTable.DeleteSelectedCustomFieldMaster();
        }
        #endregion

        #region MoveUpCustomFieldMaster logic

        private bool CanMoveUpCustomFieldMaster()
        {
            // Move up is disabled for the first master. For masters [A, B, C], selecting A
            // disables move up, while selecting B or C enables it. With a single master, both move
            // commands are off.
            return AccessManager.IsAdmin && ViewModel.SelectedCustomFieldTable != null &&
                ViewModel.SelectedCustomFieldTable.SelectedCustomFieldMaster != null &&
                ViewModel.SelectedCustomFieldTable.SelectedCustomFieldMaster != ViewModel.SelectedCustomFieldTable.CustomFieldMasters.FirstOrDefault();
        }

        private void DoMoveUpCustomFieldMaster()
        {
            ViewModel.SelectedCustomFieldTable.MoveUpSelectedCustomFieldMaster();
        }
        #endregion

        #region MoveDownCustomFieldMaster logic

        private bool CanMoveDownCustomFieldMaster()
        {
            // Mirror of move up, checked against the last master. Selecting C in [A, B, C]
            // disables move down.
            return AccessManager.IsAdmin && ViewModel.SelectedCustomFieldTable != null &&
                ViewModel.SelectedCustomFieldTable.SelectedCustomFieldMaster != null &&
                ViewModel.SelectedCustomFieldTable.SelectedCustomFieldMaster != ViewModel.SelectedCustomFieldTable.CustomFieldMasters.LastOrDefault();
        }

        private void DoMoveDownCustomFieldMaster()
        {
            ViewModel.SelectedCustomFieldTable.MoveDownSelectedCustomFieldMaster();
        }

        #endregion

        #endregion

        #region SetupCustomFieldsPresenterHelper

        /// <summary>
        /// Supplies the form framework with a way to create the presenter and a display name; one
        /// shared instance is created lazily on first access.
        /// </summary>
        private class SetupCustomFieldsPresenterHelper : IFormInstanceController<SetupCustomFieldsPresenter>
        {
            private static SetupCustomFieldsPresenterHelper _instance;
            public static SetupCustomFieldsPresenterHelper Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new SetupCustomFieldsPresenterHelper();
                    }
                    return _instance;
                }
            }
            public string CustomName
            {
                get
                {
                    // Uses the same resource string that Initialize puts in the window title.
                    return ResourceHolder.GetString("SetupCustomField");
                }
            }

            public SetupCustomFieldsPresenter CreateInstance()
            {
                var presenter = new SetupCustomFieldsPresenter();
                // The message and error services are bound to this presenter, so errors shown
                // during Initialize belong to the new form.
                var controller = new SetupCustomFieldsController(presenter.View, new UmsMessageService(presenter), new UmsErrorService(presenter));
                // When Initialize fails, the error has already been shown. The presenter is
                // disposed and null is returned, so no half-loaded form is opened.
                if (!controller.Initialize())
                {
                    presenter.Dispose();
                    return null;
                }
                return presenter;
            }
        }

        #endregion
    }
}
