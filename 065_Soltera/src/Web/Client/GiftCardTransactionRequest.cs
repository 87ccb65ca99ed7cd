using Soltera.Data;

namespace Soltera.Web.Client
{
    /// <summary>
    /// A request to conduct a transaction with a Gift Card.
    /// </summary>
    public class GiftCardTransactionRequest : CardTransactionRequest
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public GiftCardTransactionRequest()
        {
            // deliberately ommitting account
            this[Request.TENDER_TYPE] = TenderType.GIFT.Value;
        }

        /// <summary>
        /// Constructor.
        /// <param name="account">the account from which this request will execute</param>
        /// </summary>
        public GiftCardTransactionRequest(SolteraAccount account) : base(account)
        {
            // Assigned after the base constructor runs, so this tender type replaces any set
            // earlier.
            this[Request.TENDER_TYPE] = TenderType.GIFT.Value;
        }
    }
}
