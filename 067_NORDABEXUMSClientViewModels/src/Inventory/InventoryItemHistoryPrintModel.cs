/*
 * Gives print layouts flat, read-only values from one inventory item history entry. The
 * constructor only stores the reference, and each getter walks the model's navigation chain each
 * time it is read.
 */
using System;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class InventoryItemHistoryPrintModel
    {
        private InventoryItemHistory model = null;

        public InventoryItemHistoryPrintModel(InventoryItemHistory inventoryItemHistoryEntry)
        {
            model = inventoryItemHistoryEntry;
        }

        public DateTime HistoryDate
        {
            get
            {
                return model.HistoryDate;
            }
        }

        public string SerialNumber
        {
            get
            {
                return model.Installation.InventoryItem.SerialNo;
            }
        }

        public string ServiceType
        {
            get
            {
                var meterModel = model.Installation.InventoryItem.InventoryModel.InventoryMeterModel;
                // A missing meter model shows as "None" rather than throwing. Of the links in this
                // chain, only the meter model is tested for null.
                return meterModel != null ? meterModel.ServiceType.ServiceType : "None";
            }
        }

        public string InventoryItemHistoryTypeName
        {
            get
            {
                return model.InventoryItemHistoryType.Name;
            }
        }
    }
}
