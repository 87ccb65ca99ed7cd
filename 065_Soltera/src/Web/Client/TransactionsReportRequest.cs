/*
 * Builds a report request that is always marked as a TRANSACTION report and carries optional
 * filters for transaction date, action date and tender type. Each date setter keeps a typed
 * SolteraDate field in step with the day-only string stored under its request key.
 */
using Soltera.Data;
using System;
using System.Web;

namespace Soltera.Web.Client {
	/// <summary>
	/// This class represents the transaction report request.
	/// </summary>	
	public class TransactionsReportRequest : ReportRequest {
		/// <summary>
		/// Only the day is sent, so any time of day on an incoming date is dropped.
		/// </summary>
		private const string DATE_FORMAT = "yyyy-MM-dd";
        private SolteraDate transactionDate;
        private SolteraDate actionDate;

        /// <summary>
		/// Default constructor.
		/// </summary>
		public TransactionsReportRequest() {         
            // Each constructor sets the report type, so it is present whichever constructor is
            // used.
            this[Request.REPORT_TYPE] = ReportType.TRANSACTION.Value;
		}

		public TransactionsReportRequest(SolteraAccount account): base(account) {                        
            this[Request.REPORT_TYPE] = ReportType.TRANSACTION.Value;            
		}

        /// <summary>
		/// Gets or sets the transaction date.
		/// </summary>
		public SolteraDate TransactionDate {
            get { return transactionDate; }
			set {
                // A null date clears both the cached field and the request entry, so no earlier
                // date is left behind.
                if (SolteraDate.IsNull(value)) {
                    transactionDate = null;
                    Remove(Request.TRANSACTION_DATE);
                } else {
                    DateTime date = value.Value;
                    String bdate = date.ToString(DATE_FORMAT);
                    this[Request.TRANSACTION_DATE] = bdate;
                    // Parsing the formatted text back drops the time. A value at 14:30 is stored
                    // as midnight of the same day, so the getter returns exactly the day that is
                    // sent.
                    transactionDate = new SolteraDate(DateTime.ParseExact(bdate, DATE_FORMAT, null));
                }
            }
		}

        /// <summary>
		/// Sets or gets the action date.
		/// </summary>
		public SolteraDate ActionDate {
            get { return actionDate; }
			set {
                if(SolteraDate.IsNull(value)) {
                    actionDate = null;
                    Remove(Request.ACTION_DATE);
                } else {
                    DateTime date = value.Value;
                    string bdate = date.ToString(DATE_FORMAT);
                    this[Request.ACTION_DATE] = bdate;
                    actionDate = new SolteraDate(DateTime.ParseExact(bdate, DATE_FORMAT, null));
                }
			}
		}

		/// <summary>
		/// Returns or sets the tender type.
		/// </summary>
		public TenderType TenderType {
			get { return TenderType.Lookup(Lookup(Request.TENDER_TYPE)); }
			// A null tender type is stored as null instead of being dereferenced.
			set { this[Request.TENDER_TYPE] = (value == null) ? null : value.Value; }
		}
	}
}
