/*
 * Holds an active flag and an effective date, both virtual so a derived class can override them.
 */
using System;
using System.Runtime.Serialization;


namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class RecurringItemMaster : ModelBase
    {
        [DataMember]
        public virtual Boolean IsActive { get; set; }

        [DataMember]
        public virtual DateTime EffectiveDate { get; set; }
    }
}
