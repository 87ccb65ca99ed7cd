/*
 * Serializable data contract that pairs an UnevenTransactions record with an error code and
 * message; AdjustUnevenTransactions returns these as its items.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Common.ChargeRoundingModuleCommon.Models
{
    [Serializable]
    [DataContract]
    public class AdjustUnevenTransactionError : ModelBase
    {
        [DataMember]
        public virtual UnevenTransactions Record { get; set; }

        [DataMember]
        public virtual int ErrorCode { get; set; }

        [DataMember]
        public virtual string ErrorMsg { get; set; }
    }
}
