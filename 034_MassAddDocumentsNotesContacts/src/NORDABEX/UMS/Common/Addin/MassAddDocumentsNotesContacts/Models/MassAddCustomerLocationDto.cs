/*
 * Carries the ids and display fields of one customer location over WCF. Only the six DataMember
 * properties are serialized. The ids default to 0 when unset.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Models
{
    [Serializable]
    [DataContract]
    public class MassAddCustomerLocationDto
    {
        [DataMember]
        public int CustomerId { get; set; }

        [DataMember]
        public int LocationId { get; set; }

        [DataMember]
        public string AccountNo { get; set; }

        [DataMember]
        public string LocationNo { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string ServiceAddress { get; set; }
    }
}
