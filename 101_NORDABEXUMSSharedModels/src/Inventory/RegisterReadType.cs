/*
 * Names a kind of register read by ID and code on top of DescriptionBase; its ID is an
 * auto-property of its own, not an alias of ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [DataContract]
    public class RegisterReadType : DescriptionBase
    {
        [DataMember]
        public virtual Int32 RegisterReadTypeID { get; set; }
        [DataMember]
        public virtual String RegisterReadTypeCode { get; set; }
    }
}
