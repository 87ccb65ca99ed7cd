/*
 * View model for a dialog that lists the signed-in user's events inside a date window set by
 * StartDate and EndDate. Each navigation command moves both ends of the window by a day, week,
 * month or year and then starts a background refresh. A refresh runs on a new background thread
 * and takes a lock, so only one runs at a time. While it runs, _IsRefreshing counts it, and every
 * command's can-execute check except Close returns false. RefreshCore clears the filtered list,
 * fetches the window's events through RemoteObjects, wraps each in an EventViewModel and
 * re-applies the filter.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{
    public class EditDayEventsViewModel : FormViewModelBase
    {
        #region Properties

        private DateTime _StartDate;
        /// <summary>
        /// The setter also raises change notifications for IsStartDateBeforeEndDate and
        /// TotalDayRange. Both are computed from this value and have no setter of their own, so
        /// bound views would otherwise show stale values.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {
                if (_StartDate == value)
                {
                    return;
                }

                _StartDate = value;
                OnPropertyChanged(() => StartDate);
                OnPropertyChanged(() => IsStartDateBeforeEndDate);
                OnPropertyChanged(() => TotalDayRange);
            }
        }
        private DateTime _EndDate;
        public DateTime EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                if (_EndDate == value)
                {
                    return;
                }

                _EndDate = value;
                OnPropertyChanged(() => EndDate);
                OnPropertyChanged(() => IsStartDateBeforeEndDate);
                OnPropertyChanged(() => TotalDayRange);
            }
        }

        public bool IsStartDateBeforeEndDate
        {
            get
            {
                // The comparison is strict, so equal dates give false, even though RefreshCore
                // still queries a one-day window in that case.
                return StartDate < EndDate;
            }
        }
        public double TotalDayRange
        {
            get
            {
                // This includes the time of day. The default window from today 00:00 to tomorrow
                // 00:00 gives 1.0, and 09:00 to 21:00 on the same day gives 0.5. It is negative
                // when the start is after the end.
                return (EndDate - StartDate).TotalDays;
            }
        }

        private readonly ObservableCollectionFilterConditionsViewModel<EventViewModel> _EventsFilterConditions;
        /// <summary>Gets the filterable collection of events to display in the dialog.</summary>
        /// <remarks>See also <see cref="StartDate"/> and <see cref="EndDate"/> for the range of events to display.</remarks>
        public ObservableCollectionFilterConditionsViewModel<EventViewModel> EventsFilterConditions
        {
            get
            {
                return _EventsFilterConditions;
            }
        }
        /// <summary>
        /// The constructor fills this once with the seven DayOfWeek values in enum order, starting
        /// with Sunday (value 0). Nothing in this class changes it afterwards.
        /// </summary>
        private readonly ObservableCollection<DayOfWeek> _DaysOfWeek;
        public IEnumerable<DayOfWeek> DaysOfWeek
        {
            get
            {
                return _DaysOfWeek;
            }
        }

        private readonly DelegateCommand _GoForwardDayCommand;
        public ICommand GoForwardDayCommand
        {
            get
            {
                return _GoForwardDayCommand;
            }
        }
        private readonly DelegateCommand _GoBackDayCommand;
        public ICommand GoBackDayCommand
        {
            get
            {
                return _GoBackDayCommand;
            }
        }
        private readonly DelegateCommand _GoForwardWeekCommand;
        public ICommand GoForwardWeekCommand
        {
            get
            {
                return _GoForwardWeekCommand;
            }
        }
        private readonly DelegateCommand _GoBackWeekCommand;
        public ICommand GoBackWeekCommand
        {
            get
            {
                return _GoBackWeekCommand;
            }
        }
        private readonly DelegateCommand _GoForwardMonthCommand;
        public ICommand GoForwardMonthCommand
        {
            get
            {
                return _GoForwardMonthCommand;
            }
        }
        private readonly DelegateCommand _GoBackMonthCommand;
        public ICommand GoBackMonthCommand
        {
            get
            {
                return _GoBackMonthCommand;
            }
        }
        private readonly DelegateCommand _GoForwardYearCommand;
        public ICommand GoForwardYearCommand
        {
            get
            {
                return _GoForwardYearCommand;
            }
        }
        private readonly DelegateCommand _GoBackYearCommand;
        public ICommand GoBackYearCommand
        {
            get
            {
                return _GoBackYearCommand;
            }
        }

        private readonly DelegateCommand _RefreshCommand;
        public ICommand RefreshCommand
        {
            get
            {
                return _RefreshCommand;
            }
        }
        private readonly DelegateCommand _CloseCommand;
        public ICommand CloseCommand
        {
            get
            {
                return _CloseCommand;
            }
        }

        #region IsRefreshing

        /// <summary>Backend storage for refresh operation count. Use <see cref="Interlocked"/> to safely modify.</summary>
        private int _IsRefreshing;

        /// <summary>
        /// Reads true while at least one refresh is in progress. Setting true increments the
        /// counter and setting false decrements it, so every true must be paired with a false, as
        /// Refresh does in its finally block. When set by a refresh, the change notification is
        /// called on the background refresh thread.
        /// </summary>
        public bool IsRefreshing
        {
            get
            {
                return _IsRefreshing > 0;
            }
            set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsRefreshing);
                }
                else
                {
                    Interlocked.Decrement(ref _IsRefreshing);
                }
                OnPropertyChanged(() => IsRefreshing);
            }
        }
        /// <summary>
        /// Makes Refresh calls run one after another. A second refresh thread blocks here before it
        /// increments the counter.
        /// </summary>
        private readonly object RefreshLock = new object();

        #endregion //IsRefreshing

        #endregion //Properties

        /// <summary>
        /// The initial window runs from today at midnight to tomorrow at midnight. The backing
        /// fields are set directly, so no change notifications are raised and no events are loaded
        /// until Refresh or RefreshAsync is called.
        /// </summary>
        public EditDayEventsViewModel()
        {
            _EventsFilterConditions = new ObservableCollectionFilterConditionsViewModel<EventViewModel>();
            _DaysOfWeek = new ObservableCollection<DayOfWeek>();
            _DaysOfWeek.AddRange(Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>());

            _StartDate = DateTime.Today;
            _EndDate = _StartDate.AddDays(1);

            _GoForwardDayCommand = new DelegateCommand(DoGoForwardDayCommand, CanDoGoForwardDayCommand);
            _GoBackDayCommand = new DelegateCommand(DoGoBackDayCommand, CanDoGoBackDayCommand);
            _GoForwardWeekCommand = new DelegateCommand(DoGoForwardWeekCommand, CanDoGoForwardWeekCommand);
            _GoBackWeekCommand = new DelegateCommand(DoGoBackWeekCommand, CanDoGoBackWeekCommand);
            _GoForwardMonthCommand = new DelegateCommand(DoGoForwardMonthCommand, CanDoGoForwardMonthCommand);
            _GoBackMonthCommand = new DelegateCommand(DoGoBackMonthCommand, CanDoGoBackMonthCommand);
            _GoForwardYearCommand = new DelegateCommand(DoGoForwardYearCommand, CanDoGoForwardYearCommand);
            _GoBackYearCommand = new DelegateCommand(DoGoBackYearCommand, CanDoGoBackYearCommand);

            _RefreshCommand = new DelegateCommand(DoRefreshCommand, CanDoRefreshCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        /// <summary>
        /// This runs synchronously on the caller's thread. The finally block decrements the refresh
        /// count even when RefreshCore throws, and the exception then reaches the caller.
        /// </summary>
        internal void Refresh()
        {
            lock (RefreshLock)
            {
                IsRefreshing = true;
                try
                {
                    RefreshCore();
                }
                finally
                {
                    IsRefreshing = false;
                }
            }
        }
        /// <summary>
        /// Starts one new background thread per call and returns at once. Because the thread is a
        /// background thread, it does not keep the process alive. Several quick calls each start a
        /// thread, and those threads queue on RefreshLock.
        /// </summary>
        public void RefreshAsync()
        {
            var thread = new Thread(TryRefresh);
            thread.IsBackground = true;
            thread.Start();
        }
        [DebuggerStepThrough]
        private void TryRefresh()
        {
            try
            {
                Refresh();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Command);//use similar error message you would get if the exception were thrown from a command
            }
        }
        /// <summary>
        /// Also synchronous, but any exception goes to Publisher instead of a message box.
        /// </summary>
        void SilentRefresh()
        {
            try
            {
                Refresh();
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }
        }
        private void RefreshCore()
        {
            // Clearing comes first, so the list stays empty when the window is invalid or when the
            // remote call throws.
            EventsFilterConditions.ClearItems();

            // Only the date parts are used. A start of 5 March 14:00 and an end of 5 March 18:00
            // both become 5 March, and the same-day case below widens the query to 5 March through
            // 6 March.
            DateTime startDate = StartDate.Date;
            DateTime endDate = EndDate.Date;
            if (startDate > endDate)
            {
                return;
            }
            if (endDate == startDate)
            {
                endDate = startDate.AddDays(1);
            }

            // Select is lazy. Invoke runs the remote call here, but each EventViewModel is created
            // only when AddRange enumerates the results below.
            IEnumerable<EventViewModel> newEvents = RemoteObjects.Invoke<ICommonUtils, ModelCollection<Event>>(r => r.EventListForUser(AccessManager.UserIDNo, startDate, endDate, false))
                .Select(o => new EventViewModel(o));

            // The items are added inside the DeferUpdate scope, and ApplyFilter runs once after
            // the scope is disposed, not once per item.
            using (EventsFilterConditions.DeferUpdate())
            {
                EventsFilterConditions.AllItems.AddRange(newEvents);
            }
            EventsFilterConditions.ApplyFilter();
        }

        private void DoRefreshCommand()
        {
            if (!CanDoRefreshCommand())
            {
                return;
            }

            RefreshAsync();
        }
        private bool CanDoRefreshCommand()
        {
            return !IsRefreshing;
        }

        /// <summary>
        /// The guard repeats the can-execute check because Execute can be invoked without it. Both
        /// ends are moved, so the width of the window is kept. Each setter raises its own
        /// notifications before the refresh starts.
        /// </summary>
        private void DoGoForwardDayCommand()
        {
            if (!CanDoGoForwardDayCommand())
            {
                return;
            }

            StartDate = StartDate.AddDays(1);
            EndDate = EndDate.AddDays(1);

            RefreshAsync();
        }
        private bool CanDoGoForwardDayCommand()
        {
            return !IsRefreshing;
        }

        private void DoGoBackDayCommand()
        {
            if (!CanDoGoBackDayCommand())
            {
                return;
            }

            // This mirrors the forward-day command with a negative offset.
            StartDate = StartDate.AddDays(-1);
            EndDate = EndDate.AddDays(-1);

            RefreshAsync();
        }
        private bool CanDoGoBackDayCommand()
        {
            return !IsRefreshing;
        }

        private void DoGoForwardWeekCommand()
        {
            if (!CanDoGoForwardWeekCommand())
            {
                return;
            }

            // A week is seven calendar days added to each end, so the window keeps its width and
            // time of day.
            StartDate = StartDate.AddDays(7);
            EndDate = EndDate.AddDays(7);

            RefreshAsync();
        }
        private bool CanDoGoForwardWeekCommand()
        {
            return !IsRefreshing;
        }

        private void DoGoBackWeekCommand()
        {
            if (!CanDoGoBackWeekCommand())
            {
                return;
            }

            StartDate = StartDate.AddDays(-7);
            EndDate = EndDate.AddDays(-7);

            RefreshAsync();
        }
        private bool CanDoGoBackWeekCommand()
        {
            return !IsRefreshing;
        }

        private void DoGoForwardMonthCommand()
        {
            if (!CanDoGoForwardMonthCommand())
            {
                return;
            }

            // AddMonths clamps to the last day of the target month, so the width can change. A
            // start of 31 January and an end of 1 February become 28 February (or 29 in a leap
            // year) and 1 March.
            StartDate = StartDate.AddMonths(1);
            EndDate = EndDate.AddMonths(1);

            RefreshAsync();
        }
        private bool CanDoGoForwardMonthCommand()
        {
            return !IsRefreshing;
        }

        private void DoGoBackMonthCommand()
        {
            if (!CanDoGoBackMonthCommand())
            {
                return;
            }

            // The same clamping applies going back: a start of 31 March becomes 28 or 29 February,
            // while an end of 1 April becomes 1 March.
            StartDate = StartDate.AddMonths(-1);
            EndDate = EndDate.AddMonths(-1);

            RefreshAsync();
        }
        private bool CanDoGoBackMonthCommand()
        {
            return !IsRefreshing;
        }

        private void DoGoForwardYearCommand()
        {
            if (!CanDoGoForwardYearCommand())
            {
                return;
            }

            // AddYears moves 29 February to 28 February, so a window starting on a leap day can
            // gain a day.
            StartDate = StartDate.AddYears(1);
            EndDate = EndDate.AddYears(1);

            RefreshAsync();
        }
        private bool CanDoGoForwardYearCommand()
        {
            return !IsRefreshing;
        }

        private void DoGoBackYearCommand()
        {
            if (!CanDoGoBackYearCommand())
            {
                return;
            }

            StartDate = StartDate.AddYears(-1);
            EndDate = EndDate.AddYears(-1);

            RefreshAsync();
        }
        private bool CanDoGoBackYearCommand()
        {
            return !IsRefreshing;
        }

        /// <summary>
        /// CanDoCloseCommand always returns true, so the dialog can be closed during a refresh. Any
        /// background refresh thread keeps running after close is requested.
        /// </summary>
        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
            {
                return;
            }

            RaiseRequestClose(false);
        }
        private bool CanDoCloseCommand()
        {
            return true;
        }
    }
}
