/*
 * Holds the fields for adding one document as a WCF data contract: type id, description, file
 * name, customer and the altering user. DateAltered is a non-nullable DateTime, so it stays
 * DateTime.MinValue unless it is set.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Models
{
    [Serializable]
    [DataContract]
    public class MassAddDocumentDto
    {
        [DataMember]
        public int Mode { get; set; }

        [DataMember]
        public int DocumentTypeID { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Filename { get; set; }

        [DataMember]
        public int UserAltered { get; set; }

        [DataMember]
        public int CustomerID { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }
    }
}
