/*
 * Drives a screen that lists a company's recurring items and offers add, edit, delete and close
 * commands, each gated by access permissions and by whether a reload is in progress. Loading runs
 * off the calling thread: Initialize and Refresh each start a background thread that ends in
 * RefreshCore. RefreshCore clears the filtered list, fetches the current company's items through a
 * remote ICompany call, reapplies the filter and then raises RequestGridFocus. Add and edit open a
 * modal EditRecurringItemWindow, and a true dialog result triggers a reload; delete asks for
 * confirmation first. A CompanyIDChanged subscription made in the constructor reloads the list on
 * a company switch and is removed in OnDispose.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.Windows.Company;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Discounts;
using NORDABEX.UMS.Client.ViewModels.Company;

namespace NORDABEX.UMS.Client.Common.ViewModels.Company
{
    public class SetupRecurringItemsViewModel : FormViewModelBase
    {
        #region Fields

        readonly BindingListFilterConditionsViewModel<RecurringItemViewModel> _RecurringItems;
        readonly DelegateCommand _AddCommand;
        readonly DelegateCommand _EditCommand;
        readonly DelegateCommand _DeleteCommand;
        readonly DelegateCommand _CloseCommand;
        /// <summary>
        /// Counter rather than flag: each true assignment to IsRefreshing increments it and each
        /// false decrements it, so overlapping refreshes keep the screen busy until the last one
        /// finishes. For example, InitializeCore raises it to 1 and RefreshCore raises it to 2;
        /// RefreshCore's finally drops it to 1, which still reads as refreshing until
        /// InitializeCore's finally brings it to 0.
        /// </summary>
        int _IsRefreshing;

        #endregion

        #region Properties

        public BindingListFilterConditionsViewModel<RecurringItemViewModel> RecurringItems
        {
            get { return _RecurringItems; }
        }

        public Boolean IsRefreshing
        {
            get { return _IsRefreshing > 0; }
            set
            {
                // Callers must pair every true with a false, as the finally blocks below do.
                // Interlocked keeps concurrent changes from different threads from losing counts.
                if (value)
                    Interlocked.Increment(ref _IsRefreshing);
                else
                    Interlocked.Decrement(ref _IsRefreshing);
                OnPropertyChanged(() => IsRefreshing);
            }
        }

        /// <summary>
        /// The permission properties query AccessHelper on every read, so results are not cached
        /// between command checks.
        /// </summary>
        public Boolean HasViewPermission
        {
            get { return AccessHelper.CanView(UMSActivity.SetupRecurringItems); }
        }

        public Boolean HasAddPermission
        {
            get { return AccessHelper.CanAdd(UMSActivity.SetupRecurringItems); }
        }

        public Boolean HasEditPermission
        {
            get { return AccessHelper.CanModify(UMSActivity.SetupRecurringItems); }
        }

        public Boolean HasDeletePermission
        {
            get { return AccessHelper.CanDelete(UMSActivity.SetupRecurringItems); }
        }

        public ICommand AddCommand
        {
            get { return _AddCommand; }
        }

        public ICommand EditCommand
        {
            get { return _EditCommand; }
        }

        public ICommand DeleteCommand
        {
            get { return _DeleteCommand; }
        }

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        #endregion

        #region Constructors

        public SetupRecurringItemsViewModel()
        {
            _RecurringItems = new BindingListFilterConditionsViewModel<RecurringItemViewModel>();
            _AddCommand = new DelegateCommand(DoAddCommand, CanDoAddCommand);
            _EditCommand = new DelegateCommand(DoEditCommand, CanDoEditCommand);
            _DeleteCommand = new DelegateCommand(DoDeleteCommand, CanDoDeleteCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            // The handler is removed again in OnDispose.
            CompanyOptions.CompanyIDChanged += CompanyOptions_CompanyIDChanged;
        }

        #endregion

        #region Event Handlers

        private void CompanyOptions_CompanyIDChanged(Object sender, EventArgs e)
        {
            // Reloads on a new background thread so the code raising the event is not blocked by
            // the remote call.
            Refresh();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns at once; any failure during loading is reported by a message box from the
        /// background thread, not thrown to the caller.
        /// </summary>
        internal void Initialize()
        {
            new Thread(TryInitializeCore) { IsBackground = true }.Start();
        }

        void TryInitializeCore()
        {
            try
            {
                InitializeCore();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Application);
            }
        }

        /// <summary>
        /// Holds IsRefreshing and the wait cursor for the whole initialization, on top of the
        /// counts RefreshCore takes itself.
        /// </summary>
        void InitializeCore()
        {
            IsRefreshing = true;
            UseWaitCursor = true;
            try
            {
                RefreshCore();
            }
            finally
            {
                UseWaitCursor = false;
                IsRefreshing = false;
            }
        }

        /// <summary>
        /// Each call starts its own thread; overlapping reloads are serialized by RefreshLock
        /// inside RefreshCore.
        /// </summary>
        void Refresh()
        {
            new Thread(TryRefreshCore) { IsBackground = true }.Start();
        }

        void TryRefreshCore()
        {
            try
            {
                RefreshCore();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Application);
            }
        }

        /// <summary>
        /// Makes concurrent reloads run one after another, so one thread cannot clear the list
        /// while another is filling it.
        /// </summary>
        readonly Object RefreshLock = new Object();
        void RefreshCore()
        {
            if (IsDisposed || IsDisposing)
                return;
            lock (RefreshLock)
            {
                IsRefreshing = true;
                UseWaitCursor = true;
                try
                {
                    // The list is cleared before the permission check, so a user without view
                    // permission ends up with an empty list.
                    RecurringItems.ClearItems();
                    if (HasViewPermission)
                    {
                        // AccessManager.CompanyID is read at call time, so a reload triggered by a
                        // company switch fetches the new company's items.
                        var recurringItems = RemoteObjects.Invoke((ICompany r) => r.ListRecurringItems(AccessManager.CompanyID));
                        // Items are added inside a deferred update, and the filter is applied
                        // after the batch is closed, so the visible list reflects the full set.
                        using (RecurringItems.DeferUpdate())
                        {
                            RecurringItems.AllItems.AddRange(
                                recurringItems.Select(o => new RecurringItemViewModel(o)));
                        }
                        //Applying filter
                        RecurringItems.ApplyFilter();
                    }
                }
                finally
                {
                    UseWaitCursor = false;
                    IsRefreshing = false;
                }
            }
            // Raised outside the lock and only when the load does not throw, including the case
            // where the list was left empty for lack of view permission.
            this.RaiseEvent(RequestGridFocus);
        }

        public event EventHandler RequestGridFocus;

        void DoAddCommand()
        {
            // Re-checks CanExecute because the command may be invoked without the UI consulting it
            // first.
            if(!CanDoAddCommand())
                return;
            // The new item exists only in memory at this point; it is handed to the edit window,
            // and the list reloads only if that dialog returns true.
            var recurringItem =
              new RecurringItem
              {
                  IsActive = true,
                  CompanyID = AccessManager.CompanyID,
                  UserAlteredID = AccessManager.UserIDNo,
                  DistributionTypeID = 1,
                  TimesToApplyDefault = 0,
                  CCM = new CCM { CCMID = 1 }
              };
            EditItem(new RecurringItemViewModel(recurringItem));
        }

        Boolean CanDoAddCommand()
        {
            // Adding is blocked while any refresh is counted as running.
            return (!IsRefreshing && HasAddPermission);
        }

        void DoEditCommand()
        {
            if (!CanDoEditCommand())
                return;
            var itemViewModel = RecurringItems.SelectedItem;
            if (itemViewModel == null)
                return;
            // The item is fetched again from the server rather than edited from the list copy, so
            // the dialog starts from current data.
            RecurringItem recurringItem = null;
            try
            {
                recurringItem = RemoteObjects.Invoke((ICompany r) => r.GetRecurringItem(itemViewModel.RecurringItemID));
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Application);
            }

            // A null result, whether from a failed call already reported above or an item no
            // longer returned by the server, reloads the list instead of opening the editor.
            if (recurringItem == null)
            {
                Refresh();
                return;
            }
            EditItem(new RecurringItemViewModel(recurringItem));
        }

        Boolean CanDoEditCommand()
        {
            return (!IsRefreshing && HasEditPermission && RecurringItems.SelectedItem != null);
        }

        /// <summary>
        /// Returns the dialog result: true after a save, false or null after a cancel, and null
        /// when opening the dialog throws. A null argument throws ArgumentNullException.
        /// </summary>
        Boolean? EditItem(RecurringItemViewModel itemViewModel)
        {
            if (itemViewModel == null)
                throw new ArgumentNullException("itemViewModel");
            // Data annotation validation is switched off on the item before it is given to the
            // edit view model.
            itemViewModel.IsDataAnnotationValidationEnabled = false;
            Boolean? result = null;
            try
            {
                using (var viewModel = new EditRecurringItemViewModel())
                {
                    viewModel.ActiveItem = itemViewModel;
                    viewModel.Initialize();

                    using (var window = new EditRecurringItemWindow())
                    {
                        try
                        {
                            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                            // The owner is set so CenterOwner positions the dialog over this form;
                            // ClearWindowOwner runs in finally even if ShowDialog throws.
                            SetWindowOwner(window);
                            window.ViewModel = viewModel;
                            result = window.ShowDialog();
                            if (result.HasValue && result.Value)
                                Refresh();
                        }
                        finally
                        {
                            ClearWindowOwner(window);
                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Application);
            }
            return result;
        }

        void DoDeleteCommand()
        {
            if (!CanDoDeleteCommand())
                return;
            var recurringItemViewModel = RecurringItems.SelectedItem;
            if (recurringItemViewModel == null)
                return;
            // The confirmation names the item by Code if present, otherwise by Description,
            // otherwise uses a generic message with no arguments. For example, an item with an
            // empty Code and the Description "Monthly fee" gets the confirmation text filled with
            // "Monthly fee".
            String message;
            if (!string.IsNullOrEmpty(recurringItemViewModel.Code))
                message = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.DiscountCodeDeleteConfirmation), new string[] { recurringItemViewModel.Code });
            else if (!string.IsNullOrEmpty(recurringItemViewModel.Description))
                message = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.DiscountCodeDeleteConfirmation), new string[] { recurringItemViewModel.Description });
            else
                message = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.ConfirmationOfDeleteWithoutReferencingItAnything), new string[0]);
            // Any answer other than Yes, including closing the box, cancels the delete.
            if (this.ShowMessageBox(message, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Exclamation) != System.Windows.MessageBoxResult.Yes)
                return;
            try
            {
                // Sends the list's model for deletion; the reload runs only after the call returns
                // without throwing.
                RemoteObjects.Invoke((ICompany r) => r.DeleteRecurringItem(recurringItemViewModel.Model));
                Refresh();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Application);
            }
        }

        Boolean CanDoDeleteCommand()
        {
            return (!IsRefreshing && HasDeletePermission && RecurringItems.SelectedItem != null);
        }

        void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;
            RaiseRequestClose(false);
        }

        Boolean CanDoCloseCommand()
        {
            return true;
        }

        /// <summary>
        /// The form title comes from the resource string SetupRecurringItems.
        /// </summary>
        protected override string GetFormText()
        {
            return ResourceHolder.GetString("SetupRecurringItems");
        }

        protected override void OnDispose()
        {
            // Unsubscribes before base disposal so a later company change no longer triggers a
            // reload for this instance.
            CompanyOptions.CompanyIDChanged -= CompanyOptions_CompanyIDChanged;
            base.OnDispose();
        }

        #endregion
    }
}
