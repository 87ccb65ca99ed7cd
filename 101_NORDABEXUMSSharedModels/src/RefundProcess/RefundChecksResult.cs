/*
 * Result type for a refund checks batch. It adds nothing to BatchProcessResult and only chains to
 * its constructor, so the outcome has its own distinct type.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Common;


namespace NORDABEX.UMS.Shared.Models.RefundProcess
{
    [Serializable, DataContract]
    public class RefundChecksResult : BatchProcessResult
    {
        public RefundChecksResult():base()
        {
        }

    }
}
