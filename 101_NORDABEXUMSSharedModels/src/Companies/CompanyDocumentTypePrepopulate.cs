/*
 * Bundles a Companies collection with a dictionary of DocumentType collections keyed by int, both
 * serializable. Nothing here ties the dictionary keys to the entries in Companies, and either one
 * may be null.
 */
using System;
using System.Collections.Generic;

using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class CompanyDocumentTypePrepopulate
    {
        [System.Runtime.Serialization.DataMember]
        public ModelCollection<Company> Companies { get; set; }

        /// <summary>
        /// Dictionary of available document types organized by company
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Dictionary<int, ModelCollection<DocumentType>> CompanyDocumentTypes { get; set; }
    }
}
