/*
 * Holds a company's statement settings as a serializable model. Flags choose which notes and
 * detail sections appear, and counts set how many transaction and payment detail rows are kept. It
 * also holds a pending late fee type, a charges-calculation string and audit fields. Every member
 * is virtual, and CompanyID is stored in the inherited ModelID, so the company key doubles as the
 * model's identity.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ConfigureStatements
{
    [Serializable]
    [DataContract]
    public class CompanyStatementConfig : ModelBase
    {
        /// <summary>
        /// Reads and writes ModelID directly, so setting CompanyID changes the base identity and
        /// the two can never differ.
        /// </summary>
        [DataMember]
        public virtual int CompanyID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public virtual bool IncludeCompanyNote { get; set; }

        [DataMember]
        public virtual bool IncludeCycleNote { get; set; }

        [DataMember]
        public virtual bool IncludeRouteNote { get; set; }

        [DataMember]
        public virtual bool IncludeCustomerNote { get; set; }

        [DataMember]
        public virtual bool IncludeCommunityDetails { get; set; }

        [DataMember]
        public virtual bool IncludeCommunityNote { get; set; }

        [DataMember]
        public virtual SLIPType PendingLateFeeType { get; set; }

        [DataMember]
        public virtual bool IsTransactionDetailsSummaryByCode { get; set; }

        [DataMember]
        public virtual User UserAltered { get; set; }

        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        [DataMember]
        public virtual string TotalChargesCalc { get; set; }

        [DataMember]
        public virtual bool ReprintUnpaidFinals { get; set; }

        [DataMember]
        public virtual bool IncludeTransactionDetails { get; set; }

        /// <summary>
        /// TransactionDetailCount is a short, while PaymentDetailCount is a byte, so payment detail
        /// counts are limited to 0 through 255.
        /// </summary>
        [DataMember]
        public virtual short TransactionDetailCount { get; set; }

        [DataMember]
        public virtual bool IncludeRevenueClassNote { get; set; }

        [DataMember]
        public virtual bool IncludePaymentDetails { get; set; }

        [DataMember]
        public virtual byte PaymentDetailCount { get; set; }

        [DataMember]
        public virtual bool IncludeAccountLevelBudget { get; set; }

        [DataMember]
        public virtual bool IncludeLocationNote { get; set; }
    }
}
