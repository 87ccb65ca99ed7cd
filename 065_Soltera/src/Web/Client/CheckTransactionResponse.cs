using System.Web;
using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// This class represents the response received for check transaction requests.
	/// </summary>	
	public class CheckTransactionResponse : TransactionResponse {

		/// <summary>
		/// Constructor that takes queryString as a parameter.
		/// </summary>
		/// <param name="responseQueryString"></param>
        internal CheckTransactionResponse (string responseQueryString) : base(responseQueryString) {
        }

        /// <summary>
		/// Copy constructor that takes TransactionResponse as a parameter.
		/// </summary>
		/// <param name="toCopyFrom"></param>
        internal CheckTransactionResponse (TransactionResponse toCopyFrom) : base(toCopyFrom) {
        }

		/// <summary>
		/// Returns the check number.
		/// </summary>
		public string CheckNumber {
			// Read directly from the reply; null or empty when the gateway sends no check number.
			get { return Lookup(Request.CHECK_NUMBER); }
		}
	}
}
