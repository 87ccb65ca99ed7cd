/*
 * Keeps an ordered, editable list of ACH optional entries for a WPF edit form, plus a second list
 * that shows only the entries not marked deleted, sorted by LineOrder ascending. The full list
 * feeds the display list through its CollectionChanged handler. Delete marks an entry deleted
 * rather than removing it, so the full list still holds it. Add, delete, move up and move down are
 * exposed as commands; each reorders or re-sorts and then raises events so the view can move
 * focus. The ACHOptionals setter loads entries in bulk, and a loading flag stops those entries
 * from raising the added event.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;


namespace NORDABEX.UMS.Client.Common.ViewModels.Company
{
    public class EditACHOptionalViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds every entry, including those marked deleted; callers read it through ACHOptionals.
        /// </summary>
        private readonly SortableBindingList<ACHOptionalViewModel>
            _ACHOptionals;

        /// <summary>
        /// Holds only entries not marked deleted, mirrored from _ACHOptionals and sorted by
        /// LineOrder; this is what the grid binds to.
        /// </summary>
        private readonly SortableBindingList<ACHOptionalViewModel>
            _DisplayACHOptionals;

        private readonly DelegateCommand
            _AddCommand;

        private readonly DelegateCommand
            _DeleteCommand;

        private readonly DelegateCommand
            _MoveUpCommand;

        private readonly DelegateCommand
            _MoveDownCommand;

        private ACHOptionalViewModel _SelectedACHOptional;
        /// <summary>
        /// Incremented on each Add to give new entries a RecordIndex, so the first added entry gets
        /// 1; the bulk setter never resets it.
        /// </summary>
        private int CurrentRecordCount;
        public ICommand AddCommand
        {
            get { return _AddCommand; }
        }

        public ICommand DeleteCommand
        {
            get { return _DeleteCommand; }
        }

        public ICommand MoveUpCommand
        {
            get { return _MoveUpCommand; }
        }

        public ICommand MoveDownCommand
        {
            get { return _MoveDownCommand; }
        }

        public System.Collections.Generic.IEnumerable<ACHOptionalViewModel> ACHOptionals
        {
            get { return _ACHOptionals; }

            // Replaces the contents and renumbers LineOrder from 0; a null value leaves the list
            // empty, and the finally block clears the loading flag even on that early return.
            set
            {
                IsLoadingACHOptionals = true;

                try
                {
                    _ACHOptionals.Clear();

                    if (value == null)
                        return;

                    foreach (var item in value)
                        _ACHOptionals.Add(item);

                    ReorderACHOptionals();

                }
                finally
                {
                    IsLoadingACHOptionals = false;
                }
            }
        }

        public byte MaxLineOrder
        {
            get
            {
                // With no live entries this reports 0, so the first entry added to an empty list
                // gets LineOrder 1.
                if (!ACHOptionals.Any(a => !a.Model.IsDeleted))
                    return 0;

                return ACHOptionals.Where(a => !a.Model.IsDeleted).Select(a => a.LineOrder).Max();
            }
        }

        public byte MinLineOrder
        {
            get
            {
                // With no live entries this reports 255, which keeps CanDoMoveUp false.
                if (!ACHOptionals.Any(a => !a.Model.IsDeleted))
                    return 255;

                return ACHOptionals.Where(a => !a.Model.IsDeleted).Select(a => a.LineOrder).Min();
            }
        }

        public System.Collections.Generic.IEnumerable<ACHOptionalViewModel> DisplayACHOptionals
        {
            get { return _DisplayACHOptionals; }
        }

        public ACHOptionalViewModel SelectedACHOptional
        {
            get { return _SelectedACHOptional; }
            set
            {
                if (_SelectedACHOptional != value)
                {
                    _SelectedACHOptional = value;
                    OnPropertyChanged(() => SelectedACHOptional);
                }
            }
        }

        /// <summary>
        /// While true, CollectionChanged still updates the display list but raises no
        /// ACHOptionalAdded events.
        /// </summary>
        private bool IsLoadingACHOptionals { get; set; }

        public event EventHandler<ACHOptionalViewModelEventArgs>
            ACHOptionalAdded;

        public event EventHandler<ACHOptionalViewModelEventArgs>
            ACHOptionalDeleted;

        public event EventHandler<ACHOptionalViewModelEventArgs>
            RequestItemFocus;

        public event EventHandler
            RequestGridFocus;

        public Window OwnerWindow { get; set; }
        public FormMode FormMode { get; set; }

        public string FormText
        {
            // Looks up the caption under the "EditACHProfiles" key, so it changes with FormMode.
            get { return AccessManager.GetFormText("EditACHProfiles", FormMode); }
        }

        public EditACHOptionalViewModel()
        {
            _ACHOptionals = new SortableBindingList<ACHOptionalViewModel>();
            _ACHOptionals.CollectionChanged += ACHOptionals_CollectionChanged;

            _DisplayACHOptionals = new SortableBindingList<ACHOptionalViewModel>();

            _AddCommand = new DelegateCommand(DoAdd, CanDoAdd);
            _DeleteCommand = new DelegateCommand(DoDelete, CanDoDelete);
            _MoveDownCommand = new DelegateCommand(DoMoveDown, CanDoMoveDown);
            _MoveUpCommand = new DelegateCommand(DoMoveUp, CanDoMoveUp);

            // Sorts the empty display list once here; the commands call ApplySort again after
            // every change to LineOrder.
            ApplySort();
        }

        private void ACHOptionals_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Entries already marked deleted go into the full list but never into the
                    // display list.
                    foreach (ACHOptionalViewModel item in e.NewItems.Cast<ACHOptionalViewModel>().Where(a => !a.Model.IsDeleted))
                        _DisplayACHOptionals.Add(item);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    // Removal is mirrored for all old items; other actions, such as reset, leave
                    // the display list as it is.
                    foreach (ACHOptionalViewModel item in e.OldItems)
                        _DisplayACHOptionals.Remove(item);
                    break;

                default:
                    break;
            }

            if (IsLoadingACHOptionals)
                return;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Raised for every new item, including items already marked deleted; DoAdd
                    // relies on this path for its added event.
                    foreach (ACHOptionalViewModel item in e.NewItems)
                        OnACHOptionalAdded(item);
                    break;

                default:
                    break;
            }
        }

        private void ApplySort()
        {
            ((IBindingList)_DisplayACHOptionals).ApplySort(
                    typeof(ACHOptionalViewModel).GetPropertyDescriptor("LineOrder"),
                    ListSortDirection.Ascending);

        }

        private void ReorderACHOptionals()
        {
            // Takes the live entries in their current order and gives each its position as
            // LineOrder, e.g. orders 2, 5, 9 become 0, 1, 2.
            var ACHOptionals = this.ACHOptionals.Where(a => !a.Model.IsDeleted).OrderBy(a => a.LineOrder).ToList();

            foreach (var item in ACHOptionals)
            {
                var i = ACHOptionals.IndexOf(item);

                if (i <= -1)
                    continue;

                // Positions above 255 are capped, so entries past the 256th all share LineOrder
                // 255.
                if (i > byte.MaxValue)
                    i = byte.MaxValue;

                item.LineOrder = (byte)i;
            }
        }

        private void DoAdd()
        {
            if (!CanDoAdd()) return;

            // The new entry starts at the current maximum LineOrder and is bumped by one below,
            // e.g. a maximum of 3 gives 4.
            var viewModel = new ACHOptional
            {
                UserAltered = new User(){UserIDNo = AccessManager.UserIDNo},
                RecordIndex = ++CurrentRecordCount,
                LineOrder = MaxLineOrder
            };

            if (viewModel.LineOrder <= byte.MaxValue) viewModel.LineOrder++;

                var item = new ACHOptionalViewModel(viewModel);

            // Adding to the full list fires CollectionChanged, which puts the item in the display
            // list and raises ACHOptionalAdded.
            _ACHOptionals.Add(item);

            ApplySort();

            OnRequestItemFocus(item);
        }

        private bool CanDoAdd()
        {
            return true;
        }

        private void DoDelete()
        {
            if (!CanDoDelete()) return;

            var message = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ConfirmDelete);
            // Anything other than Yes in the confirmation box cancels the delete with nothing
            // changed.
            if (MessageBox.Show(OwnerWindow, message,
                    FormText, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes) return;

            var viewModel = SelectedACHOptional;

            // Soft delete: the entry stays in _ACHOptionals with RecordIndex cleared and is only
            // taken off the display list.
            viewModel.Model.IsDeleted = true;
            viewModel.Model.RecordIndex = 0;

            _DisplayACHOptionals.Remove(viewModel);
            OnACHOptionalDeleted(viewModel);

            // Renumbers the remaining live entries so their LineOrder values have no gap, e.g.
            // after deleting 1 from 0, 1, 2 the rest become 0, 1.
            ReorderACHOptionals();
            ApplySort();
        }

        private bool CanDoDelete()
        {
            return SelectedACHOptional != null;
        }

        private void DoMoveUp()
        {
            if (!CanDoMoveUp()) return;

            var ACHOptionalViewModel = SelectedACHOptional;

            // Finds the live neighbour directly above by taking the highest LineOrder below the
            // selected one.
            var item = ACHOptionals
                .Where(a => !a.Model.IsDeleted && a.LineOrder < ACHOptionalViewModel.LineOrder)
                .OrderByDescending(a => a.LineOrder)
                .FirstOrDefault();

            if (item == null) return;

            // Swaps the two LineOrder values, e.g. selected 3 and neighbour 1 become 1 and 3, then
            // re-sorts so the grid shows the new order.
            var lineOrder = ACHOptionalViewModel.LineOrder;
            ACHOptionalViewModel.LineOrder = item.LineOrder;
            item.LineOrder = lineOrder;

            ApplySort();
            OnRequestItemFocus(ACHOptionalViewModel);
            OnRequestGridFocus();
        }

        private bool CanDoMoveUp()
        {
            // False for the top live entry, whose LineOrder equals MinLineOrder.
            return SelectedACHOptional != null && SelectedACHOptional.LineOrder > MinLineOrder;
        }

        private void DoMoveDown()
        {
            if (!CanDoMoveDown()) return;

            var ACHOptionalViewModel = SelectedACHOptional;

            // Finds the live neighbour directly below by taking the lowest LineOrder above the
            // selected one, then swaps the two LineOrder values.
            var item = ACHOptionals
                .Where(a => !a.Model.IsDeleted && a.LineOrder > ACHOptionalViewModel.LineOrder)
                .OrderBy(a => a.LineOrder)
                .FirstOrDefault();

            if (item == null) return;

            var lineOrder = ACHOptionalViewModel.LineOrder;
            ACHOptionalViewModel.LineOrder = item.LineOrder;
            item.LineOrder = lineOrder;

            ApplySort();
            OnRequestItemFocus(ACHOptionalViewModel);
        }

        private bool CanDoMoveDown()
        {
            // False for the bottom live entry, whose LineOrder equals MaxLineOrder.
            return SelectedACHOptional != null && SelectedACHOptional.LineOrder < MaxLineOrder;
        }

        private void OnRequestItemFocus(ACHOptionalViewModel ACHOptionalViewModel)
        {
            // Lets the view select and scroll to the given entry after it is added or moved.
            if (RequestItemFocus != null)
                RequestItemFocus(this, new ACHOptionalViewModelEventArgs(ACHOptionalViewModel));
        }

        private void OnRequestGridFocus()
        {
            this.RaiseEvent(RequestGridFocus);
        }

        private void OnACHOptionalAdded(ACHOptionalViewModel ACHOptionalViewModel)
        {
            if (ACHOptionalAdded != null)
                ACHOptionalAdded(this, new ACHOptionalViewModelEventArgs(ACHOptionalViewModel));
        }

        private void OnACHOptionalDeleted(ACHOptionalViewModel ACHOptionalViewModel)
        {
            if (ACHOptionalDeleted != null)
                ACHOptionalDeleted(this, new ACHOptionalViewModelEventArgs(ACHOptionalViewModel));
        }


    }
}
