/*
 * Drives an edit form for one allocation factor. The caller sets ActiveAllocationFactor and then
 * calls Initialize. Initialize loads every operation from the water-conservation service into
 * Operations on a background thread and links the factor to the operation whose ID matches. While
 * that runs, IsInitializing is true and the OK command is disabled. OK validates the factor, then
 * either just closes for a new detail or persists it and stores the returned ID before closing.
 * Close asks to close without saving, and a user-initiated close with unsaved changes asks for
 * confirmation.
 */
#region

using System;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.WaterConservation;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.WaterConservation;

#endregion

namespace NORDABEX.UMS.Client.Common.ViewModels.WaterConservation
{
    public class EditAllocationFactorViewModel : FormViewModelBase
    {
        /// <summary>
        /// Counter rather than flag: each true increments and each false decrements, so the
        /// property reads true while any count is outstanding.
        /// </summary>
        private int _IsInitializing;
        private AllocationFactorViewModel _ActiveAllocationFactor;

        public bool IsInitializing
        {
            // Comparing with 0 and swapping in the current value leaves the field unchanged, so
            // this is only an atomic read of the counter.
            get => Interlocked.CompareExchange(ref _IsInitializing, _IsInitializing, 0) > 0;
            private set
            {
                if (value)
                    Interlocked.Increment(ref _IsInitializing);
                else
                    Interlocked.Decrement(ref _IsInitializing);
                OnPropertyChanged(() => IsInitializing);
            }
        }

        public AllocationFactorViewModel ActiveAllocationFactor
        {
            get => _ActiveAllocationFactor;
            set
            {
                // FormText is announced too, because GetFormText chooses Insert or Update from
                // this factor's ID.
                if (_ActiveAllocationFactor == value)
                    return;
                _ActiveAllocationFactor = value;
                OnPropertyChanged(() => ActiveAllocationFactor);
                OnPropertyChanged(() => FormText);
            }
        }

        /// <summary>
        /// Filterable list of all operations; InitializeCore fills AllItems, and ApplyFilter
        /// produces the visible subset.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<OperationViewModel> _Operations;

        public ObservableCollectionFilterConditionsViewModel<OperationViewModel> Operations =>
            _Operations;

        private readonly DelegateCommand _OKCommand;

        public ICommand OKCommand => _OKCommand;

        private readonly DelegateCommand _CloseCommand;

        public ICommand CloseCommand => _CloseCommand;

        /// <summary>
        /// Serialises overlapping Initialize calls so two loads never clear and refill Operations
        /// at the same time.
        /// </summary>
        private readonly object InitializeLock = new object();

        public EditAllocationFactorViewModel()
        {
            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            _Operations = new ObservableCollectionFilterConditionsViewModel<OperationViewModel>();
        }

        /// <summary>
        /// Runs the load off the calling thread so the remote call does not block it; a background
        /// thread will not keep the process alive.
        /// </summary>
        internal void Initialize()
        {
            var Thread = new Thread(TryInitialize) {IsBackground = true};
            Thread.Start();
        }

        /// <summary>
        /// Any failure, including a missing ActiveAllocationFactor, is shown in a message box
        /// instead of escaping the worker thread.
        /// </summary>
        private void TryInitialize()
        {
            try
            {
                InitializeCore();
            }
            catch (FacadeException FacadeException)
            {
                this.ShowMessageBox(FacadeException);
            }
            catch (Exception Exception)
            {
                this.ShowMessageBox(Exception);
            }
        }

