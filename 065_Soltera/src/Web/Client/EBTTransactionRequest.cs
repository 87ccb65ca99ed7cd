using Soltera.Data;

namespace Soltera.Web.Client
{
    /// <summary>
    /// A request to conduct a transaction with an EBT Card.
    /// </summary>
    public class EBTTransactionRequest : CardTransactionRequest
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public EBTTransactionRequest()
        {
            // deliberately ommitting account
            this[Request.TENDER_TYPE] = TenderType.EBT.Value;
        }
        /// <summary>
        /// Constructor.
        /// <param name="account">the account from which this request will execute</param>
        /// </summary>
        public EBTTransactionRequest(SolteraAccount account) : base(account)
        {
            // Assigned after the base constructor runs, so this tender type replaces any set
            // earlier.
            this[Request.TENDER_TYPE] = TenderType.EBT.Value;
        }

        /// <summary>
        /// The getter maps the stored string back to a shared EBTType instance. The setter reads
        /// value.Value, so assigning null throws.
        /// </summary>
        public EBTType EBTType
        {
            get
            {
                return EBTType.Lookup(Lookup(Request.EBT_TYPE));
            }
            set
            {
                this[Request.EBT_TYPE] = value.Value;
            }
        }

        /// <summary>
        /// Raw voucher text, stored and returned without conversion.
        /// </summary>
        public string EBTVoucher
        {
            get
            {
                return Lookup(Request.EBT_VOUCHER);
            }
            set
            {
                this[Request.EBT_VOUCHER] = value;
            }
        }
    }
}
