using NORDABEX.UMS.Shared.Models.Reports;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    /// <summary>
    /// Limit options for the communication preferences report: which records to include, how
    /// preferences are matched, the search type, and the preferences to look for.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CommunicationPreferencesReportLimitOption : ReportLimitOption
    {
        [DataMember]
        public CPRIncludes Includes { get; set; }

        [DataMember]
        public CPRPreferenceMatching PreferenceMatching { get; set; }

        [DataMember]
        public CPRSearchType SearchType { get; set; }

        /// <summary>
        /// This is a plain List, unlike the ModelCollection used by most other limit options here.
        /// </summary>
        [DataMember]
        public List<NORDABEX.UMS.Shared.Models.Common.CommunicationPreference> CommunicationPreferences { get; set; }
    }
}
