/*
 * Holds a proxy vote ID and description. ProxyVoteID is its own property, separate from the
 * inherited ModelID.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class ProxyVoteModel : ModelBase
    {
        [DataMember]
        public int ProxyVoteID { get; set; }

        [DataMember]
        public string ProxyVoteDesc { get; set; }
    }
}
