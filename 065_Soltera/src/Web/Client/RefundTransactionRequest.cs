using Soltera.Data;
namespace Soltera.Web.Client {
	/// <summary>
	/// This class represents a request to refund a previous sale.
	/// </summary>	
	public class RefundTransactionRequest : TokenizedTransactionRequest {
		
		/// <summary>
		/// Constructor that takes tokenID and amount as parameters.
		/// </summary>
		/// <param name="tokenID">transaction ID for the refund</param>
		/// <param name="amount">amount of the refund. Ex: 27.95</param>
        public RefundTransactionRequest(string tokenID, double amount) : base(tokenID, amount) {
        }        
        
		/// <summary>
		/// Constructor that takes tokenID and amount as parameters.
		/// </summary>
		/// <param name="tokenID">transaction ID for the refund</param>
		/// <param name="amount">amount of the refund. Ex: 27.95</param>
		/// <param name="account">account credentials to use with request</param>
        public RefundTransactionRequest(string tokenID, double amount, SolteraAccount account) : base(tokenID, amount, account) {
        }
 
        /// <summary>
		/// Constructor that takes tokenID as a parameter.
		/// </summary>
		/// <param name="tokenID"></param>
        public RefundTransactionRequest(string tokenID) : base(tokenID) {
        }        

        /// <summary>
		/// Constructor that takes tokenID as a parameter.
		/// </summary>
		/// <param name="tokenID"></param>
		/// <param name="account">account credentials to use with request</param>
		public RefundTransactionRequest(string tokenID, SolteraAccount account) : base(tokenID, account) {
        }
	}
}
