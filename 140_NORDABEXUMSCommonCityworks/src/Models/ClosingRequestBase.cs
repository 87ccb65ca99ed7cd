/*
 * Abstract base for closing-request models, holding a decimal RequestID and CategoryID;
 * IsReference makes serialization keep shared instances as one object.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [DataContract(IsReference = true)]
    [Serializable]
    public abstract class ClosingRequestBase : ModelBase
    {
        [DataMember]
        public decimal RequestID { get; set; }
        [DataMember]
        public decimal CategoryID { get; set; }
    }
}
