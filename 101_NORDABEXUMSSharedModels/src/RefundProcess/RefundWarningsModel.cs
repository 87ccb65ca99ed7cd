/*
 * Row describing a refund warning for a customer location. It holds the IDs, account and location
 * numbers, customer name, utility status, the credit amount and a warning ID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.RefundProcess
{    
    [Serializable, DataContract]
    public class RefundWarningsModel : ModelBase
    {
        
        [DataMember]
        public virtual int CustomerID { get; set; }

        [DataMember]
        public virtual int LocationID { get; set; }

        [DataMember]
        public virtual string AccountNo { get; set; }

        [DataMember]
        public virtual string LocationNo { get; set; }

        [DataMember]
        public virtual string CustomerName { get; set; }

        [DataMember]
        public virtual string UtilityStatus { get; set; }

        /// <summary>
        /// Decimal, so credit amounts keep exact fractional values without binary rounding.
        /// </summary>
        [DataMember]
        public virtual decimal CreditAmount { get; set; }

        [DataMember]
        public virtual int WarningID { get; set; }

    }
}
