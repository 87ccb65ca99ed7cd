/*
 * Limits a rebate report by date range and active status, with a flag to show both active and
 * inactive entries; CompanyID reads through the inherited Company.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class RebateReportLimitOption : ReportLimitOption
    {
        public RebateReportLimitOption()
        {
        }       

        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        [DataMember]
        public Boolean IsActive { get; set; }
        [DataMember]
        public bool DisplayActiveAndNotActive { get; set; }     
    }
}
