/*
 * Drives the Documents tab of the application setup form. A filtered binding list holds the loaded
 * documents, and selecting a menu item reapplies the filter and starts a refresh that reloads that
 * item's documents from the remote administration service. The filter passes only documents whose
 * MenuItemID matches the selected item, and only while the user may view documents. The add, edit
 * and delete commands are gated by permission, by selection and by whether a refresh is running,
 * and a confirmed change triggers another refresh. Permission changes re-raise the four capability
 * properties, and disposal unsubscribes from the access manager and clears the list.
 */
using NORDABEX.UMS.Client.Common.Forms.Admin;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.ApplicationSetup
{
    /// <summary>
    /// View model object for the "Documents" tab of the "Application Setup" form.
    /// </summary>
    public class ApplicationSetupDocumentsViewModel : ApplicationSetupPageViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// AllItems keeps the documents of every menu item refreshed so far, because RefreshCore
        /// removes only the refreshed item's old entries. Documents_AdditionalFilter hides those of
        /// other items, so DisplayItems shows only the selected item's documents.
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<SetupDocumentViewModel> _DocumentsFilterConditions;

        private ApplicationSetupMenuItemViewModel _SelectedMenuItem;

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets a reference to the filter conditions view model object that manages the applicable documents.
        /// </summary>
        public BindingListFilterConditionsViewModel<SetupDocumentViewModel> DocumentsFilterConditions => _DocumentsFilterConditions;

        /// <summary>
        /// Gets or sets the selected menu item.
        /// </summary>
        public ApplicationSetupMenuItemViewModel SelectedMenuItem
        {
            get
            {
                return _SelectedMenuItem;
            }
            internal set
            {
                // Setting the same item again returns early, so no second reload is started.
                if (_SelectedMenuItem == value)
                {
                    return;
                }

                _SelectedMenuItem = value;
                OnPropertyChanged(() => SelectedMenuItem);

                // Filtering first shows any cached documents of the new item, or an empty list,
                // before the reload below completes.
                DocumentsFilterConditions.ApplyFilter();

                RefreshMenuItemDocuments();
            }
        }

        /// <summary>
        /// Determines whether the current user can 'view' documents.
        /// </summary>
        public bool CanViewDocuments => AccessHelper.CanView(UMSActivity.ApplicationSetupDocuments);

        /// <summary>
        /// Determines whether the current user can 'add' documents.
        /// </summary>
        public bool CanAddDocuments => AccessHelper.CanAdd(UMSActivity.ApplicationSetupDocuments);

        /// <summary>
        /// Determines whether the current user can 'modify' documents.
        /// </summary>
        public bool CanEditDocuments => AccessHelper.CanModify(UMSActivity.ApplicationSetupDocuments);

        /// <summary>
        /// Determines whether the current user can 'delete' documents.
        /// </summary>
        public bool CanDeleteDocuments => AccessHelper.CanDelete(UMSActivity.ApplicationSetupDocuments);

        #endregion
        #region Commands

        private readonly DelegateCommand _AddDocumentCommand;

        /// <summary>
        /// Gets the 'add document' command.
        /// </summary>
        public ICommand AddDocumentCommand => _AddDocumentCommand;

        private readonly DelegateCommand _EditDocumentCommand;

        /// <summary>
        /// Gets the 'edit document' command.
        /// </summary>
        public ICommand EditDocumentCommand => _EditDocumentCommand;

        private readonly DelegateCommand _DeleteDocumentCommand;

        /// <summary>
        /// Gets the 'delete document' command.
        /// </summary>
        public ICommand DeleteDocumentCommand => _DeleteDocumentCommand;

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ApplicationSetupDocumentsViewModel class with the specified parameters.
        /// </summary>
        public ApplicationSetupDocumentsViewModel(ApplicationSetupViewModel applicationSetupViewModel)
            : base(applicationSetupViewModel)
        {
            // Each command pairs an action with its guard. The Do methods re-check the guard
            // because Execute can be called without consulting CanExecute.
            _AddDocumentCommand = new DelegateCommand(DoAddDocumentCommand, CanDoAddDocumentCommand);
            _EditDocumentCommand = new DelegateCommand(DoEditDocumentCommand, CanDoEditDocumentCommand);
            _DeleteDocumentCommand = new DelegateCommand(DoDeleteDocumentCommand, CanDoDeleteDocumentCommand);

            _DocumentsFilterConditions = new BindingListFilterConditionsViewModel<SetupDocumentViewModel>();
            // The filter reads SelectedMenuItem and CanViewDocuments at evaluation time, so it
            // must be reapplied whenever either changes.
            _DocumentsFilterConditions.AdditionalFilter = Documents_AdditionalFilter;

            // This subscription is removed in OnDispose. Without that, the access manager would
            // keep this view model alive and keep notifying it.
            AccessManager.PermissionsChanged += AccessManager_PermissionsChanged;
        }

        #endregion
        #region Access Manager

        /// <summary>
        /// The Can* properties are recomputed from AccessHelper on every read and nothing is
        /// cached, so raising change notifications is enough to make bindings and filters re-query
        /// them.
        /// </summary>
        private void AccessManager_PermissionsChanged(object sender, SDK.Common.ChangingEventArgs<System.Data.DataTable> e)
        {
            OnPropertyChanged(() => CanViewDocuments);
            OnPropertyChanged(() => CanAddDocuments);
            OnPropertyChanged(() => CanEditDocuments);
            OnPropertyChanged(() => CanDeleteDocuments);
        }

        #endregion
        #region Documents

        /// <summary>
        /// An item passes only if it is a SetupDocumentViewModel, viewing is allowed, a menu item
        /// is selected, and the IDs match. For example, with selected MenuItemID 5, a document with
        /// MenuItemID 5 is shown and one with 7 is hidden; with no selection the list is empty.
        /// </summary>
        private bool Documents_AdditionalFilter(object item)
        {
            var documentViewModel = item as SetupDocumentViewModel;
            if (documentViewModel == null)
            {
                return false;
            }

            if (!CanViewDocuments)
            {
                return false;
            }

            var menuItem = SelectedMenuItem;
            if (menuItem == null)
            {
                return false;
            }

            // Ensure that we find only matching menu items for the selected menu item.
            if (documentViewModel.MenuItemID != menuItem.MenuItemID)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any DocumentUtils result other than NoPermission is not reported. Exceptions are shown
        /// in a message box instead of propagating, and the finally block restores the cursor even
        /// when opening fails.
        /// </summary>
        internal void OpenDocument(SetupDocumentViewModel documentViewModel)
        {
            if (documentViewModel == null)
            {
                throw new ArgumentNullException(nameof(documentViewModel));
            }

            UseWaitCursor = true;
            try
            {
                var openDocumentResult = DocumentUtils.OpenDocument(documentViewModel.Model);
                // A NoPermission result is reported with the no-permission message.
                if (openDocumentResult == OpenDocumentResult.NoPermission)
                {
                    this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoPermission));
                }
            }
            catch (FacadeException fex)
            {
                this.ShowMessageBox(fex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
            finally
            {
                UseWaitCursor = false;
            }
        }
        #endregion
        #region Refresh

        private void RefreshMenuItemDocuments()
        {
            RefreshAsync();
        }

        /// <summary>
        /// Reference the selected menu item as the State to be passed to the RefreshCore() method.
        /// </summary>
        protected override bool GetRefreshStateCore(object inParam, out System.Collections.Generic.IEnumerable<object> stateItems)
        {
            // The selected item is captured as refresh state here, so RefreshCore reads it from
            // state[0] rather than from SelectedMenuItem. A selection change during a running
            // refresh therefore does not change what that refresh loads. With no selection it
            // returns false and null state.
            var menuItem = SelectedMenuItem;
            if (menuItem == null)
            {
                stateItems = null;
                return false;
            }

            stateItems = new object[] { menuItem };
            return true;
        }

        /// <summary>
        /// Performs synchronous refresh.
        /// </summary>
        protected override void RefreshCore(object[] state)
        {
            // Without view permission the list is left untouched.
            if (!CanViewDocuments)
            {
                return;
            }

            // DeferUpdate batches the removals and additions below so the list is not updated item
            // by item.
            using (DocumentsFilterConditions.DeferUpdate())
            {
                var menuItem = state[0] as ApplicationSetupMenuItemViewModel;
                if (menuItem == null)
                {
                    return;
                }

                // The last state element is a Guid identifying this refresh run. Comparing it with
                // ActiveRefreshGuid detects that a newer refresh has started.
                Guid refreshGuid = (Guid)state.Last();

                // ToArray snapshots the matching items, because removing from AllItems while
                // enumerating it directly would break the enumeration. Only this menu item's old
                // documents are removed.
                foreach (var item in DocumentsFilterConditions.AllItems.Where(o => o.MenuItemID == menuItem.MenuItemID).ToArray())
                {
                    DocumentsFilterConditions.AllItems.Remove(item);
                }

                // The remote call blocks this refresh until the service returns the documents for
                // the company and menu item.
                var models = RemoteObjects.Invoke<IAdministration, ModelCollection<SetupDocument>>(r =>
                {
                    return r.ListSetupDocuments(AccessManager.CompanyID, menuItem.MenuItemID);
                });

                // Found the latest refresh, do nothing.
                if (ActiveRefreshGuid != refreshGuid)
                {
                    return;
                }

                // The Guid is re-checked per document, so a newer refresh stops this loop partway.
                // In that case the old documents are already removed, the ones added so far
                // remain, and the ApplyFilter call at the end is skipped.
                foreach (var model in models)
                {
                    if (ActiveRefreshGuid != refreshGuid)
                    {
                        return;
                    }

                    var item = new SetupDocumentViewModel(model);
                    DocumentsFilterConditions.AllItems.Add(item);
                }
            }

            // Filtering runs after the deferral scope has ended so the display reflects the
            // completed reload.
            DocumentsFilterConditions.ApplyFilter();
        }
        #endregion
        #region Add document

        /// <summary>
        /// Builds a new document bound to the selected menu item and stamped with the current user
        /// as UserAltered. Whether EditDocument opens it in Add mode depends on its SetupDocAssocID
        /// not being positive.
        /// </summary>
        private void DoAddDocumentCommand()
        {
            if (!CanDoAddDocumentCommand())
            {
                return;
            }

            var menuItem = SelectedMenuItem;
            if (menuItem == null)
            {
                return;
            }

            var documentModel = new SetupDocument
            {
                MenuItemID = menuItem.MenuItemID,
                UserAltered = new User
                {
                    UserIDNo = AccessManager.UserIDNo
                }
            };

            var result = EditDocument(documentModel);
            // A non-true result covers both cancel (false) and a failure already shown to the user
            // (null); neither triggers a refresh.
            if (result != true)
            {
                return;
            }

            RefreshMenuItemDocuments();
        }

        private bool CanDoAddDocumentCommand()
        {
            // Adding needs no document selection, only a menu item to attach the new document to.
            return !IsRefreshing && CanAddDocuments && SelectedMenuItem != null;
        }

        #endregion
        #region Edit document

        private void DoEditDocumentCommand()
        {
            if (!CanDoEditDocumentCommand())
            {
                return;
            }

            var documentViewModel = DocumentsFilterConditions.SelectedItem;
            if (documentViewModel == null)
            {
                return;
            }

            var result = EditDocument(documentViewModel);
            if (result != true)
            {
                return;
            }

            RefreshMenuItemDocuments();
        }

        private bool CanDoEditDocumentCommand()
        {
            // Editing additionally requires at least one visible document and a selected one.
            return !IsRefreshing && CanEditDocuments && DocumentsFilterConditions.DisplayItems.Any() && SelectedMenuItem != null && DocumentsFilterConditions.SelectedItem != null;
        }
        #endregion
        #region Delete document

        /// <summary>
        /// The confirmation text names the document by Description, then by FileName, and otherwise
        /// uses a generic question. For example, Description "Manual" yields the one-parameter
        /// delete message with "Manual"; an empty Description with FileName "a.pdf" uses "a.pdf".
        /// </summary>
        private void DoDeleteDocumentCommand()
        {
            if (!CanDoDeleteDocumentCommand())
            {
                return;
            }

            SetupDocumentViewModel documentViewModel = DocumentsFilterConditions.SelectedItem;
            if (documentViewModel == null)
            {
                return;
            }

            try
            {
                string message;
                if (!string.IsNullOrEmpty(documentViewModel.Description))
                {
                    message = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DeleteWithOneParameter), documentViewModel.Description);
                }
                else if (!string.IsNullOrEmpty(documentViewModel.FileName))
                {
                    message = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DeleteWithOneParameter), documentViewModel.FileName);
                }
                else
                {
                    message = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DeleteDocumentQuestion);
                }

                // Any answer other than Yes cancels the delete without contacting the service.
                if (this.ShowMessageBox(message, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
                {
                    return;
                }

                // The refresh below runs only if the remote delete did not throw. Service and
                // other failures are shown in a message box.
                RemoteObjects.Invoke<IAdministration>(r =>
                {
                    r.DestroySetupDocument(AccessManager.CompanyID, documentViewModel.Model);
                });

                RefreshMenuItemDocuments();
            }
            catch (FacadeException fex)
            {
                this.ShowMessageBox(fex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }

        private bool CanDoDeleteDocumentCommand()
        {
            // Uses the same conditions as editing, checked against the delete permission.
            return !IsRefreshing && CanDeleteDocuments && DocumentsFilterConditions.DisplayItems.Any() && SelectedMenuItem != null && DocumentsFilterConditions.SelectedItem != null;
        }
        #endregion

        #region EditDocument
        /// <summary>
        /// Unwraps the view model so both add and edit go through the model-based overload.
        /// </summary>
        private bool? EditDocument(SetupDocumentViewModel documentViewModel)
        {
            if (documentViewModel == null)
            {
                throw new ArgumentNullException(nameof(documentViewModel));
            }

            return EditDocument(documentViewModel.Model);
        }

        /// <summary>
        /// Opens a modal dialog bound to a DataTable built from the model. A positive
        /// SetupDocAssocID selects Modify mode; zero or less selects Add. Returns true for OK,
        /// false for any other dialog result, and null when an exception was caught and shown.
        /// </summary>
        private bool? EditDocument(SetupDocument documentModel)
        {
            if (documentModel == null)
            {
                throw new ArgumentNullException(nameof(documentModel));
            }

            bool? result = null;
            try
            {
                using (var form = new AddEditSetupDocument())
                {
                    form.StartPosition = FormStartPosition.CenterParent;

                    var documentTable = DocumentUtils.CreateDocumentTable(documentModel);
                    form.DataSource = documentTable;
                    // The dialog's FormID is set to the same activity used for the document
                    // permission checks.
                    form.FormID = (int)UMSActivity.ApplicationSetupDocuments;
                    // assigning FormMode = MODIFY
                    if (documentModel.SetupDocAssocID > 0)
                    {
                        form.FormMode = NordabexBaseForm.FormModes.Modify;
                    }
                    // assigning FormMode = ADD 
                    else
                    {
                        form.FormMode = NordabexBaseForm.FormModes.Add;
                    }

                    form.StartPosition = FormStartPosition.CenterParent;
                    // The dialog is owned by OwnerHandle and blocks until closed; disposal of the
                    // form follows from the using block.
                    result = form.ShowDialog(OwnerHandle) == DialogResult.OK;
                }
            }
            catch (FacadeException fex)
            {
                this.ShowMessageBox(fex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }

            return result;
        }

        #endregion

        #region Events

        protected override void OnIsRefreshingChanged()
        {
            base.OnIsRefreshingChanged();
        }

        /// <summary>
        /// Unsubscribing first stops permission events from reaching this view model while the list
        /// is being cleared and the base class disposes.
        /// </summary>
        protected override void OnDispose()
        {
            AccessManager.PermissionsChanged -= AccessManager_PermissionsChanged;

            DocumentsFilterConditions.ClearItems();

            base.OnDispose();
        }

        #endregion
    }
}
