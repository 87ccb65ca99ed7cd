/*
 * Data contract for one register reading with optional estimate details. The estimate type ID,
 * date range and estimated consumption are all nullable and stay null when unset. It has no base
 * class, and RegisterReset derives from it to add a reading after reset.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Corresponds to the SimpleRead class in the BLL.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SimpleRead
    {

        #region Public Properties

        [DataMember]
        public int RegisterID { get; set; }

        [DataMember]
        public decimal Reading { get; set; }

        [DataMember]
        public Nullable<int> EstimateTypeID { get; set; }

        [DataMember]
        public Nullable<DateTime> EstimateDateFrom { get; set; }

        [DataMember]
        public Nullable<DateTime> EstimateDateTo { get; set; }

        [DataMember]
        public Nullable<decimal> EstimatedConsumption { get; set; }

        #endregion
    }
}
