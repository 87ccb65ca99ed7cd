/*
 * Sends payment requests through the base Gateway under the "qsapi" API type and wraps each result
 * string in a typed response. Each request method casts its argument to Request and calls Process
 * with the query string of one TransactionType. Card, swiped card, EBT and gift requests come back
 * as CardTransactionResponse, and check requests as CheckTransactionResponse. Capture, Credit,
 * Force and Refund results go through BuildResponse and are typed as the base TransactionResponse.
 * Initiate and Status call no Process of their own: they delegate to one TransactionStatusGateway
 * that every QuickSwipeGateway instance shares and that is created on first use.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;
using Soltera.Data;

namespace Soltera.Web.Client {	
	public class QuickSwipeGateway : Gateway {		

		/// <summary>
		/// The constructor is internal, so only code in this assembly can create a gateway.
		/// </summary>
		internal QuickSwipeGateway() {
		}		

		/// <summary>
		/// Overrides the base Gateway member that names the API this gateway talks to.
		/// </summary>
		internal override string APIType() {
			return "qsapi";
		}

        /// <summary>
        /// Lock object used only to guard the first creation of the shared status gateway.
        /// </summary>
        static readonly object _theLock = new Object();
        static TransactionStatusGateway _theOnlyTSAPI = null;
        /// <summary>
        /// Double-checked creation. The outer null test skips the lock once the instance exists.
        /// The inner test stops two threads that both passed the outer test from each creating a
        /// gateway.
        /// </summary>
        internal static TransactionStatusGateway TransactionStatusGateway {
            get {
                if(_theOnlyTSAPI == null) {
                    lock(_theLock) {
                        if(_theOnlyTSAPI == null) {
                            _theOnlyTSAPI = new TransactionStatusGateway();
                        }
                    }
                }
                return _theOnlyTSAPI;
            }
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="request"></param>
        /// <returns>the .CardTransactionResponse</returns>
		public CardTransactionResponse Authorize(CardTransactionRequest request) {
			// The CardTransactionRequest overload adds no fields of its own before sending; it is
			// sent with the AUTHORIZATION type.
			string queryString=Process((Request) request, TransactionType.AUTHORIZATION.ToQueryString());
			return new CardTransactionResponse(queryString);
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="request"></param>
        /// <returns>the .CardTransactionResponse</returns>
        public CardTransactionResponse Authorize(SwipedCardTransactionRequest request) {
            string queryString=Process((Request) request, TransactionType.AUTHORIZATION.ToQueryString());
			return new CardTransactionResponse(queryString);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="request"></param>
        /// <returns>the .CardTransactionResponse</returns>
        public CardTransactionResponse Authorize(EBTTransactionRequest request) {
            string queryString=Process((Request) request, TransactionType.AUTHORIZATION.ToQueryString());
			return new CardTransactionResponse(queryString);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="request"></param>
        /// <returns>the .CardTransactionResponse</returns>
        public CardTransactionResponse Authorize(GiftCardTransactionRequest request) {
            string queryString=Process((Request) request, TransactionType.AUTHORIZATION.ToQueryString());
			return new CardTransactionResponse(queryString);
        }

        /// <summary>
        /// A check authorization returns CheckTransactionResponse, so the caller can read
        /// CheckNumber instead of the card fields.
        /// </summary>
        public CheckTransactionResponse Authorize(CheckTransactionRequest request) {
            string queryString=Process((Request) request, TransactionType.AUTHORIZATION.ToQueryString());
			return new CheckTransactionResponse(queryString);
        }

		/// <summary>
		/// Unlike the tender-specific methods, this one takes its response object from
		/// BuildResponse rather than a fixed constructor.
		/// </summary>
		public TransactionResponse Capture(CaptureTransactionRequest request) {
			string queryString=Process((Request) request, TransactionType.CAPTURE.ToQueryString());
			return BuildResponse(queryString);
		}

		public TransactionResponse Credit(CreditTransactionRequest request) {
			string queryString=Process((Request) request, TransactionType.CREDIT.ToQueryString());
			return BuildResponse(queryString);
		}

		public TransactionResponse Force(ForceTransactionRequest request) {
			string queryString=Process((Request) request, TransactionType.FORCE.ToQueryString());
			return BuildResponse(queryString);
		}

        /// <summary>
        /// Uses the shared status gateway, so it needs no request object or account.
        /// </summary>
        public InitiateTransactionResponse Initiate() {
            return TransactionStatusGateway.Initiate();
        }

		public TransactionResponse Refund(RefundTransactionRequest request) {
			string queryString=Process((Request) request, TransactionType.REFUND.ToQueryString());
			return BuildResponse(queryString);
		}

        /// <summary>
        /// The Sale overloads mirror the Authorize ones and differ only in sending the SALE
        /// transaction type.
        /// </summary>
        public CardTransactionResponse Sale(CardTransactionRequest request) {
            string queryString=Process((Request) request, TransactionType.SALE.ToQueryString());
			return new CardTransactionResponse(queryString);
        }

        public CheckTransactionResponse Sale(CheckTransactionRequest request) {
            string queryString=Process((Request) request, TransactionType.SALE.ToQueryString());
			return new CheckTransactionResponse(queryString);
        }

        public CardTransactionResponse Sale(EBTTransactionRequest request) {
            string queryString=Process((Request) request, TransactionType.SALE.ToQueryString());
			return new CardTransactionResponse(queryString);
        }

        public CardTransactionResponse Sale(GiftCardTransactionRequest request) {
            string queryString=Process((Request) request, TransactionType.SALE.ToQueryString());
			return new CardTransactionResponse(queryString);
        }

        public CardTransactionResponse Sale(SwipedCardTransactionRequest request) {
            string queryString=Process((Request) request, TransactionType.SALE.ToQueryString());
			return new CardTransactionResponse(queryString);
        }

		/// <summary>
		/// The transaction ID is passed unchanged to the shared status gateway, which builds the
		/// TransactionStatusResponse.
		/// </summary>
		public TransactionStatusResponse Status(string transactionID) {
            return TransactionStatusGateway.Status(transactionID);
        }

		/// <summary>
		/// The Store overloads accept the same request types as Sale and send each one with the
		/// STORE transaction type.
		/// </summary>
		public CardTransactionResponse Store(CardTransactionRequest request) {
			string queryString=Process((Request) request, TransactionType.STORE.ToQueryString());
			return new CardTransactionResponse(queryString);
		}

        public CardTransactionResponse Store(SwipedCardTransactionRequest request) {
			string queryString=Process((Request) request, TransactionType.STORE.ToQueryString());
			return new CardTransactionResponse(queryString);
		}

		public CheckTransactionResponse Store(CheckTransactionRequest request) {
			string queryString=Process((Request) request, TransactionType.STORE.ToQueryString());
			return new CheckTransactionResponse(queryString);
		}

        public CardTransactionResponse Store(EBTTransactionRequest request) {
            string queryString=Process((Request) request, TransactionType.STORE.ToQueryString());
			return new CardTransactionResponse(queryString);
        }

        public CardTransactionResponse Store(GiftCardTransactionRequest request) {
            string queryString=Process((Request) request, TransactionType.STORE.ToQueryString());
			return new CardTransactionResponse(queryString);
        }
    }
}
