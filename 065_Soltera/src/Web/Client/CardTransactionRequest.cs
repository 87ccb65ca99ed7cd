using System.Web;
using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// Class represents a card transaction request.
	/// </summary>	
	public class CardTransactionRequest : TransactionRequest {
		
		public CardTransactionRequest() {
            // Card requests are tagged with the CARD tender type before any card field is set.
            this[Request.TENDER_TYPE] = TenderType.CARD.Value;
        }

		public CardTransactionRequest(SolteraAccount account) : base(account) {
            this[Request.TENDER_TYPE] = TenderType.CARD.Value;
        }
        
        /// <summary>
		/// This gets or sets the full form of card number.
		/// </summary>
		public string CardNumber {
			get { return Lookup(Request.CARD_NUMBER); }
			set { this[Request.CARD_NUMBER] = value; }
		}

        /// <summary>
		/// Gets or sets the card expiration.
		/// </summary>
		public string CardExpiration {
			get { return Lookup(Request.CARD_EXPIRATION); }
			set { this[Request.CARD_EXPIRATION] = value; }
		}

        /// <summary>
		/// gets or sets the card verification value.
		/// </summary>
		public string CardVerification {
			get { return Lookup(Request.CARD_VERIFICATION); }
			set { this[Request.CARD_VERIFICATION] = value; }
		}
	}
}
