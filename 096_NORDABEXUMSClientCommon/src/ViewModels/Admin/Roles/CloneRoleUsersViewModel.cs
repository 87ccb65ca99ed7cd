/*
 * Backs a dialog where the user picks destinations for cloning a role's users, starting from one
 * given source. The selectable items go into a multi-select filter-conditions model, which holds
 * the full list, its filtered view and the current selection. A selection change raises a property
 * change for SelectedDestinations. OK closes the dialog with true, but only while at least one
 * destination is selected. Close always closes it with false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Roles
{
    public class CloneRoleUsersViewModel<T> : FormViewModelBase where T : struct, IConvertible
    {
        /// <summary>
        /// The role being cloned from. It is fixed at construction and kept apart from the pickable
        /// destinations.
        /// </summary>
        private readonly IModelIdentifier<T> _ActiveSource;

        public IModelIdentifier<T> ActiveSource
        {
            get
            {
                return _ActiveSource;
            }
        }

        private readonly MultiSelectObservableCollectionFilterConditionsViewModel<ISelectableModelIdentifier<T>> _FilterConditions;

        public MultiSelectObservableCollectionFilterConditionsViewModel<ISelectableModelIdentifier<T>> FilterConditions
        {
            get
            {
                return _FilterConditions;
            }
        }

        /// <summary>
        /// AllDestinations, AllDestinationsView and SelectedDestinations all read through to the
        /// same filter-conditions instance, so they never drift apart.
        /// </summary>
        public IEnumerable<ISelectableModelIdentifier<T>> AllDestinations
        {
            get
            {
                return FilterConditions.AllItems;
            }
        }

        public ICollectionView AllDestinationsView
        {
            get
            {
                return FilterConditions.AllItemsView;
            }
        }
        public IEnumerable<ISelectableModelIdentifier<T>> SelectedDestinations
        {
            get
            {
                return FilterConditions.SelectedItems;
            }
        }

        private readonly DelegateCommand _OKCommand;

        public ICommand OKCommand
        {
            get
            {
                return _OKCommand;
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

        public CloneRoleUsersViewModel(IModelIdentifier<T> ActiveSource, IEnumerable<ISelectableModelIdentifier<T>> SelectableSources)
        {
            _ActiveSource = ActiveSource;
            _FilterConditions = new MultiSelectObservableCollectionFilterConditionsViewModel<ISelectableModelIdentifier<T>>();
            // The constructor argument called SelectableSources is what fills the destination
            // list.
            _FilterConditions.AllItems.AddRange(SelectableSources);
            // Without this handler, bindings on SelectedDestinations would not update when the
            // user ticks or unticks items.
            _FilterConditions.SelectedItemsChanged += FilterConditions_SelectedItemsChanged;
            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        private void FilterConditions_SelectedItemsChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => SelectedDestinations);
        }

        private void DoOKCommand()
        {
            // The guard is checked again here, so an OK that is invoked directly with nothing
            // selected does nothing.
            if (!CanDoOKCommand())
            {
                return;
            }
            // Passes true to tell the owner the dialog was confirmed. DoCloseCommand passes false.
            RaiseRequestClose(true);
        }

        private bool CanDoOKCommand() 
        {
            // An empty selection gives a count of 0, which disables OK.
            return SelectedDestinations.Count() > 0;
        }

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

        protected override string GetFormText()
        {
            return ResourceHolder.GetString("CloneRoleUsers");
        }
    }
}
