/*
 * Holds the signed-in user's task list for the information pane and keeps it in step with the
 * server. The list is reloaded on a background thread whenever the current MDI window reports that
 * its info pane became visible after its first load. A refresh clears the list and fetches nothing
 * while no pane is visible. New tasks are built from NewTaskText through AddUserTaskCommand and
 * are persisted before being listed. Each change to a task's IsActive is saved on its own
 * background thread, one save at a time under a lock. The visibility subscription follows
 * whichever MDI window is current.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Linq;

namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{

    /// <summary>
    /// Represents a view model for user tasks in the information pane.
    /// </summary>
    public class UserTasksViewModel
        : NORDABEX.UMS.Client.ViewModels.FormViewModelBase
    {
        /// <summary>
        /// AllItems holds every loaded task, and its ItemPropertyChanged event is how IsActive
        /// edits reach the server.
        /// </summary>
        readonly ObservableCollectionFilterConditionsViewModel<NORDABEX.UMS.Client.ViewModels.Common.Notes.TaskViewModel> _UserTaskFilterConditions;
        /// <summary>
        /// _IsRefreshing and _IsUpdatingTask are counters rather than flags, so when refreshes or
        /// updates overlap on several threads, the matching property stays true until the last one
        /// ends.
        /// </summary>
        int _IsRefreshing;
        string _NewTaskText;
        bool _IsAddingTask;
        int _IsUpdatingTask;
        readonly NORDABEX.UMS.Client.ViewModels.DelegateCommand _AddUserTaskCommand;

        public string NewTaskText
        {
            get { return _NewTaskText; }
            set
            {
                if (_NewTaskText == value) return;
                _NewTaskText = value;
                OnPropertyChanged(() => NewTaskText);
            }
        }

        /// <summary>
        /// Gets the filter conditions of the <see cref="System.Windows.Data.CollectionViewSource.Source"/> <see cref="UserTaskFilterConditions"/>.
        /// </summary>
        /// <remarks>Bind to this property.</remarks>
        public ObservableCollectionFilterConditionsViewModel<NORDABEX.UMS.Client.ViewModels.Common.Notes.TaskViewModel> UserTaskFilterConditions
        {
            get { return _UserTaskFilterConditions; }
        }

        /// <summary>
        /// Gets a value indicating whether users tasks are fetching.
        /// </summary>
        public bool IsRefreshing
        {
            get { return _IsRefreshing > 0; }
            private set
            {
                if (value) System.Threading.Interlocked.Increment(ref _IsRefreshing);
                else System.Threading.Interlocked.Decrement(ref _IsRefreshing);
                OnPropertyChanged(() => IsRefreshing);
            }
        }

        /// <summary>
        /// Gets a value indicating whether a task is being added.
        /// </summary>
        public bool IsAddingTask
        {
            get { return _IsAddingTask; }
            private set
            {
                if (_IsAddingTask == value) return;
                _IsAddingTask = value;
                OnPropertyChanged(() => IsAddingTask);
            }
        }

        /// <summary>
        /// Gets a value indicating whether a task is being updated.
        /// </summary>
        public bool IsUpdatingTask
        {
            get { return _IsUpdatingTask > 0; }
            private set
            {
                if (value) System.Threading.Interlocked.Increment(ref _IsUpdatingTask);
                else System.Threading.Interlocked.Decrement(ref _IsUpdatingTask);
                OnPropertyChanged(() => IsUpdatingTask);
            }
        }

        public System.Windows.Input.ICommand AddUserTaskCommand
        {
            get { return _AddUserTaskCommand; }
        }

        public event System.EventHandler Refreshed;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserTasksViewModel"/> class.
        /// </summary>
        public UserTasksViewModel()
        {
            _UserTaskFilterConditions = new ObservableCollectionFilterConditionsViewModel<NORDABEX.UMS.Client.ViewModels.Common.Notes.TaskViewModel>();
            // Every task's IsActive change flows through this subscription to UpdateTaskAsync.
            _UserTaskFilterConditions.ItemPropertyChanged += UserTaskFilterConditions_ItemPropertyChanged;

            _AddUserTaskCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoAddUserTaskCommand, CanDoAddUserTaskCommand);

            // Subscribes to the MDI window present now, and to later replacements through the
            // handler below.
            if (NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDI != null)
            {
                NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDI.InfoPaneVisibleChanged += MDI_InfoPaneVisibleChanged;
            }
            NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDIChanged += AccessManager_CUSIMDIChanged;
        }

        void UserTaskFilterConditions_ItemPropertyChanged(object sender, NORDABEX.UMS.SDK.Common.PropertyChangedEventArgs<NORDABEX.UMS.Client.ViewModels.Common.Notes.TaskViewModel> e)
        {
            // Only IsActive changes are saved from here; edits to other task properties are not
            // sent by this view model.
            if (e.PropertyName == "IsActive")
            {
                UpdateTaskAsync(e.Object);
            }
        }

        void AccessManager_CUSIMDIChanged(object sender, NORDABEX.UMS.SDK.Common.ChangingEventArgs<UMS.FWK.UI.ICUSIMDI> e)
        {
            // The old window's handler is removed first, so a replaced window no longer triggers
            // refreshes.
            if (e.OldValue != null)
                e.OldValue.InfoPaneVisibleChanged -= MDI_InfoPaneVisibleChanged;
            if (e.NewValue == null)
                return;
            e.NewValue.InfoPaneVisibleChanged += MDI_InfoPaneVisibleChanged;
        }
        void MDI_InfoPaneVisibleChanged(object sender, System.EventArgs e)
        {
            var result_MDI = sender as NORDABEX.UMS.FWK.UI.ICUSIMDI;
            // Ignores senders that are not an ICUSIMDI and changes that happen before the window's
            // first load; hiding the pane does not refresh.
            if (result_MDI == null || !result_MDI.HasLoadedOnce)
                return;

            if (result_MDI.InfoPaneVisible)
                RefreshAsync();
        }

        readonly object RefreshLock = new object();

        /// <summary>
        /// Fetches updated user tasks.
        /// </summary>
        internal void Refresh()
        {
            // The lock makes concurrent refreshes run one after another instead of clearing and
            // filling the list at the same time. Refreshed is raised after the lock is released,
            // and only when RefreshCore did not throw.
            lock (RefreshLock)
            {
                IsRefreshing = true;
                this.UseWaitCursor = true;
                try
                {
                    RefreshCore();
                }
                finally
                {
                    this.UseWaitCursor = false;
                    IsRefreshing = false;
                }
            }

            this.RaiseEvent(Refreshed);
        }

        /// <summary>
        /// Asynchronously calls the <see cref="Refresh"/> method.
        /// </summary>
        /// <remarks>Handles exceptions automatically.</remarks>
        void RefreshAsync()
        {
            // Background thread, so a running refresh does not keep the process from exiting;
            // TryRefresh shows errors instead of letting them escape the thread.
            var result_Thread = new System.Threading.Thread(TryRefresh);
            result_Thread.IsBackground = true;
            result_Thread.Start();
        }
        [System.Diagnostics.DebuggerStepThrough]
        void TryRefresh()
        {
            try
            {
                Refresh();
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException e)
            {
                this.ShowMessageBox(e);
            }
            catch (System.Exception e)
            {
                this.ShowMessageBox(e);
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        void RefreshCore()
        {
            // The list is cleared before the visibility check, so a refresh while the pane is
            // hidden, or with no MDI window, leaves it empty.
            UserTaskFilterConditions.ClearItems();

            if (NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDI == null || !NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDI.InfoPaneVisible)
                return;
            var result_Tasks = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.Common.Task>>(r =>
                r.TaskListForUser(NORDABEX.UMS.FWK.UI.AccessManager.UserIDNo));

            // The tasks are added inside the scope returned by DeferUpdate, and ApplyFilter runs
            // only after that scope is disposed.
            using (UserTaskFilterConditions.DeferUpdate())
            {
                UserTaskFilterConditions.AllItems.AddRange(result_Tasks.Select(o =>
                    new NORDABEX.UMS.Client.ViewModels.Common.Notes.TaskViewModel(o)));
            }

            UserTaskFilterConditions.ApplyFilter();
        }

        void DoAddUserTaskCommand()
        {
            // The can-execute rules are checked again because the method can also be reached while
            // a refresh or another add is running.
            if (!CanDoAddUserTaskCommand()) return;

            IsAddingTask = true;
            this.UseWaitCursor = true;
            try
            {
                string result_Text = NewTaskText;
                // The text is checked again on the current value, and the finally below still
                // resets the busy state on this early return.
                if (string.IsNullOrEmpty(result_Text))
                    return;

                NORDABEX.UMS.Shared.Models.Common.Task result_Task = null;
                try
                {
                    // A new task is sent as active and owned by the signed-in user; the server's
                    // reply, not this request, is what gets listed.
                    var result_TaskRequest = new NORDABEX.UMS.Shared.Models.Common.Task
                    {
                        Text = result_Text,
                        IsActive = true,
                        TaskOwner = new NORDABEX.UMS.Shared.Models.User
                        {
                            UserIDNo = NORDABEX.UMS.FWK.UI.AccessManager.UserIDNo
                        }
                    };
                    result_Task = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, NORDABEX.UMS.Shared.Models.Common.Task>(r =>
                        r.TaskPersist(result_TaskRequest));
                }
                catch (NORDABEX.UMS.ExceptionManager.FacadeException e)
                {
                    this.ShowMessageBox(e);
                }
                catch (System.Exception e)
                {
                    this.ShowMessageBox(e);
                }

                // A failed save leaves result_Task null, so nothing is added and the typed text
                // stays for another try.
                if (result_Task == null)
                    return;

                UserTaskFilterConditions.AllItems.Add(new NORDABEX.UMS.Client.ViewModels.Common.Notes.TaskViewModel(result_Task));

                // Cleared only after success, which makes CanDoAddUserTaskCommand false until new
                // text is typed.
                NewTaskText = string.Empty;
            }
            finally
            {
                this.UseWaitCursor = false;
                IsAddingTask = false;
            }
        }

        bool CanDoAddUserTaskCommand()
        {
            return !IsRefreshing
                // Already busy.
                && !IsAddingTask
                // Busy adding task.
                && !string.IsNullOrEmpty(NewTaskText);
            // Require text.
        }

        readonly object UpdateLock = new object();

        void UpdateTaskAsync(NORDABEX.UMS.Client.ViewModels.Common.Notes.TaskViewModel task)
        {
            // Each IsActive change gets its own background thread, with the task passed as the
            // thread's start argument and unpacked in UpdateTaskCore.
            var result_Thread = new System.Threading.Thread(UpdateTaskCore);
            result_Thread.IsBackground = true;
            result_Thread.Start(task);
        }
        void UpdateTaskCore(object state)
        {
            if (state == null)
                throw new System.ArgumentNullException(nameof(state));
            // A null argument throws, while an argument of any other type is silently ignored.
            var result_TaskViewModel = state as NORDABEX.UMS.Client.ViewModels.Common.Notes.TaskViewModel;
            if (result_TaskViewModel == null)
                return;

            // The task is disabled before waiting on the lock, so a save queued behind another
            // cannot be toggled again until its own save ends; the outer finally re-enables it on
            // every path.
            result_TaskViewModel.IsEnabled = false;
            try
            {
                lock (UpdateLock)
                {
                    IsUpdatingTask = true;
                    this.UseWaitCursor = true;
                    try
                    {
                        // The whole model is sent, and only NoteID and the returned RowVersion,
                        // passed through CopyBytes, are taken back, so the next save of this task
                        // carries the server's version.
                        var result_Task = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, NORDABEX.UMS.Shared.Models.Common.Task>(r =>
                            r.TaskPersist(result_TaskViewModel.Model));
                        result_TaskViewModel.Model.NoteID = result_Task.NoteID;
                        result_TaskViewModel.Model.RowVersion = result_Task.RowVersion.CopyBytes();
                        return;
                    }
                    catch (NORDABEX.UMS.ExceptionManager.FacadeException e)
                    {
                        // Errors are shown and not rethrown, so the thread ends normally and the
                        // busy state is reset by the finally.
                        this.ShowMessageBox(e);
                        return;
                    }
                    catch (System.Exception e)
                    {
                        this.ShowMessageBox(e);
                        return;
                    }
                    finally
                    {
                        this.UseWaitCursor = false;
                        IsUpdatingTask = false;
                    }
                }
            }
            finally
            {
                result_TaskViewModel.IsEnabled = true;
            }
        }

        /// <summary>
        /// Gets the form text.
        /// </summary>
        /// <returns>The localized text of the user information pane.</returns>
        protected override string GetFormText()
        {
            return NORDABEX.UMS.FWK.UI.ResourceHolder.GetString("UserInformationPane");
        }

        protected override void OnDispose()
        {
            if (IsDisposed || IsDisposing)
                return;

            // Removing the handler from the static CUSIMDIChanged event stops that event from
            // keeping this instance reachable after disposal.
            NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDIChanged -= AccessManager_CUSIMDIChanged;

            base.OnDispose();
        }
    }
}
