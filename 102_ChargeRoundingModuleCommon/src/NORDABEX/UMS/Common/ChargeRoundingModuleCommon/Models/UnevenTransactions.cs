/*
 * Serializable data contract for one transaction row: customer and location identifiers, the
 * transaction ID, its date and its amount. GetUnevenTransactions returns these rows in a
 * ModelCollection, and AdjustUnevenTransactions takes such a collection as input. Members are
 * virtual, and the class derives from ModelBase.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Common.ChargeRoundingModuleCommon.Models
{
    [Serializable]
    [DataContract]
    public class UnevenTransactions : ModelBase
    {
        [DataMember]
        public virtual int CustomerID { get; set; }

        [DataMember]
        public virtual string AccountNo { get; set; }

        [DataMember]
        public virtual string CustomerName { get; set; }

        [DataMember]
        public virtual int LocationID { get; set; }

        [DataMember]
        public virtual string LocationNo { get; set; }

        [DataMember]
        public virtual long TranMasterID { get; set; }

        [DataMember]
        public virtual DateTime TranDate { get; set; }

        [DataMember]
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// The name equals ChargeRoundingConstants.COL_ISGLOBALSEWER, just as SpecialAdjustment
        /// equals COL_SPECIALADJUSTMENT.
        /// </summary>
        [DataMember]
        public virtual bool IsGlobalSewer { get; set; }
        [DataMember]
        public virtual string SpecialAdjustment { get; set; }
    }
}
