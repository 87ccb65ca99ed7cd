using Soltera.Data;
using System;
using System.Web;

namespace Soltera.Web.Client {
	/// <summary>
	/// The base class representing the scheduling layer request for
	/// creating/editing/cancelling a recurring transaction.
	/// </summary>	
	public class SchedulingRequest : Request {
		private const string DATE_FORMAT = "yyyy-MM-dd";
        private SolteraAmount recurringPaymentAmount;
        private SolteraInteger recurringPaymentsRemaining;
        private SolteraDate startDate;
		
        /// <summary>
		/// Default constructor.
		/// </summary>
		public SchedulingRequest() {
        }

        /// <summary>
		/// Default constructor that takes the account details.
		/// </summary>
		/// <param name="account">webId and auth_key <see cref="SolteraAccount"/> for this request</param>
		public SchedulingRequest(SolteraAccount account) : base(account) {
        }

        /// <summary>
		/// Returns the status of the recurring payment schedule.
		/// </summary>
		public ScheduleStatus Status {
			get { return ScheduleStatus.Lookup(Lookup(Request.STATUS)); }
            // As with the schedule, assigning null throws rather than clearing the status.
            set { this[Request.STATUS] = value.Value; }
        }

        /// <summary>
		/// Gets or sets the tokenID of the card.
		/// </summary>
		public string TokenID {
			get { return Lookup(Request.TOKEN_ID); }
            set { this[Request.TOKEN_ID] = value; }
		}

		/// <summary>
		/// Returns or sets the recurring payment amount.
		/// </summary>
		public SolteraAmount RecurringPaymentAmount {
            get { return recurringPaymentAmount; }
			// A null amount writes null under the key, and the getter returns the stored object,
			// not a value parsed back from the request.
			set { recurringPaymentAmount = value; this[Request.RECURRING_PAYMENT_AMOUNT] = SolteraAmount.IsNull(value) ? null : value.ToString(); }
		}

		/// <summary>
		/// Returns or sets the number of recurring payments remaining.
		/// </summary>
		public SolteraInteger RecurringPaymentsRemaining {
            get { return recurringPaymentsRemaining; }
			set { 
                if (SolteraInteger.IsNull(value)) {
                    recurringPaymentsRemaining = null;
                    // Cleared through Set with null, while StartDate clears with Remove; the two
                    // paths may leave the parameter map in different states.
                    Set(Request.RECURRING_PAYMENTS_REMAINING, null);
                } else {
                    recurringPaymentsRemaining = value;
                    this[Request.RECURRING_PAYMENTS_REMAINING] = value.ToString(); 
                }
            }
		}

		/// <summary>
		/// Returns or sets the recurring schedule.
		/// </summary>
		public RecurringSchedule RecurringSchedule {
			get { return RecurringSchedule.Lookup(Lookup(Request.RECURRING_SCHEDULE)); }
            // A null schedule throws NullReferenceException from value.Value.
            set { this[Request.RECURRING_SCHEDULE] = value.Value; }
        }

		/// <summary>
		/// Returns or sets the schedule start date.
		/// Start date to determine when the schedule starts.(Optional)
		/// </summary>
		public SolteraDate StartDate {
            get { return startDate; }
			set { 
                if(SolteraDate.IsNull(value)) {
                    startDate = null;
                    Remove(Request.START_DATE);
                } else {
                    DateTime sdate = value.Value;
                    string bdate = sdate.ToString(DATE_FORMAT);
                    this[Request.START_DATE] = bdate;
                    // Rebuilding from the formatted string truncates the time, so the getter
                    // matches exactly what is sent.
                    startDate = new SolteraDate(DateTime.ParseExact(bdate, DATE_FORMAT, null));
                }
            }
		}

		/// <summary>
		/// Returns or sets the label.
		/// </summary>
		public string Label {
			get { return Lookup(Request.LABEL); }
			set { this[Request.LABEL] = value; }
		}

		/// <summary>
		/// Returns or sets the recurring ID.
		/// </summary>
		public string RecurringID {
			get { return Lookup(Request.RECURRING_ID); }
			set { this[Request.RECURRING_ID] = value; }
        }        
    }
}
