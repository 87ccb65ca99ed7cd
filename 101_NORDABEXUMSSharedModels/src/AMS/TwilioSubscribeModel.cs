/*
 * Requests a subscription run for a company. It names the CommunicationEntry recipients to
 * subscribe and the user making the change. It also holds an address to email when
 * EmailWhenComplete is set.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class TwilioSubscribeModel
    {
        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public ModelCollection<CommunicationEntry> CustomersToSubscribe { get; set; }

        [DataMember]
        public int UserAltered { get; set; }

        [DataMember]
        public bool EmailWhenComplete { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }
    }
}
