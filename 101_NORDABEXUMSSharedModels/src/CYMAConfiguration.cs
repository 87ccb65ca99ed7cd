namespace NORDABEX.UMS.Shared.Models
{
    using System.Runtime.Serialization;
    using System;
    using NORDABEX.UMS.Shared.Models;

    /// <summary>
    /// Keyed by the UMS company ID through ModelID, so there is one configuration per company.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CYMAConfiguration : ModelBase
    {
        [DataMember]
        public int UMSCompanyID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// A string, kept apart from the int UMS company key.
        /// </summary>
        [DataMember]
        public string CYMACompanyID { get; set; }

        [DataMember]
        public string CYMADataPath { get; set; }

        /// <summary>
        /// Journals can use 8.3 format in Legacy MRU (DOS) format, but in .NET
        /// we must use the real long names formats. There are no such things as aliases
        /// </summary>
        [DataMember]
        public string CYMAJournalName { get; set; }

        [DataMember]
        public bool UseCYMAAuthentication { get; set; }

        [DataMember]
        public bool UseClear { get; set; }
    }
}
