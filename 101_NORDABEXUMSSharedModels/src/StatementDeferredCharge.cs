/*
 * Records how much of one DeferredCharge falls on one statement, identified by a long StatementID,
 * together with a status. It holds these values and has no logic of its own.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class StatementDeferredCharge : ModelBase
    {
        #region Constructor
        public StatementDeferredCharge()
        {

        }
        #endregion

        #region Properties
        [DataMember]
        public DeferredCharge DeferredCharge { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public long StatementID { get; set; }

        [DataMember]
        public StatementDeferredChargeStatus Status { get; set; }
        #endregion
    }
}
