using System.Web;
using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// Class represents a swipe card transaction request.
	/// </summary>	
	public class SwipedCardTransactionRequest : TransactionRequest {
		
		public SwipedCardTransactionRequest() {             
            // Swiped requests use the same CARD tender type as keyed card requests.
            this[Request.TENDER_TYPE] = TenderType.CARD.Value;
        }

		public SwipedCardTransactionRequest(SolteraAccount account) : base(account) { 
            this[Request.TENDER_TYPE] = TenderType.CARD.Value;
        }
        
        /// <summary>
		/// Gets or sets the the pin block for the debit card number when the PIN is required.
		/// </summary>
		public string PINBlock {
			get { return Lookup(Request.PIN_BLOCK); }
            set { this[Request.PIN_BLOCK] = value; }
		}

        /// <summary>
		/// Gets or sets the key serial number.
		/// </summary>
		public string KeySerialNumber {
			get { return Lookup(Request.KEY_SERIAL_NUMBER); }
            set { this[Request.KEY_SERIAL_NUMBER] = value; }
		}
        
        /// <summary>
		/// Gets or sets the card tracks.
		/// </summary>
		public string CardTracks {
			get { return Lookup(Request.CARD_TRACKS); }
            set { this[Request.CARD_TRACKS] = value; }
		}
	}
}
