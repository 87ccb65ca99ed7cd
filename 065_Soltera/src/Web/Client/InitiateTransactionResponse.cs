using Soltera.Data;

namespace Soltera.Web.Client
{
    /// <summary>
    /// Reponse to an Initiate Transactoion Request
    /// </summary>
    public class InitiateTransactionResponse : Response
    {
        /// <summary>
        /// Build a succesful response with the given text
        /// </summary>
        /// <param name="responseString"></param>
        internal InitiateTransactionResponse(string responseString) : base(responseString)
        { 
        }

        /// <summary>
        /// Build an unsucccesful response with the given error code and message.
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorMessage"></param>
        internal InitiateTransactionResponse(int errorCode, string errorMessage) : base(errorCode,errorMessage)
        {
        }

        /// <summary>
        /// Transaction ID
        /// </summary>
        public string TransactionID
        {
            // Reads the transaction ID field from the parsed response text.
            get
            {
                return Lookup(Request.TRANSACTION_ID);
            }
        }
    }
}
