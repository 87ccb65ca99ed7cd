/*
 * Bundles the inputs for one batch of communications. These are the activity, the seeds that each
 * name a customer and a location, the company and an optional property, and any prebuilt
 * sendables. It also carries the template chosen per communication type, the process limits, and
 * whether contacts also get messages. It holds only data contract members and has no behavior.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Notifications;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class CommunicationBatchParameters : ModelBase
    {
        [DataMember]
        public CommunicationActivity CommunicationActivity { get; set; }

        [DataMember]
        public IEnumerable<CommunicationSeed> CommunicationSeeds { get; set; }

        [DataMember]
        public int CompanyId { get; set; }

        [DataMember]
        public int? PropertyId { get; set; }

        [DataMember]
        public int UserAltered { get; set; }

        [DataMember]
        public IEnumerable<SendableCommunication> SendablesCommunication { get; set; }

		[DataMember]
        public IEnumerable<MessageTemplateTypeSelection> Templates { get; set; }

        [DataMember]
        public string ProcessLimits { get; set; }

        [DataMember]
        public bool SendCommsToContacts { get; set; }
    }
}
