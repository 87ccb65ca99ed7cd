/*
 * Describes a document type owned by a Company, with a code, description, secured flag and
 * alteration date. DocumentTypeID is stored in the inherited ModelID, and the debugger shows it
 * together with the code.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    [DebuggerDisplay("{DocumentTypeID} - {DocumentCode}")]
    public class DocumentType : ModelBase
    {
        #region Properties

        [DataMember]
        public int DocumentTypeID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public Company Company { get; set; }

        [DataMember]
        public string DocumentCode { get; set; }

        [DataMember]
        public string DocumentTypeDescription { get; set; }

        [DataMember]
        public bool IsSecured { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        #endregion Properties
    }
}
