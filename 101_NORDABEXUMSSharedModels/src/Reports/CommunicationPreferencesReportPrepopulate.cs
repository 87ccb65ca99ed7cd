using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.CodeFilters;

namespace NORDABEX.UMS.Shared.Models.Reports
{
    /// <summary>
    /// Model for prepopulated options for the Communication Preferences Report parameters
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class CommunicationPreferencesReportPrepopulate
    {
        /// <summary>
        /// List of communication preferences options
        /// </summary>
        [DataMember]
        public List<CommunicationPreference> CommunicationPreferences { get; set; }

        /// <summary>
        /// List of communication preferences type options
        /// </summary>
        [DataMember]
        public List<CommunicationPreferenceType> CommunicationPreferenceTypes { get; set; }

        /// <summary>
        /// List of all possible sort orders (Customer Name, Account No)
        /// </summary>
        [DataMember]
        public List<NORDABEXConstantEntry> SortOrders { get; set; }

        /// <summary>
        ///  List of all possible report Views (Opt-Ins and Opt-outs)
        /// </summary>
        [DataMember]
        public List<NORDABEXConstantEntry> ReportViews { get; set; }

        /// <summary>
        ///  List of utility status codes available
        /// </summary>
        [DataMember]
        public List<UtilityStatusCodeFilter> UtilityStatusCodeFilters { get; set; }
    }
}
