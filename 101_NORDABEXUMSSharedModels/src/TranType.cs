/*
 * Transaction type lookup; TranTypeID is its own auto-property and does not write the base
 * ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract(), Serializable()]
    public class TranType : ModelBase
    {
        [DataMember]
        public Int32 TranTypeID { get; set; }

        [DataMember]
        public String TranTypeDescription { get; set; }
    }
}
