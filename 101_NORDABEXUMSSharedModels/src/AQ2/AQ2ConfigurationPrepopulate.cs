/*
 * Bundles lists of users and companies with document-type collections grouped under integer keys,
 * so all of them travel together as one data contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AQ2
{
    [Serializable]
    [DataContract]
    public class AQ2ConfigurationPrepopulate : ModelBase
    {
        [DataMember]
        public ModelCollection<User> Users { get; set; }

        [DataMember]
        public ModelCollection<Company> Companies { get; set; }

        /// <summary>
        /// Each integer key maps to its own collection of document types.
        /// </summary>
        [DataMember]
        public Dictionary<int, ModelCollection<DocumentType>> CompanyDocumentTypes { get; set; }
    }
}
