using System.Web;
using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// This is the capture transaction request.
	/// </summary>	
	public class CaptureTransactionRequest : TokenizedTransactionRequest {
		/// <summary>
		/// Constructor that takes transactionID and amount as parameters.
		/// </summary>
		/// <param name="transactionID">transaction ID for capture</param>
		/// <param name="amount">amount of capture. Ex: 98.50</param>
        public CaptureTransactionRequest(string transactionID, double amount) : base(transactionID, amount) {
        }
        
		/// <summary>
		/// Constructor that takes transactionID and amount as parameters.
		/// </summary>
		/// <param name="transactionID">transaction ID for capture</param>
		/// <param name="amount">amount of capture. Ex: 98.50</param>
		/// <param name="account">account credentials to use with request</param>
        public CaptureTransactionRequest(string transactionID, double amount, SolteraAccount account) : base(transactionID, amount, account) {
        }

        /// <summary>
        /// Builds a capture with no amount, leaving the amount to whatever the tokenized base
        /// request sends without one.
        /// </summary>
        public CaptureTransactionRequest(string tokenID) : base(tokenID) {
        }
        
		/// <summary>
		/// 
		/// </summary>
		/// <param name="tokenID"></param>
		/// <param name="account">account credentials to use with request</param>
		public CaptureTransactionRequest(string tokenID, SolteraAccount account) : base(tokenID, account) {
        }
    }
}
