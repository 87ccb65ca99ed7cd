/*
 * Report-limit options for a refund check run. It extends ReportLimitOption with the action to
 * take, a from and to date range, start and end check numbers, a new starting number and the
 * current user.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Shared.Models.RefundProcess
{
    [Serializable, DataContract]
    public class RefundChecksLimitOption : ReportLimitOption
    {
        /// <summary>
        /// Runs only the ReportLimitOption constructor; it adds no setup of its own.
        /// </summary>
        public RefundChecksLimitOption() : base()
        {
        }

        [DataMember]
        public virtual RefundCheckAction Action { get; set; }

        [DataMember]
        public virtual DateTime FromDate { get; set; }

        [DataMember]
        public virtual DateTime ToDate { get; set; }

        [DataMember]
        public virtual int StartNo { get; set; }

        [DataMember]
        public virtual int EndNo { get; set; }

        [DataMember]
        public virtual int NewStartNo { get; set; }

        [DataMember]
        public virtual User CurrentUser { get; set; }

    }
}
