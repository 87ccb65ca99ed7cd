/*
 * Data contract for an allocation type: an integer ID stored in the base ModelID plus a free-text
 * Description.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable()]
    [DataContract]
    public class AllocationType : ModelBase
    {
        #region Properties
        [DataMember]
        public Int32 AllocationTypeID { get => base.ModelID; set => base.ModelID = value; }
        [DataMember]
        public String Description { get; set; }
        #endregion
    }
}
