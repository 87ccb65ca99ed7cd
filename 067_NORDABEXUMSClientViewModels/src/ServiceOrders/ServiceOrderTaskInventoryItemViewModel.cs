/*
 * Presents an inventory item that is attached, or can be attached, to a service order task as a
 * selectable row. The constructor wraps the model's item in an InventoryItemViewModel. A row
 * starts selected when its model already carries a positive task ID. Later selection changes live
 * only in the view model's own field, not in the model. The display name is the wrapped item's
 * serial number, and a collection type wraps lists of these models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Shared.Models.ServiceOrders;



namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders
{
    [Serializable]
    public class ServiceOrderTaskInventoryItemViewModel : ViewModelBase<ServiceOrderTaskInventoryItem>, ISelectable, IDisplayName
    {
        private InventoryItemViewModel _item;
        bool _isSelected;


        public ServiceOrderTaskInventoryItemViewModel(ServiceOrderTaskInventoryItem model) : base(model)
        {
            // The wrapper is built once here; replacing Item later changes only this field and
            // leaves the model's Item untouched.
            _item = new InventoryItemViewModel(model.Item);
            // A positive task ID means the item is already linked to a task, so the row starts
            // selected; a task ID of zero or below starts it unselected.
            _isSelected = model.ServiceOrderTaskID > 0;
        }

        public int ServiceOrderTaskInventoryItemID
        {
            get { return this.Model.ServiceOrderTaskInventoryItemID; }
            set
            {
                if (this.Model.ServiceOrderTaskInventoryItemID != value)
                {
                    this.Model.ServiceOrderTaskInventoryItemID = value;
                    this.OnPropertyChanged(() => this.ServiceOrderTaskInventoryItemID);
                }
            }
        }

        public InventoryItemViewModel Item
        {
            get { return this._item; }
            set
            {
                if (this._item != value)
                {
                    this._item = value;
                    this.OnPropertyChanged(() => this.Item);
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }
            set
            {
                if (this._isSelected != value)
                {
                    this._isSelected = value;
                    this.OnPropertyChanged(() => this.IsSelected);
                }
            }
        }

        #region Methods
        /// <summary>
        /// Shows the serial number of the wrapped inventory item, so rows are told apart by device
        /// serial rather than by name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.Item.SerialNo;
            }
        }

        /// <summary>
        /// IsMetered and IsPrimary are read-only pass-throughs of the model's flags and raise no
        /// notifications of their own.
        /// </summary>
        public bool IsMetered
        {
            get
            {
                return this.Model.IsMetered;
            }
        }

        public bool IsPrimary
        {
            get
            {
                return this.Model.IsPrimary;
            }
        }
        #endregion

    }


    [Serializable]
    public class ServiceOrderTaskInventoryItemViewModelCollection : DeepObservableCollection<ServiceOrderTaskInventoryItemViewModel>
    {
        public ServiceOrderTaskInventoryItemViewModelCollection(IEnumerable<ServiceOrderTaskInventoryItemViewModel> list)
            : base(list)
        {
        }

        public ServiceOrderTaskInventoryItemViewModelCollection(IEnumerable<ServiceOrderTaskInventoryItem> list)
            : this(list.Select(p => new ServiceOrderTaskInventoryItemViewModel(p)))
        {
        }
    }
}
