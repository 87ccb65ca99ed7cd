using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.Views.Admin;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Controllers.Admin
{
    /// <summary>
    /// "Setup Custom Field Master" windows/view controller and controlling code operations.
    /// </summary>
    public class CustomFieldMasterController : UmsPersistController<CustomFieldMasterViewModel>
    {
        #region Private Fields

        /// <summary>
        /// These command fields stay null until their property is first read, and the getter then
        /// creates the command.
        /// </summary>
        private ICommand _addCustomFieldDetailsCommand;
        private ICommand _editCustomFieldDetailsCommand;
        private ICommand _deleteCustomFieldDetailsCommand;
        private ICommand _moveUpCustomFieldDetailsCommand;
        private ICommand _moveDownCustomFieldDetailsCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFieldMasterController"/> class.
        /// </summary>
        /// <param name="uView">Appears under the UI specified bycontroller.</param>
        /// <param name="uMsgSvc">The message service to use for showing application messages.</param>
        /// <param name="uErrSvc">The error service to use for showing exception or error messages.</param>
        /// <param name="viewModel">The view model to use and affect during the user's interaction with the UI.</param>
        public CustomFieldMasterController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, CustomFieldMasterViewModel viewModel)
            : base(uView, uMsgSvc, uErrSvc)
        {
            this.ViewModel = viewModel;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the AddCustomFieldDetailsCommand.
        /// </summary>
        public ICommand AddCustomFieldDetailsCommand
        {
            get
            {
                if (this._addCustomFieldDetailsCommand == null)
                {
                    // This assigns through the private setter rather than the field, so
                    // PropertyChanged is raised and bindings pick up the new command.
                    this.AddCustomFieldDetailsCommand = new DelegateCommand(DoAddCustomFieldDetails, CanAddCustomFieldDetails);
                }
                return this._addCustomFieldDetailsCommand;
            }
            private set
            {
                this._addCustomFieldDetailsCommand = value;
                this.OnPropertyChanged(() => AddCustomFieldDetailsCommand);
            }
        }

        /// <summary>
        /// Gets the EditCustomFieldDetailsCommand.
        /// </summary>
        public ICommand EditCustomFieldDetailsCommand
        {
            get
            {
                if (this._editCustomFieldDetailsCommand == null)
                {
                    this.EditCustomFieldDetailsCommand = new DelegateCommand(DoEditCustomFieldDetails, CanEditCustomFieldDetails);
                }
                return this._editCustomFieldDetailsCommand;
            }
            private set
            {
                this._editCustomFieldDetailsCommand = value;
                this.OnPropertyChanged(() => EditCustomFieldDetailsCommand);
            }
        }

        /// <summary>
        /// Gets the DeleteCustomFieldDetailsCommand.
        /// </summary>
        public ICommand DeleteCustomFieldDetailsCommand
        {
            get
            {
                if (this._deleteCustomFieldDetailsCommand == null)
                {
                    this.DeleteCustomFieldDetailsCommand = new DelegateCommand(DoDeleteCustomFieldDetails, CanDeleteCustomFieldDetails);
                }
                return this._deleteCustomFieldDetailsCommand;
            }
            private set
            {
                this._deleteCustomFieldDetailsCommand = value;
                this.OnPropertyChanged(() => DeleteCustomFieldDetailsCommand);
            }
        }

        /// <summary>
        /// Gets the MoveUpCustomFieldDetailsCommand.
        /// </summary>
        public ICommand MoveUpCustomFieldDetailsCommand
        {
            get
            {
                if (this._moveUpCustomFieldDetailsCommand == null)
                {
                    this.MoveUpCustomFieldDetailsCommand = new DelegateCommand(DoMoveUpCustomFieldDetails, CanMoveUpCustomFieldDetails);
                }
                return this._moveUpCustomFieldDetailsCommand;
            }
            private set
            {
                this._moveUpCustomFieldDetailsCommand = value;
                this.OnPropertyChanged(() => MoveUpCustomFieldDetailsCommand);
            }
        }

        /// <summary>
        /// Gets the MoveDownCustomFieldDetailsCommand.
        /// </summary>
        public ICommand MoveDownCustomFieldDetailsCommand
        {
            get
            {
                if (this._moveDownCustomFieldDetailsCommand == null)
                {
                    this.MoveDownCustomFieldDetailsCommand = new DelegateCommand(DoMoveDownCustomFieldDetails, CanMoveDownCustomFieldDetails);
                }
                return this._moveDownCustomFieldDetailsCommand;
            }
            private set
            {
                this._moveDownCustomFieldDetailsCommand = value;
                this.OnPropertyChanged(() => MoveDownCustomFieldDetailsCommand);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the Custom Field Master window/view wrt with the given view-model.
        /// </summary>
        /// <returns>true, if successful initialization; otherwise, false.</returns>
        public override bool Initialize()
        {
            try
            {
                // hook view/controller-binding wrt. to this controller
                this.View.DataContext = this;

                // The title resource holds two variants split by '^': the add-mode title first,
                // then the edit-mode title. With no '^', the one string is used in both modes.
                var windowTitle = ResourceHolder.GetString("EditCustomFieldMaster");

                if (!string.IsNullOrEmpty(windowTitle))
                {
                    var sa = windowTitle.Split('^');
                    if (sa.Length > 1)
                    {
                        // A CustomFieldMasterID above zero means an existing master is being
                        // edited. Zero or less means a new one is being added.
                        if (this.ViewModel.CustomFieldMasterID > 0)
                            this.View.Presenter.Text = sa[1]; // For edit mode.
                        else
                            this.View.Presenter.Text = sa[0]; // For add mode.
                    }
                    else
                        this.View.Presenter.Text = sa[0];
                }

                // Validation is switched on only after the DataContext and title are set. If
                // anything before this throws, validation stays off and false is returned.
                this.ValidationEnabled = true;
                return true;
            }
            catch (FacadeException fx)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(fx));
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            return false;

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Persists the next Custom Field Master to data store.
        /// </summary>
        /// <returns>true, if successfully persisted; otherwise, false.</returns>
        protected override bool PersistCore()
        {
            // Nothing is stored here. ShowCustomFieldMaster hands the edited view model back to
            // the caller when the dialog closes with true.
            return true;
        }

        /// <summary>
        /// Gets the Custom Field Master to recent business-layer data state.
        /// </summary>
        /// <returns>true, if successfully refreshed; otherwise, false.</returns>
        protected override bool RefreshCore()
        {
            // Refresh is not supported on this dialog, and any call throws.
            throw new NotSupportedException();
        }

        #region AddCustomFieldDetails

        /// <summary>
        /// Indicates whether this control is in a state permit/suit to add Custom Field Details.
        /// </summary>
        /// <returns></returns>
        private bool CanAddCustomFieldDetails()
        {
            // Adding needs admin rights only, with no selection required.
            return AccessManager.IsAdmin;
        }

        /// <summary>
        /// Creates new Custom Field Details and adds it to ViewModel.
        /// </summary>
        private void DoAddCustomFieldDetails()
        {
            try
            {
                // The detail dialog works on this master's model. A null result means the user
                // cancelled, and nothing is added.
                var viewModel = CustomFieldDetailController.AddNewCustomFieldDetail(View.Presenter as Window, this.ViewModel.Model);

                if (viewModel != null)
                {
                    this.ViewModel.AddCustomFieldDetail(viewModel);
                }
            }
            catch (FacadeException fx)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(fx));
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }

        }

        #endregion

        #region EditCustomFieldDetails

        /// <summary>
        /// Indicates whether this control is in a state permit/suit to edit Custom Field Details.
        /// </summary>
        /// <returns></returns>
        private bool CanEditCustomFieldDetails()
        {
            // Custom Field details can't be Edited but only deleted and then added again if changed.
            return false;
        }

        /// <summary>
        /// Opens a CustomFieldDetailView to display Custom Field Detail information for edit.
        /// </summary>
        private void DoEditCustomFieldDetails()
        {
            try
            {
                // A null result leaves the existing detail unchanged.
                var viewModel = CustomFieldDetailController.EditCustomFieldDetail(View.Presenter as Window, this.ViewModel.SelectedCustomFieldDetailsViewModel);

                if (viewModel != null)
                {
                    this.ViewModel.EditCustomFieldDetail(viewModel);
                }
            }
            catch (FacadeException fx)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(fx));
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
        }

        #endregion

        #region DeleteCustomFieldDetails

        /// <summary>
        /// Indicates whether this control is in a state permit/suit to delete Custom Field Details.
        /// </summary>
        /// <returns></returns>
        private bool CanDeleteCustomFieldDetails()
        {
            // Deleting needs admin rights and a selected detail.
            return AccessManager.IsAdmin && this.ViewModel.SelectedCustomFieldDetailsViewModel != null;
        }

        /// <summary>
        /// Deletes the selected Custom Field Detail from the ViewModel.
        /// </summary>
        private void DoDeleteCustomFieldDetails()
        {
            try
            {
                this.ViewModel.DeleteSelectedCustomFieldDetail();
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
        }

        #endregion

        #region MoveUpCustomFieldDetail

        /// <summary>
        /// Indicates whether this control is in a state permit/suit to MoveUp CustomFieldDetail.
        /// </summary>
        /// <returns></returns>
        private bool CanMoveUpCustomFieldDetails()
        {
            // This is disabled for the first entry, which cannot move higher. On an empty list the
            // selection check already fails, so FirstOrDefault returning null does no harm.
            return AccessManager.IsAdmin && this.ViewModel.SelectedCustomFieldDetailsViewModel != null && this.ViewModel.CustomFieldDetailsViewModelCollection.FirstOrDefault() != this.ViewModel.SelectedCustomFieldDetailsViewModel;
        }

        /// <summary>
        /// Moves the selected detail one place earlier in the ordered list.
        /// </summary>
        private void DoMoveUpCustomFieldDetails()
        {
            try
            {
                this.ViewModel.MoveUpSelectedCustomFieldDetailViewModel();
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
        }

        #endregion

        #region MoveDownCustomFieldDetail

        /// <summary>
        /// Indicates whether this control is in a state permit/suit to MoveDown CustomFieldDetail.
        /// </summary>
        /// <returns></returns>
        private bool CanMoveDownCustomFieldDetails()
        {
            // This is disabled for the last entry, which cannot move lower. The same empty-list
            // reasoning as for move-up applies.
            return AccessManager.IsAdmin && this.ViewModel.SelectedCustomFieldDetailsViewModel != null && this.ViewModel.CustomFieldDetailsViewModelCollection.LastOrDefault() != this.ViewModel.SelectedCustomFieldDetailsViewModel;
        }

        /// <summary>
        /// Moves the selected detail one place later in the ordered list.
        /// </summary>
        private void DoMoveDownCustomFieldDetails()
        {
            try
            {
                this.ViewModel.MoveDownSelectedCustomFieldDetailViewModel();
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
        }

        #endregion

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Creates new Custom Field Master and adds it to ViewModel.
        /// </summary>
        public static CustomFieldMasterViewModel AddNewCustomFieldMaster(Window owner, CustomFieldTableType customFieldTableType)
        {
            CustomFieldMasterViewModel viewModel = CreateNewCustomFieldMasterViewModel(customFieldTableType);
            return ShowCustomFieldMaster(owner, ownerForm: null, viewModel: viewModel);
        }

        /// <summary>
        /// Creates new Custom Field Master and adds it to ViewModel.
        /// </summary>
        public static CustomFieldMasterViewModel AddNewCustomFieldMaster(IWin32Window owner, CustomFieldTableType customFieldTableType)
        {
            CustomFieldMasterViewModel viewModel = CreateNewCustomFieldMasterViewModel(customFieldTableType);
            return ShowCustomFieldMaster(owner: null, ownerForm: owner, viewModel: viewModel);
        }

        private static CustomFieldMasterViewModel CreateNewCustomFieldMasterViewModel(CustomFieldTableType customFieldTableType)
        {
            // A new master is tied to its table through the numeric value of the table type enum.
            CustomFieldMasterViewModel viewModel = new CustomFieldMasterViewModel(new CustomFieldMaster() { CustomFieldTable = new CustomFieldTable { CustomFieldTableID = (int)customFieldTableType } });
            return viewModel;
        }

        /// <summary>
        /// Opens a CustomFieldMasterView to display Custom Field Master information for edit.
        /// </summary>
        public static CustomFieldMasterViewModel EditCustomFieldMaster(Window owner, CustomFieldMasterViewModel viewModel)
        {
            // Creating a copy of the Model avoid data contamination.
            viewModel = new CustomFieldMasterViewModel(ObjectSerializer.CopyEx(viewModel.Model));

            // The dialog works on a serialized copy. On cancel, the caller's view model is
            // untouched; on OK, the caller gets a new instance.
            return ShowCustomFieldMaster(owner, ownerForm: null, viewModel: viewModel);
        }

        /// <summary>
        /// Opens a CustomFieldMasterView to display Custom Field Master information for edit.
        /// </summary>
        public static CustomFieldMasterViewModel EditCustomFieldMaster(IWin32Window owner, CustomFieldMasterViewModel viewModel)
        {
            // Creating a copy of the Model avoid data contamination.
            viewModel = new CustomFieldMasterViewModel(ObjectSerializer.CopyEx(viewModel.Model));

            // The WinForms-owner overload follows the same copy rule as the WPF one.
            return ShowCustomFieldMaster(owner: null, ownerForm: owner, viewModel: viewModel);
        }

        /// <summary>
        /// Displays the CustomFieldMasterWindow View.
        /// </summary>
        /// <param name="owner">The owner for the CustomFieldMasterWindow View as WPF Window.</param>
        /// <param name="ownerForm">The owner for the CustomFieldMasterWindow View as WinForm.</param>
        /// <param name="viewModel">The CustomFieldMasterViewModel instance to be passed to the CustomFieldMasterWindow View.</param>
        /// <returns>The CustomFieldMasterViewModel instance.</returns>
        public static CustomFieldMasterViewModel ShowCustomFieldMaster(Window owner, IWin32Window ownerForm, CustomFieldMasterViewModel viewModel)
        {
            CustomFieldMasterWindow viewHost = new CustomFieldMasterWindow();
            // The message service is bound to the dialog window, while the error service is given
            // no host.
            CustomFieldMasterController controller = new CustomFieldMasterController(viewHost.View, new UmsMessageService(viewHost), new UmsErrorService(null), viewModel);

            // When both owners are passed, the WPF owner wins and ownerForm is ignored.
            if (owner != null)
            {
                viewHost.Owner = owner;
            }
            else
                viewHost.OwnerForm = ownerForm;

            // Initialize reports its own errors to the user. The dialog opens whatever it returns.
            controller.Initialize();

            // ShowDialog returns a nullable bool. Only true yields the view model; false or null
            // give null.
            return (viewHost.ShowDialog() == true) ? controller.ViewModel : null;
        }
        #endregion
    }
}
