/*
 * Ties a Service to a recurring item. It flags whether the item is applied to that service, is
 * calculated from it, or both, and adds an apply order and audit fields.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Discounts
{
    [Serializable, DataContract]
    public class RecurringItemServiceAssociation : ModelBase
    {
        /// <summary>
        /// Reads and writes ModelBase.ModelID, so this value and the base ID share the same
        /// storage.
        /// </summary>
        [DataMember]
        public int RecurringItemID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public Service Service { get; set; }

        [DataMember]
        public bool IsAppliedTo { get; set; }

        [DataMember]
        public bool IsCalculatedFrom { get; set; }

        [DataMember]
        public int ApplyOrder { get; set; }

        // audit info
        [DataMember]
        public int UserAlteredID { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }
    }
}
