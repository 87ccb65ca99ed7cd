using System;
using System.Web;
using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// Maintains recurring payment schedules for your customers on the Soltera recurring payment server. This
	/// ensures that your recurring customer's card numbers are maintained securely, and that
	/// scheduling of recurring payments is managed reliably.
	/// </summary>
	public class SchedulingLayerGateway : Gateway {		

        /// <summary>
        /// The value of each constant is sent under the "action" key, so DETAILS goes over the wire
        /// as "GET_DETAILS" and not as its field name.
        /// </summary>
        private class SchedulingAction : SolteraEnumeration {
            public static readonly SchedulingAction SETUP = new SchedulingAction("SETUP");
            public static readonly SchedulingAction EDIT = new SchedulingAction("EDIT");
            public static readonly SchedulingAction CANCEL = new SchedulingAction("CANCEL");
            public static readonly SchedulingAction DETAILS = new SchedulingAction("GET_DETAILS");

            protected override string Key { get { return "action"; } }

            private SchedulingAction(String value) : base(value) {}
        }

        internal SchedulingLayerGateway () {}

		/// <summary>
		/// To create a new recurring payment.
		/// </summary>
		/// <param name="request"> This is the scheduling request. </param>
		/// <returns></returns>
		public SchedulingResponse Setup(SchedulingRequest request) {
            return new SchedulingResponse(Process(request, SchedulingAction.SETUP.ToQueryString()));
        }

		/// <summary>
		/// To edit a recurring payment.
		/// </summary>
		/// <param name="request">request that contains the your API username, password and the request parameters.</param>
		/// <returns></returns>
		public SchedulingResponse Edit(SchedulingRequest request) {
			return new SchedulingResponse(Process(request, SchedulingAction.EDIT.ToQueryString()));
		}

		/// <summary>
		/// Cancels an existing recurring payment.
		/// </summary>
		/// <param name="recurringID"> Recurring ID of the recurring payment. </param>
		/// <returns></returns> 
		public SchedulingResponse Cancel(string recurringID) {
            // Declared outside the try so the finally block can reach it; the request is disposed
            // whether Process returns or throws.
            SchedulingRequest request = null;
            try {
                request = new SchedulingRequest();
                request.RecurringID = recurringID;
                return new SchedulingResponse(Process(request, SchedulingAction.CANCEL.ToQueryString()));
            } finally {
                request.Dispose();
            }
        }

		/// <summary>
		/// Gets the status for a given recurring payment.
		/// </summary>
		/// <param name="recurringID">recurring id for the recurring payment</param>
		/// <returns></returns>
		public SchedulingResponse Status(string recurringID) {
            // A null account makes the request use the parameterless constructor rather than
            // explicit credentials.
            return Status(recurringID, null);
        }

		/// <summary>
		/// Gets the status for a given recurring payment.
		/// </summary>
		/// <param name="recurringID">recurring id for the recurring payment</param>
		/// <param name="account">account credentials to use with request</param>
		/// <returns></returns>
		public SchedulingResponse Status(string recurringID, SolteraAccount account) {
            SchedulingRequest request = null;
            try {
                request = (account == null) ? new SchedulingRequest() : new SchedulingRequest(account);
                request.RecurringID = recurringID;
                return new SchedulingResponse(Process(request, SchedulingAction.DETAILS.ToQueryString()));
            } finally {
                request.Dispose();
            }
        }		

 		/// <summary>
 		/// Identifies this gateway's API to the shared processing in Gateway.
 		/// </summary>
 		internal override string APIType() {
			return "slapi";
		}		
	}
}
