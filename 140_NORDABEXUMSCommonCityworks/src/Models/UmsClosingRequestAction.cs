/*
 * Describes one entry of the CloseActions list on UmsClosingRequest: an action id, a description,
 * a completion method and a global flag, on top of what ClosingRequestBase supplies.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [Serializable()]
    [DataContract]
    public class UmsClosingRequestAction : ClosingRequestBase
    {
        [DataMember]
        public int UmsActionID { get; set; }

        [DataMember]
        public String ActionDescription { get; set; }

        [DataMember]
        public String CompletionMethod { get; set; }

        [DataMember]
        public bool IsGlobal { get; set; }
    }
}
