/*
 * Holds isolation conditions for a setup screen along with one selected item. A plain sequence is
 * wrapped in a new collection, and a null collection is swapped for an empty one when first read.
 */
using System.Collections.Generic;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Diagnostics.CodeAnalysis;
namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    [System.Serializable()]
    public class SetupIsolationConditionViewModel : ViewModelBase
    {
        private IsolationConditionViewModelCollection _list;
        private IsolationConditionViewModel _selectedItem;

        public SetupIsolationConditionViewModel(IsolationConditionViewModelCollection list)
        {
            _list = list;
        }

        public SetupIsolationConditionViewModel(IEnumerable<IsolationConditionViewModel> list)
            : this(new IsolationConditionViewModelCollection(list))
        {
        }

        public IsolationConditionViewModelCollection IsolationConditions
        {
            get
            {
                // Created lazily so that bindings get an empty collection rather than null.
                if (_list == null)
                    _list = new IsolationConditionViewModelCollection(new IsolationConditionViewModel[0]);
                return _list;
            }
        }

        public IsolationConditionViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                // Only a changed selection raises PropertyChanged, and no changing event comes
                // before it.
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    this.OnPropertyChanged(() => SelectedItem);
                }
            }
        }
    }
}
