/*
 * Provides a two-list picker with items on a left and a right side, each backed by its own
 * filterable multi-select list, plus commands to move either all visible items or only the
 * selected visible items across. Each move command first checks availability: no move is running,
 * something is visible or selected, and CanMove is not cancelled. It then raises the cancelable
 * Moving event, sets IsMovingItems, and hands the actual list change to the abstract MoveRightCore
 * or MoveLeftCore. Afterwards it clears the flag and raises Moved. Derived classes decide what a
 * move does to the lists. ForceMoveRight and ForceMoveLeft skip the CanMove and Moving events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common
{
    /// <summary>
    /// T must be a reference type that reports validation errors, raises property changes and
    /// exposes IsSelected. The selected-item views filter on IsSelected, and the filter handlers
    /// reset it.
    /// </summary>
    public abstract class MoveLeftRightViewModelBase<T>
        : ViewModelBase, IMoveLeftRightViewModel
        where T : class, IDataErrorInfo, INotifyPropertyChanged, ISelectable
    {
        // - Fields...........................................................................
        private volatile bool _IsMovingItems;

        /// <summary>
        /// Each side owns one filter conditions object, which holds the full list in AllItems and
        /// yields the visible subset through GetFilteredItems. Both objects are created once in the
        /// constructor and are never replaced.
        /// </summary>
        private readonly MultiSelectObservableCollectionFilterConditionsViewModel<T> _LeftSideItemsFilterConditions;
        private readonly MultiSelectObservableCollectionFilterConditionsViewModel<T> _RightSideItemsFilterConditions;
        private readonly DelegateCommand _RequestLeftSideItemsFocusFilterFocusCommand;
        private readonly DelegateCommand _RequestRightSideItemsFocusFilterFocusCommand;
        private readonly DelegateCommand _MoveAllRightCommand;
        private readonly DelegateCommand _MoveRightCommand;
        private readonly DelegateCommand _MoveLeftCommand;
        private readonly DelegateCommand _MoveAllLeftCommand;

        public event EventHandler RequestLeftSideItemsFilterFocus;
        public event EventHandler RequestRightSideItemsFilterFocus;

        /// <summary>
        /// CanMove is raised each time a move command's availability is checked. Moving is raised
        /// once per command run, just before the move. Setting Cancel on either event blocks the
        /// move. Moved follows every move that started, including one whose core threw.
        /// </summary>
        public event EventHandler<CancelMoveLeftRightEventArgs> CanMove;
        public event EventHandler<CancelMoveLeftRightEventArgs> Moving;
        public event EventHandler<MoveLeftRightEventArgs<IEnumerable<T>>> Moved;



        // - Properties.......................................................................

        public MultiSelectObservableCollectionFilterConditionsViewModel<T> LeftSideItemsFilterConditions
        {
            get
            {
                return _LeftSideItemsFilterConditions;
            }
        }

        /// <summary>
        /// Recomputed from the current filter on every read, with nothing cached. The selected
        /// views below build on it, so they only ever contain visible items.
        /// </summary>
        public IEnumerable<T> LeftSideViewItems
        {
            get
            {
                return LeftSideItemsFilterConditions.GetFilteredItems();
            }
        }

        public IEnumerable<T> SelectedLeftSideViewItems
        {
            get
            {
                return LeftSideViewItems.Where(o => o.IsSelected);
            }
        }

        public MultiSelectObservableCollectionFilterConditionsViewModel<T> RightSideItemsFilterConditions
        {
            get
            {
                return _RightSideItemsFilterConditions;
            }
        }

        public IEnumerable<T> RightSideViewItems
        {
            get
            {
                return RightSideItemsFilterConditions.GetFilteredItems();
            }
        }

        public IEnumerable<T> SelectedRightSideViewItems
        {
            get
            {
                return RightSideViewItems.Where(o => o.IsSelected);
            }
        }

        public ICommand RequestLeftSideItemsFocusFilterFocusCommand
        {
            get
            {
                return _RequestLeftSideItemsFocusFilterFocusCommand;
            }
        }

        public ICommand RequestRightSideItemsFocusFilterFocusCommand
        {
            get
            {
                return _RequestRightSideItemsFocusFilterFocusCommand;
            }
        }

        public ICommand MoveAllRightCommand
        {
            get
            {
                return _MoveAllRightCommand;
            }
        }

        public ICommand MoveRightCommand
        {
            get
            {
                return _MoveRightCommand;
            }
        }

        public ICommand MoveLeftCommand
        {
            get
            {
                return _MoveLeftCommand;
            }
        }

        public ICommand MoveAllLeftCommand
        {
            get
            {
                return _MoveAllLeftCommand;
            }
        }

        /// <summary>
        /// Backed by a volatile field. It is true only while a move core runs, and during that
        /// window every CanDo check fails and the Force methods return false, so a repeated or
        /// nested move is refused. Notification is raised only when the value actually changes.
        /// </summary>
        public bool IsMovingItems
        {
            get
            {
                return _IsMovingItems;
            }
            private set
            {
                if (_IsMovingItems == value)
                {
                    return;
                }
                _IsMovingItems = value;
                OnPropertyChanged(() => IsMovingItems);
            }
        }

        // -------------------------------------------------------------------
        public MoveLeftRightViewModelBase()
        {
            // Both sides are created before the event hookups and commands, because the handlers
            // and the command predicates read them.
            _LeftSideItemsFilterConditions = new MultiSelectObservableCollectionFilterConditionsViewModel<T>();
            _RightSideItemsFilterConditions = new MultiSelectObservableCollectionFilterConditionsViewModel<T>();

            _LeftSideItemsFilterConditions.SelectedItemsChanged += LeftItemsFilterConditions_SelectedItemsChanged;
            _RightSideItemsFilterConditions.SelectedItemsChanged += RightItemsFilterConditions_SelectedItemsChanged;
            _LeftSideItemsFilterConditions.FilterApplied += LeftItemsFilterConditions_FilterApplied;
            _RightSideItemsFilterConditions.FilterApplied += RightItemsFilterConditions_FilterApplied;

            _RequestLeftSideItemsFocusFilterFocusCommand = new DelegateCommand(
                DoRequestLeftSideItemsFocusFilterFocusCommand, CanDoRequestLeftSideItemsFocusFilterFocusCommand);

            _RequestRightSideItemsFocusFilterFocusCommand = new DelegateCommand(
                DoRequestRightSideItemsFocusFilterFocusCommand, CanDoRequestRightSideItemsFocusFilterFocusCommand);

            _MoveAllRightCommand = new DelegateCommand(DoMoveAllRightCommand, CanDoMoveAllRightCommand);
            _MoveRightCommand = new DelegateCommand(DoMoveRightCommand, CanDoMoveRightCommand);
            _MoveLeftCommand = new DelegateCommand(DoMoveLeftCommand, CanDoMoveLeftCommand);
            _MoveAllLeftCommand = new DelegateCommand(DoMoveAllLeftCommand, CanDoMoveAllLeftCommand);
        }

        #region Filter Conditions

        /// <summary>
        /// When the filter changes, the visible and selected views are announced as changed, and
        /// every item on this side, visible or hidden, is deselected so the new filter starts with
        /// no selection. A sender that is not this side's filter type makes the handler do nothing.
        /// </summary>
        private void LeftItemsFilterConditions_FilterApplied(object sender, EventArgs e)
        {
            var filterConditions = sender as MultiSelectObservableCollectionFilterConditionsViewModel<T>;

            if (filterConditions == null)
            {
                return;
            }

            OnPropertyChanged(() => LeftSideViewItems);
            OnPropertyChanged(() => SelectedLeftSideViewItems);

            // Enumerating a snapshot copy avoids an InvalidOperationException if AllItems changes
            // while IsSelected is being set.
            foreach (var item in filterConditions.AllItems.ToArray()) //"ToArray" is important for error.
            {
                item.IsSelected = false;
            }
        }

        private void RightItemsFilterConditions_FilterApplied(object sender, EventArgs e)
        {
            var filterConditions = sender as MultiSelectObservableCollectionFilterConditionsViewModel<T>;

            if (filterConditions == null)
            {
                return;
            }

            OnPropertyChanged(() => RightSideViewItems);
            OnPropertyChanged(() => SelectedRightSideViewItems);

            // Same snapshot reason as on the left side: AllItems may change while selection is
            // being cleared.
            foreach (var item in filterConditions.AllItems.ToArray()) //"ToArray" is important for error.
            {
                item.IsSelected = false;
            }
        }

        private void LeftItemsFilterConditions_SelectedItemsChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => SelectedLeftSideViewItems);
        }

        private void RightItemsFilterConditions_SelectedItemsChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => SelectedRightSideViewItems);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Empties both sides. It is virtual, so derived classes can clear extra state of their
        /// own.
        /// </summary>
        public virtual void ClearAllItems()
        {
            LeftSideItemsFilterConditions.ClearItems();
            RightSideItemsFilterConditions.ClearItems();
        }

        #endregion

        // - Commands.........................................................................

        // MoveAllRight -----------------------------------------------------------------

        private void DoMoveAllRightCommand()
        {
            // A command can be executed without a prior CanExecute check, so the same conditions
            // are tested again here.
            if (!CanDoMoveAllRightCommand())
            {
                return;
            }

            // Notify View of moving with cancelable event...
            var cancelMoveLeftRightEventArgs
                = OnMoving(MoveLeftRightDirection.AllRight);

            // OnMoving returns true when the move was not cancelled, so false means a Moving
            // handler cancelled it.
            if (cancelMoveLeftRightEventArgs == false)
            {
                return;
            }
            
            T[] movingItems = null;
            IsMovingItems = true;
            // Takes a snapshot of the visible left items only, so items hidden by the filter stay
            // where they are. The array stays fixed while MoveRightCore changes the lists.
            var items = LeftSideViewItems.ToArray();

            try
            {
                movingItems = MoveRightCore(items);
            }
            catch
            {
                // If the core throws, Moved is still raised from the finally block, reporting the
                // input items instead of a core result, and the exception is then rethrown.
                movingItems = items;
                throw;
            }
            finally
            {
                // Runs on success and on failure, so IsMovingItems is never left true. The flag is
                // cleared before Moved is raised, so Moved handlers can start another move.
                IsMovingItems = false;
                OnMoved(MoveLeftRightDirection.AllRight, movingItems);
            }
        }

        private bool CanDoMoveAllRightCommand()
        {
            // The conditions short-circuit in order, so CanMove is not raised while a move is
            // running or when no left item is visible.
            return !IsMovingItems && LeftSideViewItems.Any() && OnCanMove(MoveLeftRightDirection.AllRight);
        }

        /// <summary>
        /// Moves the given items right without raising CanMove or Moving and without checking that
        /// they are on the left side. It returns false only when a move is already running;
        /// otherwise Moved is raised with direction Right.
        /// </summary>
        public bool ForceMoveRight(T[] items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            if (IsMovingItems)
            {
                return false;
            }

            InnerMoveRight(items);

            return true;
        }
        
        // MoveRight -----------------------------------------------------------------

        private void DoMoveRightCommand()
        {
            if (!CanDoMoveRightCommand())
            {
                return;
            }

            // Notify View of moving with cancelable event...
            var cancelMoveLeftRightEventArgs
                = OnMoving(MoveLeftRightDirection.Right);

            if (cancelMoveLeftRightEventArgs == false)
            {
                return;
            }

            // Selected items are read from the visible view, so a selected item hidden by the
            // filter is not moved.
            InnerMoveRight(SelectedLeftSideViewItems.ToArray());
        }

        /// <summary>
        /// Shared by the Right command and ForceMoveRight, so Moved reports direction Right for
        /// forced moves too.
        /// </summary>
        private void InnerMoveRight(T[] items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            T[] movingItems = null;
            IsMovingItems = true;

            try
            {
                movingItems = MoveRightCore(items);
            }
            catch
            {
                movingItems = items;
                throw;
            }
            finally
            {
                IsMovingItems = false;
                OnMoved(MoveLeftRightDirection.Right, movingItems);
            }
        }

        private bool CanDoMoveRightCommand()
        {
            return !IsMovingItems && SelectedLeftSideViewItems.Any() && OnCanMove(MoveLeftRightDirection.Right);
        }

        /// <summary>
        /// Left-side counterpart of ForceMoveRight: no CanMove or Moving events, and false only
        /// while a move is running.
        /// </summary>
        public bool ForceMoveLeft(T[] items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            if (IsMovingItems)
            {
                return false;
            }

            InnerMoveLeft(items);

            return true;
        }

        // MoveLeft -----------------------------------------------------------------

        private void DoMoveLeftCommand()
        {
            if (!CanDoMoveLeftCommand())
            {
                return;
            }

            // Notify View of moving with cancelable event...
            var cancelMoveLeftRightEventArgs
                = OnMoving(MoveLeftRightDirection.Left);

            if (cancelMoveLeftRightEventArgs == false)
            {
                return;
            }

            // As on the right side, only selected items that are currently visible are moved.
            InnerMoveLeft(SelectedRightSideViewItems.ToArray());
        }

        /// <summary>
        /// Left-side counterpart of InnerMoveRight, used by the Left command and by ForceMoveLeft.
        /// Moved always reports direction Left.
        /// </summary>
        private void InnerMoveLeft(T[] items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            T[] movingItems = null;
            IsMovingItems = true;

            try
            {
                movingItems = MoveLeftCore(items);
            }
            catch
            {
                movingItems = items;
                throw;
            }
            finally
            {
                IsMovingItems = false;
                OnMoved(MoveLeftRightDirection.Left, movingItems);
            }
        }

        private bool CanDoMoveLeftCommand()
        {
            return !IsMovingItems && SelectedRightSideViewItems.Any() && OnCanMove(MoveLeftRightDirection.Left);
        }

        // MoveAllLeft -----------------------------------------------------------------

        private void DoMoveAllLeftCommand()
        {
            if (!CanDoMoveAllLeftCommand())
            {
                return;
            }

            // Notify View of moving with cancelable event...
            var cancelMoveLeftRightEventArgs
                = OnMoving(MoveLeftRightDirection.AllLeft);

            if (cancelMoveLeftRightEventArgs == false)
            {
                return;
            }
            
            T[] movingItems = null;
            IsMovingItems = true;
            // Snapshot of all visible right items, taken before MoveLeftCore changes the lists.
            // Items hidden by the filter stay on the right.
            var items = RightSideViewItems.ToArray();

            try
            {
                movingItems = MoveLeftCore(items);
            }
            catch
            {
                movingItems = items;
                throw;
            }
            finally
            {
                IsMovingItems = false;
                OnMoved(MoveLeftRightDirection.AllLeft, movingItems);
            }
        }

        private bool CanDoMoveAllLeftCommand()
        {
            // Same order as the other checks: CanMove is raised only when no move is running and
            // at least one right item is visible.
            return !IsMovingItems && RightSideViewItems.Any() && OnCanMove(MoveLeftRightDirection.AllLeft);
        }

        #region RequestLeftSideItemsFocusFilterFocus

        private void DoRequestLeftSideItemsFocusFilterFocusCommand()
        {
            if (!CanDoRequestLeftSideItemsFocusFilterFocusCommand())
            {
                return;
            }

            this.RaiseEvent(RequestLeftSideItemsFilterFocus);
        }

        private bool CanDoRequestLeftSideItemsFocusFilterFocusCommand()
        {
            // Always true, so the guard in the matching Do method never blocks the focus request.
            return true;
        }

        #endregion

        #region RequestRightSideItemsFocusFilterFocus

        private void DoRequestRightSideItemsFocusFilterFocusCommand()
        {
            if (!CanDoRequestRightSideItemsFocusFilterFocusCommand())
            {
                return;
            }

            this.RaiseEvent(RequestRightSideItemsFilterFocus);
        }

        private bool CanDoRequestRightSideItemsFocusFilterFocusCommand()
        {
            return true;
        }

        #endregion

        // - Methods..........................................................................

        // -------------------------------------------------------------------
        protected virtual bool OnCanMove(MoveLeftRightDirection direction)
        {
            // Cancel starts as false, so a move is allowed when CanMove has no subscribers. All
            // handlers share one args object, so the last value written to Cancel decides.
            var e = new CancelMoveLeftRightEventArgs(direction);

            if (CanMove != null)
            {
                CanMove(this, e);
            }
            return e.Cancel == false;
        }
        // -------------------------------------------------------------------
        protected virtual bool OnMoving(MoveLeftRightDirection direction)
        {
            // Built the same way as in OnCanMove, but raised only once per command run, right
            // before the move.
            var e = new CancelMoveLeftRightEventArgs(direction);

            if (Moving != null)
            {
                Moving(this, e);
            }

            return e.Cancel == false;
        }
        // -------------------------------------------------------------------
        protected virtual void OnMoved(MoveLeftRightDirection direction, IEnumerable<T> items)
        {
            if (Moved != null)
            {
                // The items are whatever the core returned, or the input array when the core
                // threw.
                Moved(this, new MoveLeftRightEventArgs<IEnumerable<T>>(direction, items));
            }
        }
        // -------------------------------------------------------------------

        protected abstract T[] MoveRightCore(T[] movingItems);
        /// <summary>
        /// Implementations make the actual list changes and return the items that count as moved;
        /// the base class passes that array to Moved.
        /// </summary>
        protected abstract T[] MoveLeftCore(T[] movingItems);
    }

    // -----------------------------------------------------------------------
    public class MoveLeftRightEventArgs<T> : SDK.Common.EventArgs<T>
    {
        /// <summary>
        /// Set only by the constructor. It tells Moved subscribers which command or forced move
        /// produced the event.
        /// </summary>
        public MoveLeftRightDirection Direction
        {
            get;
            private set;
        }

        // -------------------------------------------------------------------
        public MoveLeftRightEventArgs(MoveLeftRightDirection direction, T value)
            : base(value)
        {
            this.Direction = direction;
        }
    }
    // -----------------------------------------------------------------------
    public class CancelMoveLeftRightEventArgs : System.ComponentModel.CancelEventArgs
    {
        // - Properties.......................................................................

        public MoveLeftRightDirection Direction
        {
            get;
            private set;
        }

        // -------------------------------------------------------------------
        public CancelMoveLeftRightEventArgs(MoveLeftRightDirection direction)
        {
            // Cancel keeps the CancelEventArgs default of false, so the move goes ahead unless a
            // handler sets it.
            this.Direction = direction;
        }
        // -------------------------------------------------------------------
        public CancelMoveLeftRightEventArgs(MoveLeftRightDirection direction, bool cancel)
            : base(cancel)
        {
            this.Direction = direction;
        }
    }
}
