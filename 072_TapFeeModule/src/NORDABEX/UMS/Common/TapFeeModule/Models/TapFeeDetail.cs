/*
 * Data contract for one tap fee detail line: an amount for a ServiceID, identified by
 * TapFeeDetailID and linked to its master record by TapFeeMasterID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Common.TapFeeModule.Models
{
    [Serializable]
    [DataContract]
    public class TapFeeDetail : ModelBase
    {
        public TapFeeDetail()
        {
            // New lines start stamped with today's local date at midnight, so callers need not set
            // StampDate.
            StampDate = DateTime.Today;
        }

        [DataMember]
        public virtual int ServiceID { get; set; }

        [DataMember]
        public virtual decimal Amount { get; set; }

        [DataMember]
        public virtual DateTime StampDate { get; set; }

        [DataMember]
        public virtual bool PrePaid { get; set; }

        [DataMember]
        public virtual int TapFeeDetailID { get; set; }

        [DataMember]
        public virtual int TapFeeMasterID { get; set; }

        [DataMember]
        public virtual int UserAlteredID { get; set; }
    }
}
