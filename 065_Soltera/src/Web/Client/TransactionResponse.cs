using System.Globalization;
using System.Web;
using Soltera.Data;


namespace Soltera.Web.Client
{
	/// <summary>
	/// This class represents the response received by QuickSwipe and Payment Core applications.
	/// QuickSwipe and Payment Core pass the information in a query-string format.
	/// </summary>		
	public class TransactionResponse : Response
	{	
		private SolteraAmount amount;	
		private SolteraBoolean approved; 
		private SolteraBoolean keyed;
		private SolteraBoolean swiped;
		
		/// <summary>
		/// Copy constructor for copying contents of the toCopyFrom TransactionResponse parameter object
		/// to the current object fields.
		/// </summary>
		/// <param name="toCopyFrom">TransactionResponse object to be copied</param>
		internal TransactionResponse(TransactionResponse toCopyFrom) : base(toCopyFrom)
		{
			// Amount, approved, keyed, swiped and Person are carried over to the copy.
			this.amount=toCopyFrom.amount;
			this.approved=toCopyFrom.approved; 
			this.keyed=toCopyFrom.keyed;
			this.swiped=toCopyFrom.swiped;
			this.Person=toCopyFrom.Person;
		}

		/// <summary>
		/// Each flag and the amount stay null when the reply omits them, so callers must null-check
		/// rather than treat absence as false or zero.
		/// </summary>
		internal TransactionResponse(string responseString) : base (responseString)
		{
			// Initialize approved
			string papproved = this[Request.IS_APPROVED];
			if(!string.IsNullOrEmpty(papproved))
			{
				this.approved = new SolteraBoolean(AsBoolean(papproved));
			}

			// Initialize keyed
            string pkeyed = this[Request.IS_KEYED];
            if(!string.IsNullOrEmpty(pkeyed))
            {
                keyed = new SolteraBoolean(AsBoolean(pkeyed));
            }

            // Initialize swiped
            string pswiped = this[Request.IS_SWIPED];
            if(!string.IsNullOrEmpty(pswiped))
            {
                swiped = new SolteraBoolean(AsBoolean(pswiped));
            }

			// Initialize amount
			string pamount = this[Request.TRANSACTION_AMOUNT];
			if (!string.IsNullOrEmpty(pamount)) {
				// A malformed amount makes double.Parse throw and aborts construction of the whole
				// response.
				this.amount = new SolteraAmount(double.Parse(pamount, CultureInfo.InvariantCulture));
			}

            // Initialize Person
            string firstName = Lookup(Request.FIRST_NAME);
            string lastName = Lookup(Request.LAST_NAME);
			if(!string.IsNullOrEmpty(firstName) || !string.IsNullOrEmpty(lastName))
			{
                // Person is assigned only when a name part is present; otherwise it stays null.
                Person = new Person(firstName, lastName);
			}
		}		

		/// <summary>
		/// Returns the transaction ID.
		/// </summary>
		public string TransactionID {
			get { return Lookup(Request.TRANSACTION_ID); }
		}

		/// <summary>
		/// Returns the original transaction ID.
		/// </summary>
		public string OriginalTransactionID { 
			get { return Lookup(Request.ORIGINAL_TRANSACTION_ID); }
		}

        /// <summary>
        /// Returns the tender type.
        /// </summary>
        public TenderType TenderType {
            get { return TenderType.Lookup(Lookup(Request.TENDER_TYPE)); }
        }

        /// <summary>
		/// Returns the transaction timestamp.
		/// </summary>
        public string TransactionTimestamp {
            get { return Lookup(Request.TRANSACTION_TIMESTAMP); }
        }

		/// <summary>
		/// Returns the transaction type.
		/// </summary>
		internal TransactionType TransactionType {
			// Internal because it is read by library code; the gateway requests themselves carry
			// the type in the action query string.
			get { return TransactionType.Lookup(Lookup(Request.TRANSACTION_TYPE)); }
		}

		/// <summary>
		/// Returns the authorization code.
		/// </summary>
		public string AuthorizationCode {
			get { return Lookup(Request.AUTHORIZATION_CODE); }
		}

		/// <summary>
		/// Returns the authorization message.
		/// </summary>
		public string AuthorizationMessage {
			get { return Lookup(Request.AUTHORIZATION_MESSAGE); }
		}

		/// <summary>
		/// Returns the transaction amount. 
		/// </summary>
		public SolteraAmount Amount {
			get{ return amount; }
		}

		/// <summary>
		/// Returns the AVS response.
		/// </summary>
		public string AVSResponse {
			get { return Lookup(Request.AVS_RESPONSE); }
		}		

        /// <summary>
        /// Returns the last four digit of the last transaction.
        /// </summary>
        public string LastFour {
            get { return Lookup(Request.LAST_4); }
        }

		/// <summary>
		/// Returns the description for the transaction.
		/// </summary>
		public string Description {
			get { return Lookup(Request.TRANSACTION_DESCRIPTION); }
		}

		/// <summary>
		/// Returns true if approved.
		/// </summary>
		public SolteraBoolean Approved {
			get { return approved; }
		}

        /// <summary>
        /// This returns True if the customer key-in the card number.
        /// </summary>
        public SolteraBoolean Keyed {
            get { return keyed; }
        }

        /// <summary>
        /// This returns True if the customer swiped the card.
        /// </summary>
        public SolteraBoolean Swiped {
            get { return swiped; }
        }

		/// <summary>
		/// Returns the person.
		/// </summary>		
		public Person Person { get; protected set; }

        /// <summary>
		/// Returns the IP Address.
		/// </summary>
		public string IPAddress {
			get { return Lookup(Request.IP_ADDRESS); }
		}
	}
}
