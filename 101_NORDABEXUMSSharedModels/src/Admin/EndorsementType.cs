/*
 * Pairs an EndtTypeID value with a name string in a small data contract that does not derive from
 * ModelBase.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    [Serializable]
    [DataContract]
    public class EndorsementType
    {
        [DataMember]
        public EndtTypeID EndtTypeID { get; set; }

        [DataMember]
        public string EndorsementTypeName { get; set; }
    }
}
