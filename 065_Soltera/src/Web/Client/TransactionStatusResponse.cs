using System;
using System.Web;
using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// This class represents the response for a transaction status request. 
	/// </summary>	
	public class TransactionStatusResponse : Response {
        private SolteraBoolean found;
		private SolteraAmount amount;

		/// <summary>
		/// A present but non-numeric amount throws during construction; absent values leave the
		/// fields null.
		/// </summary>
		internal TransactionStatusResponse(string responseString) : base(responseString) {
            // Initialize amount
            string pamount = this[Request.TRANSACTION_AMOUNT];
            if (!String.IsNullOrEmpty(pamount)) {
                this.amount = new SolteraAmount(Double.Parse(pamount, System.Globalization.CultureInfo.InvariantCulture));
            }
            // Initialize found
            string pfound = this[Request.FOUND];
            if (!string.IsNullOrEmpty(pfound)) {
                found = new SolteraBoolean(AsBoolean(pfound));
            }
        }

        /// <summary>
        /// Builds a response that carries only an error code and message; amount and found stay
        /// null.
        /// </summary>
        internal TransactionStatusResponse(int errorCode, string errorMessage) : base(errorCode, errorMessage) {}
		
		/// <summary>
        /// Transaction ID for this transaction.
        /// </summary>
        public string TransactionID { 
			get { return Lookup(Request.TRANSACTION_ID); }
		}
		
		/// <summary>
		/// Returns whether the transaction is found.
		/// </summary>
		public bool Found {
            // An absent found flag reads as false, so a reply without it cannot be told apart from
            // one that says "not found".
            get { return found != null && found.Value; }
        }
		
        /// <summary>
        /// Returns whether the response was approved.
        /// </summary>
        public bool Approved {
			// Unlike TransactionResponse.Approved, this is parsed on every access and returns a
			// plain bool.
			get { return AsBoolean(Lookup(Request.IS_APPROVED)); }
		}

        /// <summary>
        /// Returns transaction timestamp.
        /// </summary>
        public string TransactionTimestamp {
			get { return Lookup(Request.TRANSACTION_TIMESTAMP); }
		}

        /// <summary>
		/// Returns authorization message.
		/// </summary>
		public string AuthorizationMessage {
			get { return Lookup(Request.AUTHORIZATION_MESSAGE); }
		}

        /// <summary>
        /// Returns the transaction amount.
        /// </summary>
        public SolteraAmount Amount {
			get { return amount; }
		}

        /// <summary>
        /// Returns the cashier id,
        /// </summary>
        public string Cashier {
			get { return Lookup(Request.CASHIER); }
		}
	}
}
