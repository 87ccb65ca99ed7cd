/*
 * A deep observable collection of inventory item type view models. The second constructor wraps
 * each InventoryItemType model in a new view model and passes the results to the first.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    [Serializable]
    public class InventoryItemTypeViewModelCollection : DeepObservableCollection<InventoryItemTypeViewModel>
    {
        public InventoryItemTypeViewModelCollection(IEnumerable<InventoryItemTypeViewModel> list) : base(list)
        { }

        public InventoryItemTypeViewModelCollection(IEnumerable<InventoryItemType> list) : this(list.Select(p => new InventoryItemTypeViewModel(p)))
        { }
    }
}
