using System;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Server.AnnualOverage.Common
{
    /// <summary>
    /// Model definition for the WS.YEARLY_BILLABLE_OVERAGE WorkSpace.
    /// </summary>
    public class YearlyBillableOverage : ModelBase
    {
        /// <summary>
        /// EM.LOCATION.LOCATION_ID 
        /// </summary>
        public int LocationID 
        {
            // LocationID has no storage of its own. It reads and writes ModelID from ModelBase, so
            // setting either property changes both. Example: after LocationID = 42, ModelID
            // returns 42.
            get => ModelID;
            // Whatever ModelBase uses ModelID for, such as identity or lookup, follows the
            // location id, not a separate row key.
            set => ModelID = value;
        }
        /// <summary>
        /// EM.LOCATION.LOCATION_NO 
        /// </summary>
        public string LocationNo { get; set; }
        /// <summary>
        /// IM.INVENTORY_ITEM.SERIAL_NO
        /// </summary>
        public string SerialNo { get; set; }
        /// <summary>
        /// WS.YEARLY_BILLABLE_OVERAGE.READING_OVERRIDE 
        /// </summary>
        public decimal ReadingOverride { get; set; }
        /// <summary>
        /// IM.INVENTORY_ITEM_METER_REGISTER.INVENTORY_ITEM_METER_REGISTER_ID
        /// </summary>
        public int InventoryItemMeterRegisterID { get; set; }
        /// <summary>
        /// IM.REGISTER_INSTALLATION.REGISTER_INSTALLATION_ID 
        /// </summary>
        public int RegisterInstallationID { get; set; }
        /// <summary>
        /// EM.LOCATION.OVERAGE_DATE
        /// </summary>
        public DateTime OverageDate { get; set; }
        /// <summary>
        /// IM.INVENTORY_ITEM.USER_ALTERED
        /// </summary>
        public int UserAltered { get; set; }
    }
}
