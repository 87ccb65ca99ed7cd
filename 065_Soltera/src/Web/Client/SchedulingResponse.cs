using System;
using System.Web;
using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// This class represents the response received from the Scheduling Layer.
	/// </summary>
	public class SchedulingResponse : Response {
		private SolteraAmount recurringPaymentAmount;
		private SolteraInteger recurringPaymentsRemaining;		
		private SolteraDate startDate;
		private SolteraDate nextRecurringPaymentDate;
		private Person person; 
				
		/// <summary>
		/// Constructor that parses the response string received from the Scheduling Layer.
		/// </summary>
		/// <param name="responseString">response string to parse</param>
		internal SchedulingResponse(String responseString) : base(responseString) {
            // Initialize amount
            string amount = Lookup(Request.RECURRING_PAYMENT_AMOUNT);
            // An absent or empty value leaves the field null; a present value that is not a number
            // makes Double.Parse throw, so the whole response fails to construct.
            if (!string.IsNullOrEmpty(amount)) {
                recurringPaymentAmount = new SolteraAmount(Double.Parse(amount, System.Globalization.CultureInfo.InvariantCulture));
            }
            // Initialize recurringPaymentsRemaining
            string brecurringPaymentsRemaining = Lookup(Request.RECURRING_PAYMENTS_REMAINING);
            if (!string.IsNullOrEmpty(brecurringPaymentsRemaining)) {
                recurringPaymentsRemaining = new SolteraInteger(Int32.Parse(brecurringPaymentsRemaining));
            }

            // Initialize startDate
            string bstartDate = Lookup(Request.START_DATE);
            // The start date goes through DateTime.Parse, which reads the current culture's
            // formats, while the next payment date below must match "yyyy-MM-dd" exactly.
            if (!string.IsNullOrEmpty(bstartDate)) {
                startDate = new SolteraDate(DateTime.Parse(bstartDate));
            }

            // Initialize nextRecurringPaymentDate
            string bnextRecurringPaymentDate = Lookup(Request.NEXT_RECURRING_PAYMENT_DATE);
            if (!string.IsNullOrEmpty(bnextRecurringPaymentDate)) {
                // ParseExact with a null provider uses the current culture, so a value such as
                // "2024-3-5" that does not match the pattern throws FormatException.
                nextRecurringPaymentDate = new SolteraDate(DateTime.ParseExact(bnextRecurringPaymentDate, "yyyy-MM-dd", null));
            }

            // Initialize Person
            string firstName = Lookup(Request.FIRST_NAME);
            string lastName = Lookup(Request.LAST_NAME);
			// A Person is built when at least one name part is present, so either first or last
			// name may be null or empty inside it; with neither, Person stays null.
			if (!string.IsNullOrEmpty(firstName) || !string.IsNullOrEmpty(lastName)) {
                person = new Person(firstName, lastName);
            }
        }
		
		/// <summary>
		/// Returns the recurring ID.
		/// </summary>
		public String RecurringID {
			// Properties that read through Lookup consult the parsed reply on every access; only
			// the amount, count, dates and person are parsed once in the constructor.
			get { return Lookup(Request.RECURRING_ID); }
		}

		/// <summary>
		/// Returns the Status of recurring payment schedule.
		/// </summary>
		public ScheduleStatus Status {
            get { return ScheduleStatus.Lookup(Lookup(Request.STATUS)); }
		}

        /// <summary>
        /// Returns the tokenID of the card.
        /// </summary>
        public string TokenID {
			get { return Lookup(Request.TOKEN_ID); }
		}
        
        /// <summary>
		/// Returns the recurring payment amount.
		/// </summary>
		public SolteraAmount RecurringPaymentAmount { 
			get { return recurringPaymentAmount; }
		}

        /// <summary>
		/// Returns the number of recurring payments remaining.
		/// </summary>
		public SolteraInteger RecurringPaymentsRemaining {
			get { return recurringPaymentsRemaining; }
		}        

        /// <summary>
		/// Returns the recurring schedule.
		/// </summary>
		public RecurringSchedule RecurringSchedule {
			get { return RecurringSchedule.Lookup(Lookup(Request.RECURRING_SCHEDULE)); }
		}        

        /// <summary>
		/// Returns the recurring scheduled description.
		/// </summary>
		public String RecurringScheduleDescription {
			get { return Lookup(Request.RECURRING_SCHEDULE_DESCRIPTION); }
		}        

        /// <summary>
		/// Returns the schedule start date.
		/// </summary>
		public SolteraDate StartDate {
			get { return startDate; }
		}

		/// <summary>
		/// Returns the label.
		/// </summary>
		public String Label {
			get { return Lookup(Request.LABEL); }
		}	

		/// <summary>
		/// Returns the next schedule date of the recurring payment.
		/// </summary>
		public SolteraDate NextRecurringPaymentDate {
			get { return nextRecurringPaymentDate; }
		}

		/// <summary>
		/// Returns the person.
		/// </summary>
		public Person Person {
			get { return person; }
		}			
	
		/// <summary>
		/// Returns the last four digit of the last transaction.
		/// </summary>
		public String LastFour {
			get { return Lookup(Request.LAST_4); }
		}
	}
}
