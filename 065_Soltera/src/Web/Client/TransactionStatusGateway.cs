/*
 * Client for the transaction status API under the "tsapi" path. Each public method builds a
 * private request whose action is chosen by its constructor, then posts it through the base
 * Process with the configured credentials. The returned query-string text is wrapped in a response
 * object. Initiate asks for a new transaction ID, and Status asks for the state of an existing
 * one.
 */
using System;
using Soltera.Data;

namespace Soltera.Web.Client
{
	/// <summary>
	/// Soltera's Transaction Status API
	/// </summary>
	class TransactionStatusGateway : Gateway
	{

        private class ActionType : SolteraEnumeration
        {
            private ActionType(String value) : base(value) { }

            /// <summary>
            /// Uses the literal "action", which is the same wire name as Request.ACTION.
            /// </summary>
            protected override String Key { get { return "action"; } }

            public static readonly ActionType GET_TRANSACTION_ID = new ActionType("GET_TRANSACTION_ID");
            public static readonly ActionType GET_TRANSACTION_STATUS = new ActionType("GET_TRANSACTION_STATUS");

            /// <summary>
            /// Returns null for null, empty or unlisted values rather than a fallback instance.
            /// </summary>
            public static new ActionType Lookup(String value)
            {
                ActionType result = null;
                if (!String.IsNullOrEmpty(value))
                {
                    if (GET_TRANSACTION_ID.Value.Equals(value))
                        result = GET_TRANSACTION_ID;
                    else if (GET_TRANSACTION_STATUS.Value.Equals(value))
                        result = GET_TRANSACTION_STATUS;
                }
                return result;
            }
        }

        private class TransactionStatusRequest : Request
        {
            public TransactionStatusRequest() { this.ActionType = ActionType.GET_TRANSACTION_ID; }

            public TransactionStatusRequest(SolteraAccount account) : base(account)
            { this.ActionType = ActionType.GET_TRANSACTION_ID; }

            /// <summary>
            /// Supplying a transaction ID switches the action to a status query, while the
            /// parameterless constructors request a new ID. A null or empty ID leaves
            /// transaction_id unset but still sets the action.
            /// </summary>
            public TransactionStatusRequest(String transactionID)
            {
                this[Request.TRANSACTION_ID] = transactionID;
                this.ActionType = ActionType.GET_TRANSACTION_STATUS;
            }

            public TransactionStatusRequest(String transactionID, SolteraAccount account) : base(account)
            {
                this[Request.TRANSACTION_ID] = transactionID;
                this.ActionType = ActionType.GET_TRANSACTION_STATUS;
            }

            public ActionType ActionType
            {
                get { return TransactionStatusGateway.ActionType.Lookup(Lookup(Request.ACTION)); }
                // Requires a non-null value; every constructor passes one of the two static
                // instances.
                protected set { this[Request.ACTION] = value.Value; }
            }
        }

        internal override string APIType()
        {
            return "tsapi";
        }
        internal override string APIVersion()
        {
            return base.APIVersion();
        }


        #region external API methods
        internal TransactionStatusGateway() { }


		public TransactionStatusResponse Status(String transactionID)
		{
			var request = new TransactionStatusRequest(transactionID);
            return new TransactionStatusResponse(this.Process(request));
		}

        /// <summary>
        /// The account goes into the request fields, but Process still puts the configured
        /// credentials at the front of the body, so both pairs are sent.
        /// </summary>
        public TransactionStatusResponse Status(String transactionID, SolteraAccount account)
        {
            var request = new TransactionStatusRequest(transactionID, account);
            return new TransactionStatusResponse(this.Process(request));
        }

		public InitiateTransactionResponse Initiate()
		{
            var request = new TransactionStatusRequest();
            String strResponse = this.Process(request);
            return new InitiateTransactionResponse(strResponse);
		}

        #endregion
	}
}
