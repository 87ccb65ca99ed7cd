/*
 * Two serializable contracts: a parameter set describing one payment, and a distribution lookup
 * entry. The parameter set names the company, customer, location and pay method. It also carries
 * the amount, date, transaction and master identifiers, the chosen distribution and the affected
 * accounts.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    [DataContract]
    [Serializable]
    public class PaymentDetailsParameters
    {
        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public int CustomerID { get; set; }
        [DataMember]
        public int LocationID { get; set; }
        [DataMember]
        public int PayMethodID { get; set; }
        /// <summary>
        /// Decimal, so currency amounts keep exact cents without binary rounding.
        /// </summary>
        [DataMember]
        public decimal PaymentAmount { get; set; }
        [DataMember]
        public DateTime PaymentDate { get; set; }
        
        [DataMember]
        public long PayTranID { get; set; }

        [DataMember]
        public PayDistribution PayDistribution { get; set; }
        
        [DataMember]
        public long PayMasterID { get; set; }
        [DataMember]
        public ModelCollection<Account> Accounts { get; set; }

        


    }

    [DataContract]
    [Serializable]
    public class PaymentDistribution : ModelBase
    {
        /// <summary>
        /// Holds the PayDistribution value itself under an ID-style name, while the string property
        /// below carries its text.
        /// </summary>
        [DataMember]
        public PayDistribution PayDistributionID { get; set; }
        [DataMember]
        public string PayDistribution { get; set; }
    }
}
