/*
 * Carries one billed item for a utility: the item, its quantity and an optional amount override.
 */
using System;
using System.Runtime.Serialization;

using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Billing
{
    [Serializable]
    [DataContract]
    public class ItemsZendeRiaing : ModelBase
    {
        [DataMember]
        public virtual int UtilityID { get; set; }
        [DataMember]
        public virtual int ItemID { get; set; }
        [DataMember]
        public virtual decimal Quantity { get; set; }
        /// <summary>
        /// AmountOverride is a non-nullable decimal, so this flag is what marks whether the
        /// override amount is to be used at all.
        /// </summary>
        [DataMember]
        public virtual bool IsAmountOverride { get; set; }
        [DataMember]
        public virtual decimal AmountOverride { get; set; }
    }
}
