/*
 * Read-only view of one inventory item history entry for display. It reads the date, serial
 * number, service type, history type and location through the model's related objects.
 */
using System;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Inventory.ViewModels
{
    public class InventoryItemHistoryViewModel : ViewModelBase<InventoryItemHistory>
    {
        public InventoryItemHistoryViewModel( InventoryItemHistory deviceHistoryEntry )
            : base(deviceHistoryEntry)
        {
        }

        public DateTime HistoryDate
        { 
            get { return Model.HistoryDate; }
        }

        public string SerialNumber
        {
            // The getters walk chains of related objects without null checks, so the model's
            // Installation, InventoryItem, location and history type must already be loaded.
            get { return Model.Installation.InventoryItem.SerialNo; }
        }

        public string ServiceType
        {
            get
            {
                // Only the meter model is checked for null; items without one show "None".
                return
                    Model.Installation.InventoryItem.InventoryModel.InventoryMeterModel==null ?
                        "None":
                        Model.Installation.InventoryItem.InventoryModel.InventoryMeterModel.ServiceType.ServiceType;
            }
        }

        public string InventoryItemHistoryTypeName
        { 
            get { return Model.InventoryItemHistoryType.Name; }
        }

        public string LocationNo
        { 
            get { return Model.Installation.InventoryLocation.Location.LocationNo; }
        }
    }
}
