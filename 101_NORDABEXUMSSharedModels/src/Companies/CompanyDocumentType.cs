using System;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    /// <summary>
    /// Association between a <see cref="Company"/> and a <see cref="DocumentType"/>
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class CompanyDocumentType
    {
        /// <summary>
        /// The Company.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Company Company { get; set; }

        /// <summary>
        /// The Document Type.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DocumentType DocumentType { get; set; }
    }
}
