using System;
using System.Web;
using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// This class represents the response received for credit card transaction request.
	/// </summary>	
	public class CardTransactionResponse : TransactionResponse {
		
		/// <summary>
		/// Constructor that takes queryString as a parameter.
		/// </summary>
		/// <param name="responseQueryString"></param>
        internal CardTransactionResponse(string responseQueryString) : base(responseQueryString) {
        }

        /// <summary>
		/// Copy constructor that takes TransactionResponse as a parameter.
		/// </summary>
		/// <param name="toCopyFrom"></param>
        internal CardTransactionResponse(TransactionResponse toCopyFrom) : base(toCopyFrom) {
        }
      
		/// <summary>
		/// Returns the card expiration.
		/// </summary>
		public String CardExpiration {
			// The subclasses add no parsing of their own, so every value here is read from the
			// reply map on each access.
			get { return Lookup(Request.CARD_EXPIRATION); }
		}

		/// <summary>
		/// Returns the card brand.
		/// </summary>
		public CardBrand CardBrand {
  			// An unrecognized or absent brand value gives whatever CardBrand.Lookup returns for
  			// it.
  			get { return CardBrand.Lookup(Lookup(Request.CARD_BRAND)); }
		}

		/// <summary>
		/// Returns the CVV response.
		/// </summary>
		public string CVVResponse {
			get { return Lookup(Request.CVV_RESPONSE); }
		}		
	}
}
