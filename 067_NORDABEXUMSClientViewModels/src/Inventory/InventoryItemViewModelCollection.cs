/*
 * An observable collection of inventory item view models, built empty, from existing view models
 * or from models. The model constructor wraps each model with InventoryItemViewModel's model
 * constructor, which wraps its child items recursively.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    [Serializable]
    public class InventoryItemViewModelCollection : DeepObservableCollection<InventoryItemViewModel>
    {
        public InventoryItemViewModelCollection()
            : base()
        { }

        public InventoryItemViewModelCollection(IEnumerable<InventoryItemViewModel> list)
            : base(list)
        { }

        public InventoryItemViewModelCollection(IEnumerable<InventoryItem> list)
            : this(list.Select(m => new InventoryItemViewModel(m)))
        { }
    }
}
