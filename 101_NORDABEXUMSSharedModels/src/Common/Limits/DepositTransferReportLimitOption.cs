using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Deposits;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    /// <summary>
    /// Limit options for the deposit transfer report: a date range, the deposit codes, and the
    /// deposit categories.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositTransferReportLimitOption : ReportLimitOption
    {
        [DataMember]
        public System.DateTime FromDate { get; set; }

        [DataMember]
        public System.DateTime ToDate { get; set; }

        [DataMember]
        public ModelCollection<DepositCode> DepositCodes { get; set; }

        /// <summary>
        /// Despite its name, DepositTypes holds DepositCategory models.
        /// </summary>
        [DataMember]
        public ModelCollection<DepositCategory> DepositTypes { get; set; }
    }
}
