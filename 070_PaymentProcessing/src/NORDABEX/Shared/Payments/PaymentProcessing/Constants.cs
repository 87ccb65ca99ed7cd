namespace NORDABEX.Shared.Payments.PaymentProcessing
{
    /// <summary>
    /// Authorize.Net form field names; several remarks describe the gateway's rules, not checks
    /// made here.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Your Authorize.net account API Login ID
        /// </summary>
        public const string ADN_API_LOGIN_ID = "x_login";

        /// <summary>
        /// Your Authorize.net account Transaction Key
        /// </summary>

        public const string ADN_TRANSACTION_KEY = "x_tran_key";

        /// <summary>
        /// The method can be an ACH transaction (echeck) or a credit card transaction (CC). Required.
        /// </summary>

        public const string ADN_METHOD = "x_method";


        /// <summary>
        /// The type of credit card transaction, which can be AUTH_CAPTURE (default), AUTH_ONLY, CAPTURE_ONLY, CREDIT, PRIOR_AUTH_CAPTURE, VOID.
        /// </summary>


        public const string ADN_TYPE = "x_type";


        /// <summary>
        /// Marks a transaction as a recurring billing charge.
        /// </summary>
        public const string ADN_RECURRING_BILLING = "x_recurring_billing";

        //ACH (echeck) PARAMATERES

        /// <summary>
        /// The bank's nine-digit routing number. Not applicable to credit card transactions. Required for echecks.
        /// </summary>

        public const string ADN_BANK_ABA_CODE = "x_bank_aba_code";

        /// <summary>
        /// The customer's bank account number. Not applicable to credit card transactions.
        /// </summary>
        public const string ADN_BANK_ACCT_NUM = "x_bank_acct_num";


        /// <summary>
        /// The account type. It can be checking, savings, or business checking. Not applicable to credit card transactions.
        /// </summary>
        public const string ADN_BANK_ACCT_TYPE = "x_bank_acct_type";

        /// <summary>
        /// The name of the customer's bank. Required for echecks.
        /// </summary>

        public const string ADN_BANK_NAME = "x_bank_name";

        /// <summary>
        ////The name associated with the customer's bank account. Not applicable to credit card transactions. Required for echecks.
        /// </summary>

        public const string ADN_BANK_ACCT_NAME = "x_bank_acct_name";

        /// <summary>
        /// Defines the version of ADN_API (PPD or CCD). Not applicable to credit card transactions.
        /// </summary>
        /// <remarks>
        /// How it works:
        /// The echeck.Net service will route an ACH-transaction to the  bank server through either PPD (Pre-Printed Drafts) or CCD (Corporate Charge/Credit Drafts).
        /// As a rule of thumb, transactions up to and including $25.00 should use PPD and any amount over $25.00 should use CCD..
        /// </remarks>
        public const string ADN_ECHECK_TYPE = "x_echeck_type";


        // Regular Parameters
        /// <summary>
        /// The amount of the transaction including tax (e.g. 435.00).. 
        /// </summary>

        public const string ADN_AMOUNT = "x_amount";


        /// <summary>
        /// A text description of the transaction. The data entered will be stored in your Billing System and also appear on the Detail Transaction Report.. 
        /// </summary>
        public const string ADN_DESCRIIPTION = "x_description";


        /// <summary>
        /// The response the gateway returns to you in a single text string with each piece of data separated by a predefined delimiter. 
        /// The FALSE  setting indicates that the fields in the results string will not be separated in any way.To receive the response string, this parameter must be TRUE.. 
        /// </summary>
        public const string ADN_DELIM_DATA = "x_delim_data";

        /// <summary>
        /// Defines the splitting character for the fields in the results string. There isno default value, and any single character can be used except for double quotes (").
        /// </summary>
        public const string ADN_DELIM_CHAR = "x_delim_char";

        /// <summary>
        /// Tells gateway if merchant wants the gateway to POST back the transaction results to the merchant's website 
        /// </summary>

        public const string ADN_RELAY_RESPONSE = "x_relay_response";

        /// <summary>
        /// Sent in live transaction  to the gateway to indicate if test mode should be false.
        /// </summary>

        public const string ADN_TEST_REQUEST = "x_test_request";
        /// <summary>
        /// Field names for card-present requests that carry magnetic track data.
        /// </summary>
        public const string ADN_CPVERSION = "x_cpversion";//CP version 6.00 and above only.
        public const string ADN_TRACK1 = "x_track1";
        public const string ADN_TRACK2 = "x_track2";

        /// <summary>
        /// Required if your POS device type for a card-present retail transaction is generic card reader (x_device_type = GENERIC)
        /// </summary>

        public const string ADN_DEVICE_TYPE = "x_device_type";
        /// <summary>
        /// Names the market type of the transaction.
        /// </summary>
        public const string ADN_MARKET_TYPE = "x_market_type";
    }
}