        private void InitializeCore()
        {
            lock (InitializeLock)
            {
                IsInitializing = true;
                UseWaitCursor = true;
                try
                {
                    // Cleared before the null check, so a failed initialisation leaves an empty
                    // list rather than stale operations.
                    Operations.ClearItems();
                    var ActiveFactor = ActiveAllocationFactor;
                    if (ActiveFactor == null)
                        throw new InvalidOperationException(
                            "Allocation factor must be provided before initialization.");
                    var AllOperationModels = RemoteObjects
                        .Invoke<IWaterConservation, ModelCollection<Operation>>(r =>
                            r.ListOperationModels());
                    // Both deferrals batch change notifications while the factor's Operation and
                    // the list are rewritten.
                    using (ActiveFactor.DeferUpdate())
                    {
                        using (Operations.DeferUpdate())
                        {
                            foreach (var Operation in AllOperationModels)
                            {
                                var OperationViewModel = new OperationViewModel(Operation);
                                // Example: with OperationID 5 and loaded IDs 3, 5 and 7, Operation
                                // becomes the view model for 5. With no match it is left as it
                                // was.
                                if (ActiveFactor.OperationID == OperationViewModel.OperationID)
                                    ActiveFactor.Operation = OperationViewModel;
                                Operations.AllItems.Add(OperationViewModel);
                            }
                        }

                        // Filtering runs after the list's deferral ends, so it sees the complete
                        // AllItems.
                        Operations.ApplyFilter();
                    }
                }
                finally
                {
                    // In finally so the cursor and the OK command recover even when the load
                    // throws.
                    UseWaitCursor = false;
                    IsInitializing = false;
                }
            }
        }

        private void DoOKCommand()
        {
            // Guard repeated because the method can be reached without the command's CanExecute
            // check.
            if (!CanDoOKCommand()) return;
            var ActiveFactor = ActiveAllocationFactor;
            if (ActiveFactor == null) return;

            // Validation is switched on at the first OK attempt, and all properties are
            // re-announced so existing errors show at once.
            if (!ActiveFactor.IsDataAnnotationValidationEnabled)
            {
                ActiveFactor.IsDataAnnotationValidationEnabled = true;
                ActiveFactor.NotifyAllPropertiesChanged();
            }

            // Invalid input leaves the form open with its errors displayed.
            if (!ActiveFactor.IsValid) return;

            // If this is a new AllocationFactor, just close the form
            if (ActiveFactor.IsNewAllocationDetail)
            {
                // A new detail is not sent to the service here; clearing the change flag stops
                // OnFormClosed from asking about unsaved changes.
                ActiveFactor.ResetHasChanges();
                RaiseRequestClose(true);
                return;
            }

            // Otherwise, persist it directly
            try
            {
                // Stamps the current user as the one who altered the record before it is sent.
                var User = new User {UserIDNo = AccessManager.UserIDNo};
                ActiveFactor.Model.UserAltered = User;
                // Storing the returned ID makes GetFormText report Update from now on.
                ActiveFactor.Model.AllocationFactorID = RemoteObjects
                    .Invoke<IWaterConservation, int>(r =>
                        r.PersistAllocationFactor(ActiveFactor.Model));
                ActiveFactor.ResetHasChanges();
                RaiseRequestClose(true);
            }
            catch (FacadeException FacadeException)
            {
                this.ShowMessageBox(FacadeException);
            }
            catch (Exception Exception)
            {
                this.ShowMessageBox(Exception);
            }
        }

        private bool CanDoOKCommand()
        {
            // OK stays disabled while loading or when there is no factor to edit.
            return !IsInitializing && ActiveAllocationFactor != null;
        }

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand()) return;
            RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            // Close is always available, even during initialisation.
            return true;
        }

        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            // Only a close the user starts is checked; for any other reason the method returns
            // without prompting and without calling the base handler.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            var ActiveFactor = ActiveAllocationFactor;
            // Answering No cancels the close and keeps the unsaved edits.
            if (ActiveFactor != null &&
                ActiveFactor.HasChanges)
                e.Cancel = this.ShowFormClosingMessageBox() == MessageBoxResult.No;
            base.OnFormClosed(sender, e);
        }

        protected override string GetFormText()
        {
            var ActiveFactor = ActiveAllocationFactor;
            // Example: a new factor with ID 0 gives Insert; after persisting returns 12, it gives
            // Update.
            var Mode =
                ActiveFactor != null && ActiveFactor.AllocationFactorID > 0
                    ? FormMode.Update
                    : FormMode.Insert;
            return AccessManager.GetFormText("EditAllocationFactor", Mode);
        }
    }
}
