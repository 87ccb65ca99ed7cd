/*
 * Records one failed addition for error reporting. It holds the customer location, the kind of
 * item, the item's text description and the error message, all serialized as a WCF data contract.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Models
{
    [Serializable]
    [DataContract]
    public class MassAddDocumentsNotesContactsProcessErrorDto
    {
        [DataMember]
        public MassAddCustomerLocationDto CustomerLocation { get; set; }

        [DataMember]
        public MassAddDocumentsNotesContactsType ErrorType { get; set; }

        [DataMember]
        public string ItemDescription { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
