/*
 * Collects the filters for a user log report: user IDs, log actions, customer IDs, and a date
 * range.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin.Security
{
    [Serializable]
    [DataContract]
    public class UserLogReportParameters : ModelBase
    {
        [DataMember]
        public int[] UserIDNos { get; set; }

        [DataMember]
        public LogAction[] LogActions { get; set; }

        [DataMember]
        public int[] CustomerIDs { get; set; }

        /// <summary>
        /// FromDate and ToDate are not nullable and default to DateTime.MinValue. The class does
        /// not enforce any order between them.
        /// </summary>
        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }
    }
}
