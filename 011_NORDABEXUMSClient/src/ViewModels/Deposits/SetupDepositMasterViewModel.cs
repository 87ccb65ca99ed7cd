/*
 * Holds the deposit master view models for a setup screen, the one currently selected, and the
 * total they hold. The list arrives ready-made or wrapped from any sequence, and the total is
 * summed again from DepositCodes on every read.
 */
using NORDABEX.UMS.SDK.Common.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    /// <summary>
    /// View Model for setting the deposit master records
    /// </summary>
    [Serializable()]
    public class SetupDepositMasterViewModel : ViewModelBase
    {
        private DepositMasterViewModelCollection _list;
        private DepositMasterViewModel _selectedItem;

        public SetupDepositMasterViewModel(DepositMasterViewModelCollection list) : base()
        {
            _list = list;
        }
        public SetupDepositMasterViewModel(IEnumerable<DepositMasterViewModel> list) : this(new DepositMasterViewModelCollection(list)) { }

        public DepositMasterViewModelCollection DepositCodes
        {
            get
            {
                // A null list becomes an empty collection on first read, which also makes the
                // total zero.
                if (_list == null)
                    _list = new DepositMasterViewModelCollection(new DepositMasterViewModel[0]);

                return _list;
            }
        }

        public DepositMasterViewModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    OnPropertyChanged(() => SelectedItem);
                }
            }
        }

        public decimal TotalBalanceHolding
        {
            get
            {
                // Missing holdings count as zero: deposit 100 with no interest plus deposit 20
                // with interest 5 gives 125.
                return DepositCodes.Sum(p => (p.DepositHolding ?? 0m) + (p.InterestHolding ?? 0m));
            }
        }

    }
}
