/*
 * Holds one parsed payment import: a list of payment records, an optional trailer record and a
 * file-level ImportErrorType. Counts, the amount total and the error subset are worked out from
 * the current list on every read. Because nothing is cached, these values reflect each add or
 * remove straight away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.PaymentImport
{
    [Serializable]
    [DataContract]
    public class ImportRecordsContainer
    {
        List<PaymentRecord> _PaymentRecords;
        TrailerRecord _TrailerRecord;
        ImportErrorType _Error;

        [DataMember]
        public List<PaymentRecord> PaymentRecords
        {
            get { return _PaymentRecords; }
            set { _PaymentRecords = value; }
        }

        [DataMember]
        public TrailerRecord TrailerRecord
        {
            get { return _TrailerRecord; }
            set { _TrailerRecord = value; }
        }

        /// <summary>
        /// Error has no DataMember, so only the records and trailer cross a data contract boundary;
        /// file-level flags are left out.
        /// </summary>
        public ImportErrorType Error
        {
            get { return _Error; }
            set { _Error = value; }
        }

        /// <summary>
        /// Counts the trailer as one more line when one is set: 10 payment records plus a trailer
        /// gives 11.
        /// </summary>
        public int TotalRecordsCount
        {
            get
            {
                if (this.TrailerRecord != null)
                    return this.PaymentRecordsCount + 1;
                else
                    return this.PaymentRecordsCount;
            }
        }

        public int PaymentRecordsCount
        {
            get { return PaymentRecords.Count(); }
        }

        /// <summary>
        /// Sums PaymentAmount over every record, including records that have errors. Amounts of
        /// 12.50 and 7.50 give 20.00, and an empty list gives 0.
        /// </summary>
        public decimal PaymentRecordsTotalAmount
        {
            get
            {
                decimal total = 0;

                foreach (PaymentRecord record in this.PaymentRecords)
                {
                    total += record.PaymentAmount;
                } 

                return total;
            }
        }

        public IEnumerable<PaymentRecord> ErrorPaymentRecords
        {
            get
            {
                // Lazily filtered, so each enumeration rechecks HasError against the list as it
                // stands at that moment.
                return this.PaymentRecords.Where(r => r.HasError);
            }
        }

        public ImportRecordsContainer()
        {
            _PaymentRecords = new List<PaymentRecord>();
        }

        public void AddPaymentRecord(PaymentRecord Record)
        {
            _PaymentRecords.Add(Record);
        }

        public void AddPaymentRecordsRange(IEnumerable<PaymentRecord> Records)
        {
            _PaymentRecords.AddRange(Records);
        }

        public void RemovePaymentRecord(PaymentRecord Record)
        {
            _PaymentRecords.Remove(Record);
        }

        public void SetTrailerRecord(TrailerRecord Record)
        {
            _TrailerRecord = Record;
        }

        public void ClearTrailerRecord()
        {
            this.SetTrailerRecord(null);
        }

        public void SetError(ImportErrorType Error)
        {
            this.SetError(Error, true);
        }

        /// <summary>
        /// With ORValue true, new flags are added to those already set; with false, Error is
        /// replaced and any earlier flags are dropped.
        /// </summary>
        public void SetError(ImportErrorType Error, bool ORValue)
        {
            if (ORValue)
                this.Error |= Error;
            else
                this.Error = Error;
        }
    }
}
