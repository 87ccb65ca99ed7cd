/*
 * Describes one register installation as it is shown when unbilled usage is managed. It links the
 * register, the installation and the inventory item, and carries the serial number, the dial and
 * decimal counts, the install location and the active and foreign flags.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage
{
    [DataContract]
    [Serializable]
    public class RegisterInstallation : ModelBase
    {
        /// <summary>
        /// Maps onto the inherited int ModelID, so it is the key that RegisterRead and
        /// UnbilledUsage refer to through their RegisterInstallationId.
        /// </summary>
        [DataMember]
        public int RegisterInstallationId
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
        [DataMember]
        public int InventoryItemMeterRegisterId { get; set; }
        [DataMember]
        public string ReadMeasurementTypeCode { get; set; }
        [DataMember]
        public int InstallationId { get; set; }
        [DataMember]
        public int InventoryItemId { get; set; }
        [DataMember]
        public string SerialNumber { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        /// <summary>
        /// Held as bytes, so each of these counts lies between 0 and 255.
        /// </summary>
        [DataMember]
        public byte Dials { get; set; }
        [DataMember]
        public byte Decimals { get; set; }
        [DataMember]
        public string InstallLocationNo { get; set; }
        [DataMember]
        public int InstallLocationID { get; set; }
        [DataMember]
        public bool IsForeign {get;set;}
    }
}
