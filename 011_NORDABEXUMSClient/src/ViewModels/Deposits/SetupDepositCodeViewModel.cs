/*
 * Holds the deposit-code view models for a setup screen and the one currently selected. The list
 * arrives through a constructor, either as a ready collection or wrapped from any sequence.
 */
using NORDABEX.UMS.SDK.Common.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    [Serializable()]
    public class SetupDepositCodeViewModel : ViewModelBase
    {
        private DepositCodeViewModelCollection _list;
        private DepositCodeViewModel _selectedItem;

        public SetupDepositCodeViewModel(DepositCodeViewModelCollection list) : base()
        {
            _list = list;
        }
        public SetupDepositCodeViewModel(IEnumerable<DepositCodeViewModel> list) : this(new DepositCodeViewModelCollection(list)) { }

        public DepositCodeViewModelCollection DepositCodes
        {
            get
            {
                // A null collection passed to the first constructor is replaced by an empty one on
                // first read, so bindings never receive null.
                if (_list == null)
                    _list = new DepositCodeViewModelCollection(new DepositCodeViewModel[0]);

                return _list;
            }
        }

        public DepositCodeViewModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // This is a reference comparison, so reassigning the same item raises no change
                // notice.
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    OnPropertyChanged(() => SelectedItem);
                }
            }
        }

    }
}
