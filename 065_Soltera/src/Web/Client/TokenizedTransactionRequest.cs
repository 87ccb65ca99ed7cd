/*
 * Bases token-driven requests on a token ID set at construction and an optional amount, both
 * stored as request fields. The credit request only forwards its constructor arguments, passing
 * its transaction ID in as the token ID.
 */
using System;

using Soltera.Data;

namespace Soltera.Web.Client
{
    public abstract class TokenizedTransactionRequest : Request
    {
        /// <summary>
        /// Chains to the token-only constructor first, so the token is stored before the amount.
        /// </summary>
        protected TokenizedTransactionRequest(String tokenID, Double amount) : this(tokenID) { Amount = new SolteraAmount(amount); }
        protected TokenizedTransactionRequest(String tokenID, Double amount, SolteraAccount account) : this(tokenID, account) { Amount = new SolteraAmount(amount); }

        protected TokenizedTransactionRequest(String tokenID) { TokenID = tokenID; }
        protected TokenizedTransactionRequest(String tokenID, SolteraAccount account) : base(account) { TokenID = tokenID; }

        public String TokenID
        {
            get { return Lookup(Request.TOKEN_ID); }
            // A null or empty token removes token_id instead of storing it.
            protected set { this[Request.TOKEN_ID] = value; }
        }

        /// public
        /// <summary>
        /// Gets or sets the transaction amount.
        /// </summary>
        public SolteraAmount Amount
        {
            get { return this.amount; }
            // Keeps the typed amount in a field and its text form in transaction_amount. An amount
            // for which SolteraAmount.IsNull is true removes that field, while the getter still
            // returns what was assigned.
            set
            {
                this.amount = value;
                this[Request.TRANSACTION_AMOUNT] = SolteraAmount.IsNull(value) ? null : value.ToString();
            }
        }
        private SolteraAmount amount;
    }

    public class CreditTransactionRequest : TokenizedTransactionRequest
    {
        public CreditTransactionRequest(String transactionID, Double amount) : base(transactionID, amount) { }
        public CreditTransactionRequest(String transactionID, Double amount, SolteraAccount account) : base(transactionID, amount, account) { }

        public CreditTransactionRequest(String transactionID) : base(transactionID) { }
        public CreditTransactionRequest(String transactionID, SolteraAccount account) : base(transactionID, account) { }
    }
}
