/*
 * Serializable data contract for one meter register: its IDs, the meter serial number, an
 * adjustment type, and two decimal adjustment numbers.
 */
using System.Runtime.Serialization;

namespace NORDABEX.UMS.UpdateAdjustmentFactorsModuleCommon
{
    [DataContract]
    [System.Serializable()]
    public class AdjustmentFactorRegisterResult
    {
        [DataMember]
        public int InventoryItemMeterRegisterID { get; set; }

        [DataMember]
        public string MeterSerialNo { get; set; }

        [DataMember]
        public int InventoryMeterModelRegisterID { get; set; }

        [DataMember]
        public int AdjustmentTypeID { get; set; }

        [DataMember]
        public decimal OriginalAdjustmentNo { get; set; }

        [DataMember]
        public decimal CurrentAdjustmentNo { get; set; }

        /// <summary>
        /// Sets nothing, so the numeric members start at zero and MeterSerialNo starts null.
        /// </summary>
        public AdjustmentFactorRegisterResult()
        {

        }
    }
}
