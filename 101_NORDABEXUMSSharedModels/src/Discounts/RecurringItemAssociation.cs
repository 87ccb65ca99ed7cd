/*
 * Links a RecurringItem to one customer location. It records the date the link takes effect, how
 * many times the item is applied there, and audit fields for who altered it and when.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Discounts
{
    [Serializable, DataContract]
    public class RecurringItemAssociation : ModelBase
    {
        /// <summary>
        /// Stored in ModelBase.ModelID, so the association key and the base ID are the same value.
        /// </summary>
        [DataMember]
        public int RecurringItemAssociationID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public RecurringItem RecurringItem { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public int CustomerID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public DateTime EffectiveDate { get; set; }

        /// <summary>
        /// A per-location count, kept apart from RecurringItem.TimesToApplyDefault.
        /// </summary>
        [DataMember]
        public int TimesToApply { get; set; }

        // audit info
        [DataMember]
        public int UserAlteredID { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }
    }
}
