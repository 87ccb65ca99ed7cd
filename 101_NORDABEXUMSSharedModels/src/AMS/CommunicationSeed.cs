/*
 * Identifies one customer and location to communicate with, along with UI merge values, a flag to
 * force email and an attachment factory. The factory is left out of data contract serialization,
 * so a copy of the seed made that way has no factory.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class CommunicationSeed : ModelBase
    {
        [DataMember]
        public int CustomerId { get; set; }

        [DataMember]
        public int LocationId { get; set; }

        [IgnoreDataMember]
        public Func<IEnumerable<Attachment>> GenerateAttachments { get; set; }
        
        [DataMember]
        public Dictionary<string, string> UiMergeValues { get; set; }

        [DataMember]
        public bool ForceEmail { get; set; }
    }
}
