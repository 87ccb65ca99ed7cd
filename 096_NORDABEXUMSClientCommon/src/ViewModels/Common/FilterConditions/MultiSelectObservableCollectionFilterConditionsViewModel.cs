using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions
{
    /// <summary>
    /// Filter list whose items carry their own IsSelected flag, so selection is tracked on the
    /// items rather than through the single SelectedItem of the base list.
    /// </summary>
    public class MultiSelectObservableCollectionFilterConditionsViewModel<T> : ObservableCollectionFilterConditionsViewModel<T>
        where T : class, IDataErrorInfo, INotifyPropertyChanged, ISelectable
    {
        #region "Public Properties"
        /// <inheritdoc />
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override T SelectedItem
        {
            get { return base.SelectedItem; }
            set { base.SelectedItem = value; }
        }

        /// <summary>
        /// Gets the selected items.
        /// </summary>
        /// <value>
        /// The selected items.
        /// </value>
        public IEnumerable<T> SelectedItems
        {
            // Evaluated lazily on every read, so callers that change IsSelected while enumerating
            // must snapshot with ToArray first.
            get { return AllItems.Where(o => o.IsSelected); }
        }

        /// <summary>
        /// Gets the unselected items.
        /// </summary>
        /// <value>
        /// The unselected items.
        /// </value>
        public IEnumerable<T> UnselectedItems
        {
            get { return AllItems.Where(o => !o.IsSelected); }
        }

        private readonly DelegateCommand _SelectAllCommand;
        /// <summary>
        /// Gets the select all command.
        /// </summary>
        /// <value>
        /// The select all command.
        /// </value>
        public ICommand SelectAllCommand
        {
            get { return _SelectAllCommand; }
        }

        private readonly DelegateCommand _UnselectAllCommand;
        /// <summary>
        /// Gets the unselect all command.
        /// </summary>
        /// <value>
        /// The unselect all command.
        /// </value>
        public ICommand UnselectAllCommand
        {
            get { return _UnselectAllCommand; }
        }

        /// <summary>
        /// Guard flag that suppresses per-item change events during a bulk select or unselect, so
        /// listeners get one notification instead of one per item.
        /// </summary>
        private bool _IsSelectingAll;
        /// <summary>
        /// Gets a value indicating whether this instance is selecting all.
        /// </summary>
        /// <value><c>true</c> if this instance is selecting all; otherwise, <c>false</c>.</value>
        public bool IsSelectingAll
        {
            get { return _IsSelectingAll; }
            private set
            {
                if (_IsSelectingAll == value)
                {
                    return;
                }

                _IsSelectingAll = value;
                OnPropertyChanged(() => IsSelectingAll);
            }
        }

        /// <summary>
        /// Occurs when [selected items changed].
        /// </summary>
        public event EventHandler SelectedItemsChanged;

        /// <summary>
        /// Occurs when [selecting all items].
        /// </summary>
        public event CancelEventHandler SelectingAllItems;

        /// <summary>
        /// Occurs when [unselecting all items].
        /// </summary>
        public event CancelEventHandler UnselectingAllItems;
        #endregion

        #region Constructors
        public MultiSelectObservableCollectionFilterConditionsViewModel()
        {
            _SelectAllCommand = new DelegateCommand(DoSelectAllCommand, CanDoSelectAllCommand);
            _UnselectAllCommand = new DelegateCommand(DoUnselectAllCommand, CanDoUnselectAllCommand);
        }
        #endregion

        #region "Private Methods"
        /// <summary>
        /// Called when [item property changed].
        /// </summary>
        /// <param name="Item">The item.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
        protected override void OnItemPropertyChanged(T Item, PropertyChangedEventArgs e)
        {
            base.OnItemPropertyChanged(Item, e);
            switch (e.PropertyName)
            {
                // The property name is matched as a literal string, so renaming
                // ISelectable.IsSelected silently stops selection events.
                case "IsSelected":
                    OnItemIsSelectedChanged(Item);
                    break;
            }
        }

        private void OnItemIsSelectedChanged(T Item)
        {
            // During a bulk operation each item's change is ignored here; the bulk method raises
            // the events once in its finally block.
            if (IsSelectingAll)
            {
                return;
            }

            RaiseSelectedEvents();
        }

        private void DoSelectAllCommand()
        {
            // Re-checks CanExecute because the command may run after the state changed, and this
            // also gives SelectingAllItems handlers a chance to cancel.
            if (!CanDoSelectAllCommand())
            {
                return;
            }

            DoSelectAllCommandCore();
        }

        /// <summary>
        /// Does the select all command core.
        /// </summary>
        protected virtual void DoSelectAllCommandCore()
        {
            // ToArray snapshots the unselected items, because setting IsSelected removes them from
            // the lazily filtered UnselectedItems while it is being enumerated.
            IsSelectingAll = true;
            try
            {
                foreach (var SelectedItem in UnselectedItems.ToArray())
                {
                    SelectedItem.IsSelected = true;
                }
            }
            finally
            {
                // The flag is cleared before raising, so listeners that read IsSelectingAll see
                // false, and the events fire even if an item setter throws partway.
                IsSelectingAll = false;
                RaiseSelectedEvents();
            }
        }

        /// <summary>
        /// Determines whether this instance [can do select all command].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can do select all command]; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool CanDoSelectAllCommand()
        {
            // Returns false when nothing is left to select, so an empty list or a fully selected
            // list disables the command without raising SelectingAllItems.
            if (IsSelectingAll ||
                !UnselectedItems.Any())
            {
                return false;
            }

            // Any handler setting Cancel vetoes the operation; the event is raised on every
            // CanExecute query, not only when the command runs.
            return !this.RaiseCancelEvent(SelectingAllItems).Cancel;
        }

        private void DoUnselectAllCommand()
        {
            if (!CanDoUnselectAllCommand())
            {
                return;
            }

            DoUnselectAllCommandCore();
        }

        /// <summary>
        /// Does the unselect all command core.
        /// </summary>
        protected virtual void DoUnselectAllCommandCore()
        {
            IsSelectingAll = true;
            try
            {
                // Snapshot for the same reason as in select all: clearing IsSelected shrinks the
                // live SelectedItems query.
                foreach (var SelectedItem in SelectedItems.ToArray())
                {
                    SelectedItem.IsSelected = false;
                }
            }
            finally
            {
                IsSelectingAll = false;
                RaiseSelectedEvents();
            }
        }

        /// <summary>
        /// Determines whether this instance [can do unselect all command].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can do unselect all command]; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool CanDoUnselectAllCommand()
        {
            // Mirrors the select-all check: with no selected items the command is disabled and
            // UnselectingAllItems is not raised.
            if (IsSelectingAll ||
                !SelectedItems.Any())
            {
                return false;
            }

            return !this.RaiseCancelEvent(UnselectingAllItems).Cancel;
        }

        private void RaiseSelectedEvents()
        {
            // SelectedItems and UnselectedItems are computed properties, so bindings refresh only
            // through these explicit notifications.
            this.RaiseEvent(SelectedItemsChanged);
            OnPropertyChanged(() => SelectedItems);
            OnPropertyChanged(() => UnselectedItems);
        }
        #endregion
    }
}
