/*
 * Serializable rounding increment: an ID kept in the base ModelID and a decimal Value that holds
 * the increment amount.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable()]
    [DataContract()]
    public class RoundIncrement : ModelBase
    {
        [DataMember]
        public Int32 RoundIncrementID { get => base.ModelID; set => base.ModelID = value; }
        [DataMember]
        public Decimal Value { get; set; }
    }
}
