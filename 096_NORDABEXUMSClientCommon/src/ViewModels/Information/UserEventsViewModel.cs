/*
 * Runs a user's event calendar pane. It loads the user's events and broadcast messages from remote
 * services and keeps them as raw notes in two caches: one for a main date range and one for a
 * single focused day. Each cache is mirrored into a filterable list of UI view models, sorted and
 * grouped by date. Cache Add and Remove notifications are what build and drop those view models,
 * and recurring events are expanded into one view model per occurrence. Refreshes run on
 * background threads under one shared lock, either reloading everything or diffing against the
 * cache by note ID and row version. A five-minute timer refreshes silently, and a second timer
 * fires a notification for the next upcoming event.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Data.SqlClient;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.ViewModels.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common.Windows.Information;
using NORDABEX.UMS.Client.Common.Forms.Information;

using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using Priority = NORDABEX.UMS.Shared.Models.Priority;
using NORDABEX.UMS.ExceptionManager;
using System.Windows.Data;
using System.ComponentModel;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using System.Collections.ObjectModel;
using System.Threading;
using System.Timers;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Common;

using static NORDABEX.UMS.Client.Utils.RemoteObjects;
using NORDABEX.UMS.Shared.Models.Common;

#endregion

namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{
    /// <summary>
    /// Form view model whose public properties and commands bind to the calendar and list views. It
    /// subscribes to company and permission changes in its constructor and releases those
    /// subscriptions and both timers in OnDispose.
    /// </summary>
    public class UserEventsViewModel : FormViewModelBase {
        /// <summary>
        /// Raised by Refresh and RefreshFocus after the lock is released. It is raised only when
        /// the refresh returns without throwing.
        /// </summary>
        public event EventHandler Refreshed;

        /// <summary>
        /// Period of the silent refresh timer in milliseconds. RefreshCore also uses it as the
        /// horizon for arming the alert timer, at twice this value.
        /// </summary>
        private const double REFRESHTIMER_DURATION = 300000.0;
        /// <summary>
        /// Cap on how many occurrences of one recurring event, dated today or later, get IsShowable
        /// set to true. Occurrences before today are left untouched.
        /// </summary>
        private const int REPEAT_MAXCOUNT = 7;
        /// <summary>
        /// Raw Event and BroadcastMessage notes for the main range. Its CollectionChanged handler
        /// is the only place that adds or removes main-list view models, so the list stays in step
        /// only while changes go through this cache.
        /// </summary>
        private readonly System.Collections.ObjectModel.ObservableCollection<Note> AllEventsCache;
        private readonly ObservableCollectionFilterConditionsViewModel<UIEventViewModel> _EventListingFilterConditions;
        /// <summary>
        /// Raw notes for the focused day. They are mirrored into _FocusEventListingFilterConditions
        /// the same way the main cache is mirrored.
        /// </summary>
        private readonly System.Collections.ObjectModel.ObservableCollection<Note> AllFocusEventsCache;
        private readonly ObservableCollectionFilterConditionsViewModel<UIEventViewModel> _FocusEventListingFilterConditions;
        /// <summary>
        /// Serializes Refresh and RefreshFocus, so the two caches are never rebuilt at the same
        /// time by different threads.
        /// </summary>
        private readonly object RefreshLock = new object();
        /// <summary>
        /// Count of refreshes in progress. It is changed with Interlocked, so overlapping refreshes
        /// keep IsRefreshing true until the last one ends.
        /// </summary>
        private int _IsRefreshing;
        private readonly System.Timers.Timer _RefreshTimer;
        /// <summary>
        /// Set by the date range setters and consumed by RefreshCore, which resets it even when the
        /// refresh fails.
        /// </summary>
        private bool NeedsFullRefresh;
        private bool NeedsFullFocusRefresh;
        /// <summary>
        /// Guards NextEvent between RefreshCore, which writes it, and AlertTimer_Elapsed, which
        /// reads it on a timer thread.
        /// </summary>
        private readonly object AlertLock = new object();
        private readonly System.Timers.Timer _AlertTimer;
        /// <summary>
        /// Earliest upcoming event that armed the alert timer. It is null when no candidate lies
        /// within two refresh periods.
        /// </summary>
        private UIEventViewModel NextEvent;
        private bool _ShowAllEvents;
        private System.DateTime _DisplayDate;
        private System.DateTime _SelectedDate;
        private System.DateTime _MinDateRange;
        private System.DateTime _MaxDateRange;
        private System.DateTime _DateRangeStart;
        private System.DateTime _DateRangeEnd;
        /// <summary>
        /// Chooses which list the refresh, edit, delete and add commands act on: the focused day
        /// when true, the main range otherwise.
        /// </summary>
        private bool _IsFocusingDate;
        private System.DateTime _FocusDateRangeStart;
        private System.DateTime _FocusDateRangeEnd;
        private readonly DelegateCommand _ToggleShowAllEventsCommand;
        private readonly DelegateCommand _AddEventCommand;
        private readonly DelegateCommand _EditEventCommand;
        private readonly DelegateCommand _DeleteEventCommand;
        private readonly DelegateCommand _RefreshCommand;
        private readonly DelegateCommand _FocusDateRangeCommand;
        private readonly DelegateCommand _RestoreDateRangeCommand;
        private readonly DelegateCommand _SelectTodayCommand;

        /// <summary>
        /// The refresh timer is created stopped. It first starts when StartRefreshTimer runs, which
        /// TryRefresh does after every async refresh.
        /// </summary>
        public UserEventsViewModel() {
            _RefreshTimer = new System.Timers.Timer(REFRESHTIMER_DURATION);
            _RefreshTimer.Elapsed += RefreshTimer_Elapsed;

            _AlertTimer = new System.Timers.Timer();
            _AlertTimer.Elapsed += AlertTimer_Elapsed;

            _ToggleShowAllEventsCommand = new DelegateCommand(DoToggleShowAllEventsCommand, CanDoToggleShowAllEventsCommand);
            _AddEventCommand = new DelegateCommand(DoAddEventCommand, CanDoAddEventCommand);
            _EditEventCommand = new DelegateCommand(DoEditEventCommand, CanDoEditEventCommand);
            _DeleteEventCommand = new DelegateCommand(DoDeleteEventCommand, CanDoDeleteEventCommand);
            _RefreshCommand = new DelegateCommand(DoRefreshCommand, CanDoRefreshCommand);
            _RestoreDateRangeCommand = new DelegateCommand(DoRestoreDateRangeCommand, CanDoRestoreDateRangeCommand);
            _FocusDateRangeCommand = new DelegateCommand(DoFocusDateRangeCommand, CanDoFocusDateRangeCommand);
            _SelectTodayCommand = new DelegateCommand(DoSelectTodayCommand, CanDoSelectTodayCommand);

            // Both caches get their handlers before any item is added, so every note RefreshCore
            // adds produces view models.
            AllEventsCache = new System.Collections.ObjectModel.ObservableCollection<Note>();
            AllEventsCache.CollectionChanged += AllEventsCache_CollectionChanged;

            AllFocusEventsCache = new System.Collections.ObjectModel.ObservableCollection<Note>();
            AllFocusEventsCache.CollectionChanged += AllFocusEventsCache_CollectionChanged;

            // Both listings share the same selection and item handlers. The selection handler
            // tells them apart by sender.
            _EventListingFilterConditions = new ObservableCollectionFilterConditionsViewModel<UIEventViewModel>();
            _EventListingFilterConditions.SelectedItemChanged += EventsFilterConditions_SelectedItemChanged;
            _EventListingFilterConditions.AllItemsCollectionChanged += EventsFilterConditions_AllItemsCollectionChanged;
            _EventListingFilterConditions.AdditionalFilter = EventListingFilterConditions_AdditionalFilter;
            // The sort and group use property names resolved at run time, so they must match
            // UIEventViewModel members. Grouping on EffectiveDateDate puts all occurrences of a
            // day under one header.
            _EventListingFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription("EffectiveDate", ListSortDirection.Ascending));
            _EventListingFilterConditions.AllItemsView.GroupDescriptions.Add(new PropertyGroupDescription("EffectiveDateDate"));

            _FocusEventListingFilterConditions = new ObservableCollectionFilterConditionsViewModel<UIEventViewModel>();
            _FocusEventListingFilterConditions.SelectedItemChanged += EventsFilterConditions_SelectedItemChanged;
            _FocusEventListingFilterConditions.AllItemsCollectionChanged += EventsFilterConditions_AllItemsCollectionChanged;
            _FocusEventListingFilterConditions.AdditionalFilter = FocusEventListingFilterConditions_AdditionalFilter;
            _FocusEventListingFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription("EffectiveDate", ListSortDirection.Ascending));
            _FocusEventListingFilterConditions.AllItemsView.GroupDescriptions.Add(new PropertyGroupDescription("EffectiveDateDate"));

            _DisplayDate = System.DateTime.Today;
            _SelectedDate = System.DateTime.Today;
            // Fixed, read-only bounds exposed through MinDateRange and MaxDateRange.
            _MinDateRange = new System.DateTime(1900, 1, 1);
            _MaxDateRange = new System.DateTime(2079, 6, 6);

            // The default main range runs from a week before today to the same day next month. For
            // example, a today of day 15 gives a start on day 8 and an end on day 15 of the next
            // month. The focus range defaults to today only.
            System.DateTime today = System.DateTime.Today;
            _DateRangeStart = today.AddDays(-7.0);
            _DateRangeEnd = today.AddMonths(1);
            _FocusDateRangeStart = today;
            _FocusDateRangeEnd = today.AddDays(1.0);

            // These are singleton events, so OnDispose must unsubscribe. Otherwise the singletons
            // keep this instance reachable and keep calling it.
            ActiveCompanyViewModel.Instance.SelectedCompanyChanged += ActiveCompanyViewModel_SelectedCompanyChanged;
            AccessManager.PermissionsChanged += AccessManager_PermissionsChanged;
        }

        public bool ShowAllEvents {
            get {
                return _ShowAllEvents;
            }
            // The setter is private, so only the toggle command changes the value. Any change
            // starts an incremental refresh of the main list, and of the focus list while a day is
            // focused.
            private set {
                if (_ShowAllEvents == value) {
                    return;
                }
                _ShowAllEvents = value;
                OnPropertyChanged(() => this.ShowAllEvents);
                RefreshAsync();
                if (IsFocusingDate) {
                    RefreshFocusAsync();
                }
            }
        }

        public System.DateTime DisplayDate {
            get { return _DisplayDate; }
            set {
                if (_DisplayDate == value) {
                    return;
                }
                _DisplayDate = value;
                OnPropertyChanged(() => this.DisplayDate);
            }
        }

        /// <summary>
        /// Setting it starts no refresh. DoFocusDateRangeCommand reads it to pick the day to focus,
        /// and CanDoSelectTodayCommand compares it with today.
        /// </summary>
        public System.DateTime SelectedDate {
            get { return _SelectedDate; }
            set {
                if (_SelectedDate == value) {
                    return;
                }
                _SelectedDate = value;
                OnPropertyChanged(() => this.SelectedDate);
            }
        }

        /// <summary>
        /// Changing the start only flags NeedsFullRefresh and starts no refresh. The next refresh
        /// of any kind then reloads the whole main cache.
        /// </summary>
        public System.DateTime DateRangeStart {
            get { return _DateRangeStart; }
            set {
            if (_DateRangeStart == value) {
                    return;
                }
                _DateRangeStart = value;
                OnPropertyChanged(() => this.DateRangeStart);
                NeedsFullRefresh = true;
            }
        }

        /// <summary>
        /// Like DateRangeStart, a change here only flags the next main refresh as a full reload.
        /// </summary>
        public System.DateTime DateRangeEnd {
            get { return _DateRangeEnd; }
            set {
                if (_DateRangeEnd == value) {
                    return;
                }
                _DateRangeEnd = value;
                OnPropertyChanged(() => this.DateRangeEnd);
                NeedsFullRefresh = true;
            }
        }

        public System.DateTime MinDateRange {
            get { return _MinDateRange; }
        }

        public System.DateTime MaxDateRange {
            get { return _MaxDateRange; }
        }

        /// <summary>
        /// The public setter only raises a change notification. The focus and restore commands pair
        /// it with the matching refresh.
        /// </summary>
        public bool IsFocusingDate {
            get { return _IsFocusingDate; }
            set {
                if (_IsFocusingDate == value) {
                    return;
                }
                _IsFocusingDate = value;
                OnPropertyChanged(() => this.IsFocusingDate);
            }
        }

        /// <summary>
        /// Set only by DoFocusDateRangeCommand, to midnight of the selected day. The end is set to
        /// the following midnight.
        /// </summary>
        public System.DateTime FocusDateRangeStart {
            get { return _FocusDateRangeStart; }
            private set {
                if (_FocusDateRangeStart == value) {
                    return;
                }
                _FocusDateRangeStart = value;
                OnPropertyChanged(() => this.FocusDateRangeStart);
            }
        }

        public System.DateTime FocusDateRangeEnd {
            get { return _FocusDateRangeEnd; }
            private set {
                if (_FocusDateRangeEnd == value) {
                    return;
                }
                _FocusDateRangeEnd = value;
                OnPropertyChanged(() => this.FocusDateRangeEnd);
            }
        }

        public ObservableCollectionFilterConditionsViewModel<UIEventViewModel> EventListingFilterConditions {
            get { return _EventListingFilterConditions; }
        }

        /// <summary>
        /// Snapshot of EffectiveDate, time included, for every item in AllItems rather than the
        /// filtered view. It therefore includes past and hidden occurrences. RefreshCore raises its
        /// change notification after every main refresh.
        /// </summary>
        public IEnumerable<System.DateTime> HighlightedDates {
            get { return EventListingFilterConditions.AllItems.Select(o => o.EffectiveDate).ToArray(); }
        }

        public ObservableCollectionFilterConditionsViewModel<UIEventViewModel> FocusEventListingFilterConditions {
            get { return _FocusEventListingFilterConditions; }
        }

        /// <summary>
        /// Setting true increments and setting false decrements the counter, so calls must be
        /// paired as Refresh and RefreshFocus do in try and finally. The notification is raised on
        /// every set, even when the visible value does not change.
        /// </summary>
        public bool IsRefreshing {
            get { return _IsRefreshing > 0; }
            set {
                if (value) {
                    Interlocked.Increment(ref _IsRefreshing);
                } else {
                    Interlocked.Decrement(ref _IsRefreshing);
                }
                OnPropertyChanged(() => this.IsRefreshing);
            }
        }

        public ICommand ToggleShowAllEventsCommand {
            get { return _ToggleShowAllEventsCommand; }
        }

        public ICommand RefreshCommand {
            get { return _RefreshCommand; }
        }

        public ICommand AddEventCommand {
            get { return _AddEventCommand; }
        }

        public ICommand EditEventCommand {
            get { return _EditEventCommand; }
        }

        public ICommand DeleteEventCommand {
            get { return _DeleteEventCommand; }
        }

        public ICommand FocusDateRangeCommand {
            get { return _FocusDateRangeCommand; }
        }

        public ICommand RestoreDateRangeCommand {
            get { return _RestoreDateRangeCommand; }
        }

        public ICommand SelectTodayCommand {
            get { return _SelectTodayCommand; }
        }

        /// <summary>
        /// Read from AccessManager on every get. The permissions handler below raises its change
        /// notification.
        /// </summary>
        public bool IsAdmin {
            get { return AccessManager.IsAdmin; }
        }

        private void AccessManager_PermissionsChanged(object sender, NORDABEX.UMS.SDK.Common.ChangingEventArgs<DataTable> e) {
            OnPropertyChanged(() => this.IsAdmin);
        }

        /// <summary>
        /// Turns main-cache Add and Remove into view model creation or removal. Recurrences are
        /// expanded over the DateRangeStart and DateRangeEnd values current at the time of the
        /// change. Other actions, such as Reset, leave the listing unchanged.
        /// </summary>
        private void AllEventsCache_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            switch (e.Action) {
                case NotifyCollectionChangedAction.Add:
                    OnEventModelsAdded(e.NewItems.Cast<Note>(), EventListingFilterConditions, DateRangeStart, DateRangeEnd);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    OnEventModelsRemoved(e.OldItems.Cast<Note>(), EventListingFilterConditions);
                    break;
            }
        }

        /// <summary>
        /// Same translation for the focus cache, expanding recurrences only over the focused day's
        /// range.
        /// </summary>
        private void AllFocusEventsCache_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            switch (e.Action) {
                case NotifyCollectionChangedAction.Add:
                    OnEventModelsAdded(e.NewItems.Cast<Note>(), FocusEventListingFilterConditions, FocusDateRangeStart, FocusDateRangeEnd);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    OnEventModelsRemoved(e.OldItems.Cast<Note>(), FocusEventListingFilterConditions);
                    break;
            }
        }

        /// <summary>
        /// Moves the calendar to the day of the newly selected item. This is skipped while a
        /// refresh runs, so the re-selection RefreshCore makes after rebuilding the list does not
        /// move the calendar.
        /// </summary>
        private void EventsFilterConditions_SelectedItemChanged(object sender, System.EventArgs e) {
            var ec = sender as ObservableCollectionFilterConditionsViewModel<UIEventViewModel>;
            if (ec == null) {
                return;
            }
            UIEventViewModel item = ec.SelectedItem;
            if (!IsRefreshing && item != null) {
                DisplayDate = item.EffectiveDateDate;
                SelectedDate = item.EffectiveDateDate;
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void EventsFilterConditions_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            switch (e.Action) {
                case NotifyCollectionChangedAction.Add:
                    foreach (UIEventViewModel newEvent in e.NewItems) {
                        newEvent.PropertyChanged += UIEventViewModel_PropertyChanged;
                        newEvent.RequestViewAttachment += UIEventViewModel_RequestViewAttachment;
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (UIEventViewModel oldEvent in e.OldItems) {
                        oldEvent.PropertyChanged -= UIEventViewModel_PropertyChanged;
                        oldEvent.RequestViewAttachment -= UIEventViewModel_RequestViewAttachment;
                    }
                    break;
            }
        }

        /// <summary>
        /// Main-list filter. It rejects anything that is not an EventViewModel, hidden items, and
        /// items whose date part is before today. For example, an occurrence at 23:00 yesterday is
        /// dropped and one at 00:30 today is kept. Rejected items stay in AllItems and
        /// HighlightedDates.
        /// </summary>
        private bool EventListingFilterConditions_AdditionalFilter(object item) {
            var x = item as EventViewModel;
            if (x == null) {
                return false;
            }

            if (!x.IsDisplayed) {
                return false;
            }

            return x.EffectiveDateDate >= System.DateTime.Today;
        }

        /// <summary>
        /// Focus-list filter. Every EventViewModel passes, including hidden and past ones. The
        /// focus range is already one day through the server query and recurrence expansion.
        /// </summary>
        private bool FocusEventListingFilterConditions_AdditionalFilter(object item) {
            var x = item as EventViewModel;
            if (x == null) {
                return false;
            }

            return true;
        }

        private void UIEventViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
        }

        /// <summary>
        /// Opens the editor for the item's model passed through CloneEx, with attachments shown on
        /// open. EditEventCore refreshes the active list when the dialog closes.
        /// </summary>
        private void UIEventViewModel_RequestViewAttachment(object sender, EventArgs e) {
            var uiEventViewModel = sender as UIEventViewModel;
            if (uiEventViewModel == null) {
                return;
            }
            var eventViewModel = new EventViewModel(uiEventViewModel.Model.CloneEx());
            EditEventCore(eventViewModel, true);
        }

        /// <summary>
        /// A company change refreshes the main list, and also the focus list while a day is
        /// focused. Both refreshes are incremental unless a full refresh was already flagged.
        /// </summary>
        private void ActiveCompanyViewModel_SelectedCompanyChanged(object sender, System.EventArgs e) {
            RefreshAsync();
            if (IsFocusingDate) {
                RefreshFocusAsync();
            }
        }

        /// <summary>
        /// Ignores ticks after disposal or after the timer was stopped. The timer is stopped during
        /// the refresh so a slow refresh cannot overlap the next tick, and it restarts in finally.
        /// Errors are published rather than shown in a message box.
        /// </summary>
        private void RefreshTimer_Elapsed(object sender, System.EventArgs e) {
            if (IsDisposing || IsDisposed || !_RefreshTimer.Enabled) {
                return;
            }
            StopRefreshTimer();
            try {
                SilentRefresh();
                if (IsFocusingDate) {
                    SilentRefreshFocus();
                }
            } finally {
                StartRefreshTimer();
            }
        }

        /// <summary>
        /// Stops the timer so one arming gives at most one notification. The refresh in finally
        /// runs even when NextEvent is null, and it re-arms the timer for the following event.
        /// </summary>
        private void AlertTimer_Elapsed(object sender, ElapsedEventArgs e) {
            if (IsDisposing || IsDisposed || !_AlertTimer.Enabled) {
                return;
            }
            _AlertTimer.Stop();
            try {
                UIEventViewModel nextEvent;
                lock (AlertLock) {
                    nextEvent = NextEvent;
                }
                if (nextEvent == null) {
                    return;
                }
                this.Invoke(EventNotificationController.NotifyUser, nextEvent);
            } finally {
                RefreshAsync();
            }
        }

        /// <summary>
        /// Starting after a stop begins a new full period of REFRESHTIMER_DURATION.
        /// </summary>
        public void StartRefreshTimer() {
            _RefreshTimer.Start();
        }

        public void StopRefreshTimer() {
            _RefreshTimer.Stop();
        }

        /// <summary>
        /// Stopping then starting resets the countdown to a full period.
        /// </summary>
        public void RestartRefreshTimer() {
            StopRefreshTimer();
            StartRefreshTimer();
        }

        /// <summary>
        /// Runs synchronously on the calling thread and holds RefreshLock for the remote calls and
        /// cache update, so a second refresh waits. IsRefreshing makes the CanDo checks return
        /// false for most commands until it ends.
        /// </summary>
        internal void Refresh() {
            lock (RefreshLock) {
                IsRefreshing = true;
                UseWaitCursor = true;
                try {
                    RefreshCore();
                } finally {
                    UseWaitCursor = false;
                    IsRefreshing = false;
                }
            }
            this.RaiseEvent(Refreshed);
        }

        /// <summary>
        /// Starts a new background thread for each call and returns at once. Concurrent calls queue
        /// on RefreshLock. Background threads do not keep the process alive.
        /// </summary>
        public void RefreshAsync() {
            var thread = new Thread(TryRefresh) {
                IsBackground = true
            };
            thread.Start();
        }

        [DebuggerStepThrough()]
        private void TryRefresh() {
            StopRefreshTimer();
            try {
                Refresh();
            } catch (FacadeException ex) {
                this.ShowMessageBox(ex);
            } catch (Exception ex) {
                this.ShowMessageBox(ex, ErrorType.None);
            } finally {
                StartRefreshTimer();
            }
        }

        /// <summary>
        /// Used by the timer path: any exception goes to Publisher instead of the user.
        /// </summary>
        private void SilentRefresh() {
            try {
                Refresh();
            } catch (Exception ex) {
                Publisher.Publish(ex);
            }
        }

        /// <summary>
        /// Takes the same RefreshLock as Refresh, so a main refresh and a focus refresh never
        /// interleave.
        /// </summary>
        internal void RefreshFocus() {
            lock (RefreshLock) {
                IsRefreshing = true;
                UseWaitCursor = true;
                try {
                    RefreshFocusCore();
                } finally {
                    UseWaitCursor = false;
                    IsRefreshing = false;
                }
            }
            this.RaiseEvent(Refreshed);
        }

        public void RefreshFocusAsync() {
            var thread = new Thread(TryRefreshFocus) {
                IsBackground = true
            };
            thread.Start();
        }

        /// <summary>
        /// Reports errors the same way as TryRefresh but does not stop or restart the refresh
        /// timer.
        /// </summary>
        [DebuggerStepThrough()]
        private void TryRefreshFocus() {
            try {
                RefreshFocus();
            } catch (FacadeException ex) {
                this.ShowMessageBox(ex);
            } catch (Exception ex) {
                this.ShowMessageBox(ex, ErrorType.None);
            }
        }

        private void SilentRefreshFocus() {
            try {
                RefreshFocus();
            } catch (Exception ex) {
                Publisher.Publish(ex);
            }
        }

        /// <summary>
        /// Refreshes only the list currently in view, chosen by IsFocusingDate.
        /// </summary>
        private void DoRefreshCommand() {
            if (!CanDoRefreshCommand()) {
                return;
            }
            if (!IsFocusingDate) {
                RefreshAsync();
            } else {
                RefreshFocusAsync();
            }
        }

        private bool CanDoRefreshCommand() {
            return !IsRefreshing;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void RefreshCore() {
            try {
                try {
                    RefreshCore(EventListingFilterConditions, AllEventsCache, NeedsFullRefresh, DateRangeStart, DateRangeEnd, ShowAllEvents);
                } finally {
                    NeedsFullRefresh = false;
                }
                // NextEvent is cleared first. If no event qualifies, an alert timer armed by an
                // earlier refresh then finds null and only triggers a refresh.
                lock (AlertLock) {
                    NextEvent = null;
                    System.DateTime now = System.DateTime.Now;
                    var allItems = EventListingFilterConditions.AllItems.Cast<UIEventViewModel>();
                    // Candidates are displayed, assigned, non-broadcast items strictly later than
                    // now, taken from AllItems. Upcoming occurrences of recurring events therefore
                    // count, and the earliest EffectiveDate wins.
                    var item = allItems.Where(o => o.IsDisplayed && !(o is BroadcastMessageEventViewModel)).Where(o => !o.IsNotAssigned && o.EffectiveDate > now).OrderBy(o => o.EffectiveDate).FirstOrDefault();
                    if (item == null) {
                        return;
                    }
                    // Only events starting within two refresh periods (2 x 300000 ms) arm the
                    // alert, so no event can fall between two timer refreshes; anything later is
                    // left to a following timer refresh, which runs every 300000 ms (5
                    // minutes). Example: an event 90 seconds away sets Interval to 90000.
                    double cooldown = (item.EffectiveDate - now).TotalMilliseconds;
                    if (cooldown > 2.0 * REFRESHTIMER_DURATION) {
                        return;
                    }
                    // The timer is stopped before Interval changes and started after, so the
                    // countdown runs from the new value. Because the start is in finally, a
                    // failing assignment still arms the timer with its previous interval.
                    _AlertTimer.Stop();
                    try {
                        _AlertTimer.Interval = cooldown;
                    } finally {
                        NextEvent = item;
                        _AlertTimer.Start();
                    }
                }
            } finally {
                OnPropertyChanged(() => this.HighlightedDates);
            }
        }

        /// <summary>
        /// Unlike the main path, this never touches NextEvent or the alert timer, and it does not
        /// notify HighlightedDates.
        /// </summary>
        private void RefreshFocusCore() {
            try {
                RefreshCore(FocusEventListingFilterConditions, AllFocusEventsCache, NeedsFullFocusRefresh, FocusDateRangeStart, FocusDateRangeEnd, ShowAllEvents);
            } finally {
                NeedsFullFocusRefresh = false;
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [DebuggerStepThrough()]
        private void RefreshCore(ObservableCollectionFilterConditionsViewModel<UIEventViewModel> filterConditions, System.Collections.ObjectModel.ObservableCollection<Note> eventCache, bool fullRefresh, System.DateTime startDate, System.DateTime endDate, bool showAllEvents) {
            if (filterConditions == null) {
                throw new ArgumentNullException("filterConditions");
            }
            if (eventCache == null) {
                throw new ArgumentNullException("eventCache");
            }
            // Keeps the selected EventID, or 0 when nothing is selected, because the view models
            // are rebuilt and the selection must be restored by ID.
            int prevSelectedItemID = (filterConditions.SelectedItem != null ? filterConditions.SelectedItem.EventID : 0);
            // This is empty on a full refresh. Together with the fullRefresh checks below, every
            // returned note then counts as new.
            int[] existingEventIDs = (!fullRefresh ? eventCache.Select(o => o.NoteID).ToArray() : new int[0]);

            // Broadcast messages are fetched for the user alone. Neither the date range nor
            // showAllEvents is passed.
            ModelCollection<BroadcastMessage> broadcastMessageModels = RemoteObjects.Invoke<ICompany, ModelCollection<BroadcastMessage>>(r => r.GetBroadcastMessagesForUser(AccessManager.UserIDNo));
            int[] broadcastMessageModelIDs = broadcastMessageModels.Select(o => o.NoteID).ToArray();
            IEnumerable<EventModelDiff> broadcastMessageModelDiffs = (!fullRefresh
                                                                             ? eventCache.Join(broadcastMessageModels, o => o.NoteID, m => m.NoteID, (o, m) => { return new EventModelDiff() {
                                                                                                                                                                    CacheModel = o,
                                                                                                                                                                    Model = m
                                                                                                                                                                }; })
                                                                             : new EventModelDiff[] {});
            IEnumerable<Note> newBroadcastMessageModels = broadcastMessageModels.Where(o => fullRefresh || !existingEventIDs.Contains(o.NoteID)).Cast<Note>();
            // Only BroadcastMessage entries are tested here, so cached events are never dropped
            // for being absent from the message list.
            IEnumerable<Note> deletedBroadcastMessageModels = eventCache.Where(o => o is BroadcastMessage && (fullRefresh || !broadcastMessageModelIDs.Contains(o.NoteID)));

            // Events for the user between startDate and endDate, with the showAllEvents flag
            // passed through to the service.
            ModelCollection<Event> eventModels = RemoteObjects.Invoke<ICommonUtils, ModelCollection<Event>>(r => r.EventListForUser(AccessManager.UserIDNo, startDate, endDate, showAllEvents));
            int[] eventModelIDs = eventModels.Select(o => o.EventID).ToArray();
            IEnumerable<EventModelDiff> eventModelDiffs = (!fullRefresh
                                                              ? eventCache.Join(eventModels, o => o.NoteID, m => m.NoteID, (o, m) => { return new EventModelDiff() {
                                                                                                                                                                    CacheModel = o,
                                                                                                                                                                    Model = m
                                                                                                                                                                }; })
                                                              : new EventModelDiff[] {});
            IEnumerable<Note> newEventModels = eventModels.Where(o => fullRefresh || !existingEventIDs.Contains(o.NoteID)).Cast<Note>();
            IEnumerable<Note> deletedEventModels = eventCache.Where(o => o is Event && (fullRefresh || !eventModelIDs.Contains(o.NoteID)));

            // Events and broadcast messages are merged into single add, remove and compare sets,
            // so the cache is updated in one pass.
            Note[] newEventCacheModels = newEventModels.Union(newBroadcastMessageModels).ToArray();
            Note[] deletedEventCacheModels = deletedEventModels.Union(deletedBroadcastMessageModels).ToArray();
            EventModelDiff[] eventCacheModelDiffs = eventModelDiffs.Union(broadcastMessageModelDiffs).ToArray();

            // The cache changes run inside DeferUpdate, and ApplyFilter runs once afterwards.
            // Removals come before additions, so on a full refresh the old view models are gone
            // before the new ones are built.
            using (filterConditions.DeferUpdate()) {
                eventCache.RemoveRange(deletedEventCacheModels);
                eventCache.AddRange(newEventCacheModels);
                foreach (EventModelDiff diff in eventCacheModelDiffs) {
                    // A changed note is removed and re-added rather than edited in place. The
                    // Remove handler drops every view model with its NoteID, and the Add handler
                    // builds fresh ones from the server model.
                    if (IsExistingNoteChanged(diff.Model, diff.CacheModel)) {
                        eventCache.Remove(diff.CacheModel);
                        eventCache.Add(diff.Model);
                    }
                }
            }
            filterConditions.ApplyFilter();

            // Re-selects the first item in view order with the previous EventID. For a recurring
            // event this is its earliest occurrence. If none is found, the selection is left to
            // the view.
            if (prevSelectedItemID > 0) {
                var newRetail = filterConditions.AllItemsView.Cast<EventViewModel>().Where(o => o.EventID == prevSelectedItemID).FirstOrDefault();
                if (newRetail != null) {
                    filterConditions.AllItemsView.MoveCurrentTo(newRetail);
                }
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private bool IsExistingNoteChanged(Note op1, Note op2) {
            if (op1.RowVersion == null || op2.RowVersion == null) {
                return true;
            }
            if (!op1.RowVersion.IsEqualBytes(op2.RowVersion)) {
                return true;
            }
            if (op1 is Event && op2 is Event) {
                Event v1 = op1 as Event, v2 = op2 as Event;
                if (v1.HasAttachments != v2.HasAttachments ||
                    v1.IsOnlyAssignedUser != v2.IsOnlyAssignedUser) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Events are expanded into occurrences within startDate and endDate, and broadcast
        /// messages become one view model each. Any other Note type is ignored.
        /// </summary>
        private void OnEventModelsAdded(IEnumerable<Note> notes, ObservableCollectionFilterConditionsViewModel<UIEventViewModel> filterConditions, System.DateTime startDate, System.DateTime endDate) {
            if (notes == null) {
                throw new ArgumentNullException("notes");
            }
            if (filterConditions == null) {
                throw new ArgumentNullException("filterConditions");
            }
            foreach (Note item in notes) {
                if (item is Event) {
                    filterConditions.AllItems.AddRange(CreateUIEventViewModels(item as Event, startDate, endDate));
                } else if (item is BroadcastMessage) {
                    filterConditions.AllItems.Add(CreateUIEventViewModel(item as BroadcastMessage));
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031")]
        private IEnumerable<UIEventViewModel> CreateUIEventViewModels(Event eventModel, System.DateTime startDate, System.DateTime endDate) {
            if (eventModel == null) {
                throw new ArgumentNullException("eventModel");
            }
            // An inverted range throws here, inside the cache CollectionChanged handler, so the
            // exception surfaces from the cache AddRange in RefreshCore.
            if (endDate < startDate) {
                throw new InvalidOperationException("Invalid date range.");
            }
            FrequencyType frequencyType = (eventModel.Frequency != null ? eventModel.Frequency.FrequencyID.ToEnum<FrequencyType>() : FrequencyType.None);
            switch (frequencyType) {
                case FrequencyType.None:
                    return new UIEventViewModel[] {new UIEventViewModel(eventModel)};
                case FrequencyType.Daily:
                case FrequencyType.Weekly:
                case FrequencyType.Monthly:
                case FrequencyType.Yearly:
                    var result = new List<UIEventViewModel>();
                    IEnumerable<System.DateTime> eventDates = GetFrequencyDateRange(frequencyType, eventModel.EffectiveDate, eventModel.ExpirationDate, eventModel.IsExpiring,
                                                                                    eventModel.Interval, eventModel.DaysOfWeek, startDate, endDate);
                    System.DateTime today = System.DateTime.Today;
                    int repeatCount = 0;
                    foreach (System.DateTime i in eventDates) {
                        Event cloneEvent = eventModel.CloneEx();
                        cloneEvent.EffectiveDate = i;
                        UIEventViewModel viewModel = new UIEventViewModel(cloneEvent);
                        // Among occurrences dated today or later, the first REPEAT_MAXCOUNT are
                        // showable and later ones are not. For a daily event, today through six
                        // days ahead are showable and the eighth upcoming day onward is not.
                        if (i.Date >= today) {
                            viewModel.IsShowable = (++repeatCount <= REPEAT_MAXCOUNT);
                        }
                        result.Add(viewModel);
                    }
                    return result;

                default:
                    throw new NotSupportedException(frequencyType.ToString());
            }
        }

        /// <summary>
        /// Walks forward from effectiveDate, keeping its time of day, until past endDate's day or,
        /// when isExpiring, past the expiration. Only dates between startDate and endDate are
        /// collected. The walk starts at effectiveDate even when that is long before startDate, so
        /// earlier occurrences are stepped through and skipped.
        /// </summary>
        private IEnumerable<System.DateTime> GetFrequencyDateRange(FrequencyType frequencyType, System.DateTime effectiveDate, System.DateTime expirationDate, bool isExpiring,
                                                                   int interval, EventDayOfWeek eventDayOfWeek, System.DateTime startDate, System.DateTime endDate) {
            // A non-positive interval is treated as 1, so every loop below advances.
            if (interval <= 0) {
                interval = 1;
            }
            var result = new List<System.DateTime>();
            // A real expiration is moved to the next midnight, so occurrences at any time on the
            // expiration day pass the currentDate <= expirationDate test. The DateTime.MaxValue
            // date is left alone because adding a day to it would throw
            // ArgumentOutOfRangeException.
            bool isMaxExpirationDate = (expirationDate.Date >= System.DateTime.MaxValue.Date);
            if (!isMaxExpirationDate) {
                expirationDate = expirationDate.Date.AddDays(1.0);
            }
            System.DateTime currentDate = effectiveDate;
            switch (frequencyType) {
                case FrequencyType.Daily:
                    var intervalD = System.Convert.ToDouble(interval);
                    // The loop compares date parts with endDate, but the inner test uses full
                    // timestamps. If endDate is midnight of day E, a 09:00 occurrence on E is
                    // visited yet rejected, because 09:00 is later than midnight.
                    while (currentDate.Date <= endDate.Date && (!isExpiring || currentDate <= expirationDate)) {
                        if (startDate <= currentDate && currentDate <= endDate) {
                            result.Add(currentDate);
                        }
                        currentDate = currentDate.AddDays(intervalD);
                    }
                    break;

                case FrequencyType.Weekly:
                    // Weekly walks one day at a time, keeping days whose weekday flag is set.
                    // After every seven days walked it skips interval minus one weeks. With
                    // interval 2, seven days are checked and seven skipped. Weeks count from
                    // effectiveDate's weekday, not from a calendar week start.
                    var intervalW = (7.0*System.Convert.ToDouble(interval - 1));
                    uint dayCounter = 0u;
                    while (currentDate.Date <= endDate.Date && (!isExpiring || currentDate <= expirationDate)) {
                        if (startDate <= currentDate && currentDate <= endDate && IsDayOfWeek(currentDate.DayOfWeek, eventDayOfWeek)) {
                            result.Add(currentDate);
                        }
                        currentDate = currentDate.AddDays(1.0);
                        dayCounter++;
                        // The threshold only tests whether the skip is nonzero, which is the case
                        // when interval is above 1.
                        if (dayCounter%7 == 0 && Math.Abs(intervalW) > 0.001) {
                            currentDate = currentDate.AddDays(intervalW);
                        }
                    }
                    break;

                case FrequencyType.Monthly:
                    while (currentDate.Date <= endDate.Date && (!isExpiring || currentDate <= expirationDate)) {
                        if (startDate <= currentDate && currentDate <= endDate) {
                            result.Add(currentDate);
                        }
                        // Each step starts from the previous result, so an event on the 31st moves
                        // to the last day of a shorter month and keeps that smaller day number
                        // afterwards.
                        currentDate = currentDate.AddMonths(interval);
                    }
                    break;

                case FrequencyType.Yearly:
                    while (currentDate.Date <= endDate.Date && (!isExpiring || currentDate <= expirationDate)) {
                        if (startDate <= currentDate && currentDate <= endDate) {
                            result.Add(currentDate);
                        }
                        // For the same reason, a leap-day event moves to the 28th in a common year
                        // and stays on the 28th.
                        currentDate = currentDate.AddYears(interval);
                    }
                    break;

                default:
                    throw new NotSupportedException(frequencyType.ToString());
            }
            return result;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private bool IsDayOfWeek(DayOfWeek dayOfWeek, EventDayOfWeek eventDayOfWeek) {
            switch (dayOfWeek) {
                case DayOfWeek.Monday:
                    return eventDayOfWeek.HasFlag(EventDayOfWeek.Monday);

                case DayOfWeek.Tuesday:
                    return eventDayOfWeek.HasFlag(EventDayOfWeek.Tuesday);

                case DayOfWeek.Wednesday:
                    return eventDayOfWeek.HasFlag(EventDayOfWeek.Wednesday);

                case DayOfWeek.Thursday:
                    return eventDayOfWeek.HasFlag(EventDayOfWeek.Thursday);

                case DayOfWeek.Friday:
                    return eventDayOfWeek.HasFlag(EventDayOfWeek.Friday);

                case DayOfWeek.Saturday:
                    return eventDayOfWeek.HasFlag(EventDayOfWeek.Saturday);

                case DayOfWeek.Sunday:
                    return eventDayOfWeek.HasFlag(EventDayOfWeek.Sunday);
            }
            throw new NotSupportedException(dayOfWeek.ToString());
        }

        [SuppressMessage("Microsoft.Design", "CA1031")]
        private UIEventViewModel CreateUIEventViewModel(BroadcastMessage broadcastMessageModel) {
            if (broadcastMessageModel == null) {
                throw new ArgumentNullException("broadcastMessageModel");
            }

            return new BroadcastMessageEventViewModel(broadcastMessageModel);
        }

        /// <summary>
        /// Removes every view model whose NoteID matches, so all occurrences of a recurring event
        /// leave together.
        /// </summary>
        private void OnEventModelsRemoved(IEnumerable<Note> notes, ObservableCollectionFilterConditionsViewModel<UIEventViewModel> filterConditions) {
            if (notes == null) {
                throw new ArgumentNullException("notes");
            }
            if (filterConditions == null) {
                throw new ArgumentNullException("filterConditions");
            }
            foreach (Note item in notes) {
                UIEventViewModel[] oldEvents = filterConditions.AllItems.Where(o => o.NoteID == item.NoteID).ToArray();
                filterConditions.AllItems.RemoveRange(oldEvents);
            }
        }

        private void DoToggleShowAllEventsCommand() {
            if (!CanDoToggleShowAllEventsCommand()) {
                return;
            }
            ShowAllEvents = !ShowAllEvents;
        }

        /// <summary>
        /// Only admins may toggle, and not while a refresh runs.
        /// </summary>
        private bool CanDoToggleShowAllEventsCommand() {
            return IsAdmin && !IsRefreshing;
        }

        [SuppressMessage("Microsoft.Design", "CA1031")]
        private void DoAddEventCommand() {
            if (!CanDoAddEventCommand()) {
                return;
            }
            System.DateTime effectiveDate;
            System.DateTime expirationDate;
            if (!IsFocusingDate) {
                effectiveDate = System.DateTime.Now.GetNextRoundedHour();
                expirationDate = effectiveDate.Date;
            } else {
                System.DateTime startDate = FocusDateRangeStart;
                System.DateTime now = System.DateTime.Now;
                // While a day is focused, the focused date is combined with the current clock time
                // before rounding, so the proposed time matches the present hour on that day.
                effectiveDate = new System.DateTime(startDate.Year, startDate.Month, startDate.Day, now.Hour, now.Minute, now.Second).GetNextRoundedHour();
                expirationDate = effectiveDate.Date;
            }
            Event eventModel = new Event() {
                                               UserCreated = AccessManager.User.CloneEx(),
                                               DateCreated = System.DateTime.Now,
                                               ExpirationDate = expirationDate,
                                               EffectiveDate = effectiveDate,
                                               Interval = 1,
                                               Frequency = new Frequency() { FrequencyID = (int) FrequencyType.None},
                                               Priority = new Priority() {PriorityID = (int) PriorityType.Medium},
                                               IsDisplayed = true,
                                           };
            EditEventCore(new EventViewModel(eventModel), false);
        }

        private bool CanDoAddEventCommand() {
            return !IsRefreshing;
        }

        [SuppressMessage("Microsoft.Design", "CA1031")]
        private void DoEditEventCommand() {
            if (!CanDoEditEventCommand()) {
                return;
            }
            // IsFocusingDate is read once so the selection and the cache lookup come from the same
            // side.
            bool isFocusingDate = IsFocusingDate;
            UIEventViewModel uiEventViewModel = (!isFocusingDate ? EventListingFilterConditions.SelectedItem : FocusEventListingFilterConditions.SelectedItem);
            if (uiEventViewModel == null) {
                return;
            }
            // The cached Event is found by comparing NoteID with the item's EventID. The editor
            // therefore receives the cached model, not the occurrence copy, so a recurring event
            // opens with its own EffectiveDate rather than the selected occurrence's date.
            Event eventModel = (!isFocusingDate
                                   ? AllEventsCache.Where(o => o.NoteID == uiEventViewModel.EventID).FirstOrDefault() as Event
                                   : AllFocusEventsCache.Where(o => o.NoteID == uiEventViewModel.EventID).FirstOrDefault() as Event);
            if (eventModel == null) {
                return;
            }
            EventViewModel eventViewModel = new EventViewModel(eventModel.CloneEx());
            EditEventCore(eventViewModel, false);
        }

        /// <summary>
        /// Requires an idle state and a selection in the active list. Broadcast messages cannot be
        /// edited.
        /// </summary>
        private bool CanDoEditEventCommand() {
            if (IsRefreshing) {
                return false;
            }
            var item = (!IsFocusingDate ? EventListingFilterConditions.SelectedItem : FocusEventListingFilterConditions.SelectedItem);
            if (item == null) {
                return false;
            }
            if (item is BroadcastMessageEventViewModel) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the editor modally, setting the owner before ShowDialog and clearing it after,
        /// then disposes the window and view model. The active list is refreshed in finally whether
        /// the dialog saved, was cancelled or failed.
        /// </summary>
        private void EditEventCore(EventViewModel eventViewModel, bool showAttachments) {
            try {
                using (var viewModel = new EditEventViewModel()) {
                    viewModel.ShowAttachmentOnInitialized = showAttachments;
                    viewModel.ActiveEvent = eventViewModel;
                    viewModel.InitializeAsync();
                    using (var window = new EditEventWindow()) {
                        window.ViewModel = viewModel;
                        window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        this.SetWindowOwner(window);
                        window.ShowDialog();
                        this.ClearWindowOwner(window);
                    }
                }
            } catch (FacadeException ex) {
                this.ShowMessageBox(ex);
            } catch (Exception ex) {
                this.ShowMessageBox(ex, ErrorType.None);
            } finally {
                if (!IsFocusingDate) {
                    RefreshAsync();
                } else {
                    RefreshFocusAsync();
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031")]
        private void DoDeleteEventCommand() {
            if (!CanDoDeleteEventCommand()) {
                return;
            }
            bool isFocusingDate = IsFocusingDate;
            UIEventViewModel uiEventViewModel = (!isFocusingDate ? EventListingFilterConditions.SelectedItem : FocusEventListingFilterConditions.SelectedItem);
            if (uiEventViewModel == null) {
                return;
            }
            Event cachedEvent = (!isFocusingDate
                                    ? AllEventsCache.Where(o => o.NoteID == uiEventViewModel.EventID).FirstOrDefault() as Event
                                    : AllFocusEventsCache.Where(o => o.NoteID == uiEventViewModel.EventID).FirstOrDefault() as Event);
            if (cachedEvent == null) {
                return;
            }
            string text;
            if (!string.IsNullOrEmpty(cachedEvent.Subject)) {
                // The confirmation names the subject when there is one, and uses a generic text
                // otherwise.
                text = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.DeleteEventWithSubjectConfirmation), new[] {cachedEvent.Subject});
            } else {
                text = ResourceHolder.GetMessage(ClientExceptionName.DeleteEventWithoutSubjectConfirmation);
            }
            // Any answer other than Yes cancels the hide.
            if (this.ShowMessageBox(text, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes) {
                return;
            }
            try {
                // The refresh runs only after the service call returns. A failure shows a message
                // and leaves the list as it was.
                RemoteObjects.Invoke<ICommonUtils>(r => r.SetEventIsDisplayed(cachedEvent, false));
                if (!isFocusingDate) {
                    RefreshAsync();
                } else {
                    RefreshFocusAsync();
                }
            } catch (FacadeException ex) {
                this.ShowMessageBox(ex);
            } catch (Exception ex) {
                this.ShowMessageBox(ex, ErrorType.None);
            }
        }

        /// <summary>
        /// Requires an idle state and a displayed, non-broadcast selection. The user must be an
        /// admin or the item's only assigned user.
        /// </summary>
        private bool CanDoDeleteEventCommand() {
            if (IsRefreshing) {
                return false;
            }
            var item = (!IsFocusingDate ? EventListingFilterConditions.SelectedItem : FocusEventListingFilterConditions.SelectedItem);
            if (item == null) {
                return false;
            }
            if (!item.IsDisplayed) {
                return false;
            }
            if (item is BroadcastMessageEventViewModel) {
                return false;
            }
            return (AccessManager.IsAdmin || item.IsOnlyAssignedUser);
        }

        [SuppressMessage("Microsoft.Design", "CA1031")]
        private void DoFocusDateRangeCommand() {
            if (!CanDoFocusDateRangeCommand()) {
                return;
            }
            System.DateTime selectedDate = SelectedDate;
            FocusDateRangeStart = selectedDate.Date;
            FocusDateRangeEnd = selectedDate.Date.AddDays(1.0);
            NeedsFullFocusRefresh = true;
            IsFocusingDate = true;
            RefreshFocusAsync();
        }

        private bool CanDoFocusDateRangeCommand() {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031")]
        private void DoRestoreDateRangeCommand() {
            if (!CanDoRestoreDateRangeCommand()) {
                return;
            }
            IsFocusingDate = false;
            SelectedDate = System.DateTime.Today;
            RefreshAsync();
        }

        [SuppressMessage("Microsoft.Design", "CA1062")]
        private bool CanDoRestoreDateRangeCommand() {
            return IsFocusingDate;
        }

        /// <summary>
        /// Moves the calendar view and selection to today. The command is disabled while today is
        /// already selected.
        /// </summary>
        private void DoSelectTodayCommand() {
            if (!CanDoSelectTodayCommand()) {
                return;
            }
            DisplayDate = System.DateTime.Today;
            SelectedDate = System.DateTime.Today;
        }

        private bool CanDoSelectTodayCommand() {
            return SelectedDate.Date != System.DateTime.Today;
        }

        /// <summary>
        /// Returns early when already disposed or disposing. It unhooks and disposes both timers
        /// and detaches from the singleton events before base.OnDispose runs.
        /// </summary>
        protected override void OnDispose() {
            if (IsDisposed || IsDisposing) {
                return;
            }
            _RefreshTimer.Elapsed -= RefreshTimer_Elapsed;
            _RefreshTimer.Dispose();
            _AlertTimer.Elapsed -= AlertTimer_Elapsed;
            _AlertTimer.Dispose();
            AccessManager.PermissionsChanged -= AccessManager_PermissionsChanged;
            ActiveCompanyViewModel.Instance.SelectedCompanyChanged -= ActiveCompanyViewModel_SelectedCompanyChanged;
            base.OnDispose();
        }

        /// <summary>
        /// The pane title comes from the resource string UserInformationPane.
        /// </summary>
        protected override string GetFormText() {
            return ResourceHolder.GetString("UserInformationPane");
        }
    }
}
