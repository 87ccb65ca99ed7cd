/*
 * Identifies the customer of a sendable communication by ID, account number and full name.
 * SendableCommunicationAccount uses it.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class SendableCommunicationCustomer
    {
        [DataMember]
        public int CustomerId { get; set; }
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public string FullName { get; set; }
    }
}
