/*
 * Data contract for an estimate attached to a register read: the estimate type, an optional date
 * range and the estimated consumption. DateFrom and DateTo are nullable, while Consumption is a
 * plain decimal that defaults to zero.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Corresponds to the ReadEstimate class in the BLL.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ReadEstimate : ModelBase
    {
        #region Public Properties

        [DataMember]
        public RegisterRead RegisterRead { get; set; }

        [DataMember]
        public EstimateType EstimateType { get; set; }

        [DataMember]
        public DateTime? DateFrom { get; set; }

        [DataMember]
        public DateTime? DateTo { get; set; }

        [DataMember]
        public decimal Consumption { get; set; }

        #endregion
    }
}
