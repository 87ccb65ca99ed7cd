using Soltera.Utilities;

namespace Soltera.Data
{
    /// <summary>
    /// Represents a Soltera account.
    /// </summary>
    public class SolteraAccount
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="accountID">the account ID</param>
        /// <param name="accessKey">the access key</param>
        public SolteraAccount(string accountID, string accessKey)
        {
            // The setters are protected, so only this class or a subclass can change these values
            // after construction.
            AccountID = accountID;
            AccessKey = accessKey;
        }

        public string AccountID
        {
            get;
            protected set;
        }

        public string AccessKey
        {
            get;
            protected set;
        }
    }
}
