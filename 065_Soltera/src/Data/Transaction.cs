using Soltera.Utilities;

namespace Soltera.Data
{
    /// <summary>
    /// Represents a financial transaction.
    /// </summary>
    public class Transaction
    {
        public Transaction()
        {
        }

        /// <summary>
        /// The only field carried per transaction in a report.
        /// </summary>
        public string TransactionID
        {
            get;
            set;
        }
    }
}
