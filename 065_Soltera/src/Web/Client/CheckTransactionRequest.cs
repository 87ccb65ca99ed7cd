using System.Web;
using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// Class representing the transaction request via check.
	/// </summary>	
	public class CheckTransactionRequest : TransactionRequest {

		public CheckTransactionRequest() {
            // Every check request is tagged with the ACH tender type at construction, so the
            // gateway sees ACH even if no other field is set.
            this[Request.TENDER_TYPE] = TenderType.ACH.Value;
        }

		/// <summary>
		/// Same tagging as the parameterless constructor, with the given account credentials passed
		/// to the base request.
		/// </summary>
		public CheckTransactionRequest(SolteraAccount account): base(account) {
            this[Request.TENDER_TYPE] = TenderType.ACH.Value;
        }

		/// <summary>
		/// Returns or sets the check number
		/// </summary>
		public string CheckNumber {
			get { return Lookup(Request.CHECK_NUMBER); }
			set { this[Request.CHECK_NUMBER] = value; }
		}

        /// <summary>
		/// Returns or sets the bank account number
		/// </summary>
		public string BankAccountNumber {
            get { return Lookup(Request.BANK_ACCOUNT_NUMBER); }
            set { this[Request.BANK_ACCOUNT_NUMBER] = value; }
        }

        /// <summary>
		/// Returns or sets the bank routing number
		/// </summary>
		public string BankRoutingNumber {
            get { return Lookup(Request.BANK_ROUTING_NUMBER); }
            set { this[Request.BANK_ROUTING_NUMBER] = value; }
        }

        /// <summary>
		/// ACH account type which will be CHECKING or SAVINGS
		/// </summary>
		public ACHAccountType ACHAccountType {
			get { return ACHAccountType.Lookup(Lookup(Request.ACH_ACCOUNT_TYPE)); }
            // Setting null throws NullReferenceException, since value.Value is read without a
            // check.
            set { this[Request.ACH_ACCOUNT_TYPE] = value.Value; }
        }

        /// <summary>
		/// ACH security code.
		/// </summary>
		public SECCode SECCode {
			get { return SECCode.Lookup(Lookup(Request.ACH_SEC_CODE)); }
            // As with the account type, a null SEC code throws rather than clearing the parameter.
            set { this[Request.ACH_SEC_CODE] = value.Value; }
		}

        /// <summary>
		/// Driver license number
		/// </summary>
		public string DriverLicenseNumber {
            get { return Lookup(Request.DRIVER_LICENSE_NUMBER); }
            set { this[Request.DRIVER_LICENSE_NUMBER] = value; }
		}

        /// <summary>
		/// Driver license state.
		/// </summary>
		public string DriverLicenseState {
			get { return Lookup(Request.DRIVER_LICENSE_STATE); }
            set { this[Request.DRIVER_LICENSE_STATE] = value; }
        }
	}
}
