/*
 * Bundles AQ2 settings into one serializable data contract: the acting user, an enabled flag, a
 * timer interval and a collection of company document types.
 */
using System;
using NORDABEX.UMS.Shared.Models.Companies;
using System.Runtime.Serialization;


namespace NORDABEX.UMS.Shared.Models.AQ2
{
    [Serializable]
    [DataContract]
    public class AQ2Configuration
    {
        [DataMember]
        public User UserContext { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public double TimerInterval { get; set; }

        [DataMember]
        public ModelCollection<CompanyDocumentType> CompanyDocumentTypes { get; set; }

        public AQ2Configuration() { }
    }
}
