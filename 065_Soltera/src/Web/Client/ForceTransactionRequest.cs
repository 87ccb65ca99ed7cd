using System.Web;
using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// This class represents the force transaction <see cref="TransactionRequest"/>.
	/// </summary>	
	public class ForceTransactionRequest : TokenizedTransactionRequest {

        /// <summary>
        /// The code obtained off-line is written at construction; its setter is protected, so
        /// callers cannot change it later.
        /// </summary>
        public ForceTransactionRequest(string transactionID, string authorizationCode) : base (transactionID) {
			this[Request.AUTHORIZATION_CODE] = authorizationCode;
        }
        
		public ForceTransactionRequest(string transactionID, string authorizationCode, SolteraAccount account) : base(transactionID, account) {
			this[Request.AUTHORIZATION_CODE] = authorizationCode;
        }
		
        /// <summary>
        /// Returns the authorization code.
        /// code after obtaining it off-line.
        /// </summary>
        public string AuthorizationCode {
			get { return Lookup(Request.AUTHORIZATION_CODE); }
            protected set { this[Request.AUTHORIZATION_CODE] = value; }
		}
	}
}
