/*
 * Represents one payment line of an import, built from its raw text and position. It carries the
 * parsed values along with flags and results used in later processing. Members marked with
 * FieldName link each property to a source field name. ServiceID, the Ignore and Is flags,
 * BadDebtTotal, the update error members and PayTranID have no such mark. Errors for each field
 * live in the inherited FieldErrors map.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.PaymentImport
{    
    [Serializable]
    [DataContract]
    public class PaymentRecord : ImportRecord
    {
        private int _RecordIndex;

        [FieldName("STATEMENT_ID")]
        [DataMember]
        public string StatementID { get; set; }

        [FieldName("ACCT_NO")]
        [DataMember]
        public string AccountNumber { get; set; }

        [FieldName("COMPANY")]
        [DataMember]
        public int CompanyID { get; set; }

        [FieldName("SERV_ID")]
        [DataMember]
        public string LocationID { get; set; }

        [FieldName("AMOUNT")]
        [DataMember]
        public decimal PaymentAmount { get; set; }

        [FieldName("HOW_PAID")]
        [DataMember]
        public string PaymentMethod { get; set; }

        [FieldName("CHECKNUMB")]
        [DataMember]
        public string CheckNumber { get; set; }

        [FieldName("PAY_DATE")]
        [DataMember]
        public DateTime PaymentDate { get; set; }

        [DataMember]
        public int ServiceID { get; set; }

        /// <summary>
        /// Holds service text as a string; the int ServiceID beside it has no FieldName mark.
        /// </summary>
        [FieldName("SERVICE_DESC")]
        [DataMember]
        public string ServiceDescOrAbv { get; set; }

        [DataMember]
        public bool IgnoreDuplicatePayment { get; set; }

        [DataMember]
        public bool IgnoreDuplicateRecord { get; set; }

        [DataMember]
        public bool IgnoreBadDebt { get; set; }

        [DataMember]
        public bool IgnoreShutOff { get; set; }

        [DataMember]
        public bool IgnoreOverPayOnFinal { get; set; }

        [DataMember]
        public bool IsCashOnly { get; set; }

        [DataMember]
        public bool IsDisallowedPayMethod { get; set; }

        [DataMember]
        public bool IsDoNotAcceptPayments { get; set; }

        [DataMember]
        public bool PaymentMethodExists { get; set; }

        [DataMember]
        public decimal BadDebtTotal { get; set; }

        [DataMember]
        public int UpdateErrorCode { get; set; }

        [DataMember]
        public string UpdateErrorMessage { get; set; }

        [DataMember]
        public int RecordIndex
        {
            get { return _RecordIndex; }
            set { _RecordIndex = value; }
        }

        [DataMember]
        public int PayTranID { get; set; }

        [FieldName("COMMENT")]
        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// Gives empty record text and RecordIndex 0.
        /// </summary>
        public PaymentRecord() : base(string.Empty) { }
        /// <summary>
        /// Writes the index straight to the backing field. Setting the two Ignore flags to false
        /// only restates the bool default, so they start false from either constructor.
        /// </summary>
        public PaymentRecord(string RecordText, int RecordIndex)
            : base(RecordText)
        {
            _RecordIndex = RecordIndex;
            this.IgnoreDuplicatePayment = false;
            this.IgnoreDuplicateRecord = false;
        }
    }
}
