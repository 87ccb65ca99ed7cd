/*
 * Extends DepositMaster with amounts, a last payment date, and eligibility and posted flags. All
 * of them are nullable, so null can mean a value was not supplied, as distinct from zero or false.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Deposit Master Info
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class DepositMasterEx : DepositMaster
    {
        #region Properties

        /// <summary>
        /// Each amount is a nullable decimal, and arithmetic on them yields null if any operand is
        /// null, so code that sums them must handle that case.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual decimal? DepositAmount { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual decimal? DepositPayment { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual decimal? DepositHolding { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual decimal? InterestHolding { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual DateTime? LastPaymentDate { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual bool? IsRefundEligible { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual bool? IsInterestEligible { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual bool? IsPosted { get; set; }
                
        #endregion
    }
}
