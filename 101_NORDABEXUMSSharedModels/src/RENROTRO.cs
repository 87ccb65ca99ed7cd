using System;
using NORDABEX.UMS.Shared.Models.Common;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// No property here carries DataMember while the class is a DataContract, so none of them
    /// serialize through the data contract serializer.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RENROTRO : ModelBase
    {
        /// <summary>
        /// The unique ID of the record account is Nordabex_AdvAcct_FirstMonth   
        /// </summary>
        public string RecordID { get; set; }

        /// <summary>
        /// Mortgage Company (BI)
        /// </summary>
        public string Company { get; set; }

        public string CustomerCode { get; set; }

        /// <summary>
        /// GL Account Number
        /// </summary>
        public string GLAccountNo { get; set; }

        /// <summary>
        /// GL Account Id
        /// </summary>
        public int GLAccountID { get; set; }

        public string UtilityCode { get; set; }

        public string RevenueClassCode { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string PayMethod { get; set; }

        public string DebitCredit { get; set; }

        /// <summary>
        /// A decimal amount; whether it is a debit or a credit is held apart in DebitCredit, not in
        /// its sign.
        /// </summary>
        public decimal AMOUNT_DISP { get; set; }

        public string DESCRIPTION { get; set; }

        /// <summary>
        /// Tax Indicator (Y,N)
        /// </summary>
        public string TaxIndicator { get; set; }

        /// <summary>
        /// Tax Amount
        /// </summary>
        public decimal Tax { get; set; }

        /// <summary>
        /// Kept as a string, not a DateTime, so this class never checks its format.
        /// </summary>
        public string EffectiveDate { get; set; }

        public decimal BilledUsage { get; set; }

        public string MeasureUnit { get; set; }

        public string RefundComment { get; set; }

        public string CustomerName { get; set; }

        public string TranCode { get; set; }
    }

}
