/*
 * Represents one payment entered in a batch, with customer, location, account and name details,
 * plus the date, amount, method and reference. It records its validation outcome as an
 * ImportErrorType with a numeric code and message, and carries a balance and PayMasterID. Boolean
 * Ignore and Is flags, along with UnpostedPaymentsWithInterest, travel with the entry so whoever
 * processes it can read them.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.PaymentImport
{
    [Serializable]
    [DataContract]
    public class BatchEntryPayment
    {
        [DataMember]
        public int CustomerID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public string AccountNumber { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string LocationNumber { get; set; }

        [DataMember]
        public DateTime PaymentDate { get; set; }

        [DataMember]
        public decimal PaymentAmount { get; set; }

        /// <summary>
        /// An index supplied by the caller; nothing here assigns it.
        /// </summary>
        [DataMember]
        public int RecordIndex { get; set; }

        [DataMember]
        public PaymentMethod PayMethod { get; set; }

        [DataMember]
        public String Reference { get; set; }

        [DataMember]
        public ImportErrorType ErrorType { get; set; }

        [DataMember]
        public int ErrorCode { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public long PayMasterID { get; set; }

        [DataMember]
        public decimal Balance { get; set; }

        [DataMember]
        public bool IgnoreDuplicatePayment { get; set; }

        [DataMember]
        public bool IgnoreBadDebt { get; set; }

        [DataMember]
        public bool IgnoreShutoff { get; set; }

        [DataMember]
        public bool IgnoreOverPayOnFinal { get; set; }

        [DataMember]
        public bool IsCashOnly { get; set; }

        [DataMember]
        public bool IsDisallowedPayMethod { get; set; }

        [DataMember]
        public bool IsDoNotAcceptPayments { get; set; }

        [DataMember]
        public bool UnpostedPaymentsWithInterest { get; set; }

        [DataMember]
        public bool IsNoPayments { get; set; }

        /// <summary>
        /// Sets every string member to empty rather than null, so callers can compare or
        /// concatenate them without null checks. Numeric, date, enum and flag members keep their
        /// type defaults, such as 0, false and DateTime.MinValue.
        /// </summary>
        public BatchEntryPayment()
        {
            this.AccountNumber = string.Empty;
            this.CustomerName = string.Empty;
            this.LocationNumber = string.Empty;
            this.Reference = string.Empty;
            this.ErrorMessage = string.Empty;
        }
    }
}
