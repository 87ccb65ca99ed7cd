/*
 * Keeps a request's fields in one lazily created name-value collection whose keys are wire names
 * taken from the nested enum. It renders those fields as a URL-encoded query string for the
 * gateway. Properties here and in subclasses read through Lookup and write through the indexer,
 * which removes a key when given null or empty, so an unset field is simply absent. Response types
 * derive from this class too and use the same storage for parsed reply fields. Validation and
 * support checks default to success, and Dispose clears and drops the collection.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;

using Soltera.Data;
using Soltera.Utilities;

namespace Soltera.Web.Client
{
	/// <summary>
	///  Request container class
	/// </summary>
    public abstract class Request : IDisposable
	{
        #region Variable Names
        /// <summary>
        /// The member names are the wire field names: each constant below is the member's ToString
        /// text, so renaming a member changes what is sent and what is read from replies.
        /// </summary>
        enum VariableName
        {
            account_id,
            api_accesskey,
            tender_type,
            transaction_type,
            reissue,
            transaction_amount,
            group,
            token_id,
            transaction_description,
            custom_id,
            custom_data,
            card_number,
            card_expiration,
            card_verification,
            card_tracks,
            cashier,
            bank_account_number,
            bank_routing_number,
            check_number,
            first_name,
            last_name,
            street_address1,
            street_address2,
            city,
            state,
            zip,
            country,
            ach_account_type,
            authorization_code,
            pin,
            ksn,
            ebt_type,
            ebt_voucher,
            disable_avs,
            disable_cvv,
            disable_fraudfirewall,
            driver_license_state,
            driver_license_number,
            verification_rule,
            ach_sec_code,
            ach_opcode,
            phone,
            email,
            send_customer_receipt,
            send_merchant_receipt,
            ip_address,
            transaction_id,
            response_format,
            original_transaction_id,
            transaction_timestamp,
            card_brand,
            last4,
            authorization_message,
            avs_response,
            cvv_response,
            error,
            error_code,
            error_message,
            keyed,
            swiped,
            transaction_approved,
            action,
            found,
            recurring_payment_amount,
            recurring_payments_remaining,
            recurring_schedule,
            start_date,
            label,
            recurring_id,
            status,
            recurring_schedule_description,
            next_recurring_payment_date,
            action_date,
            transaction_date,
            report_type,
        }
        #endregion

        #region Hidden Variables
        //for use by the sub-classes
        internal static readonly String ACCOUNT_ID = VariableName.account_id.ToString();
        /// <summary>
        /// The wire name is api_accesskey, spelled as the enum member and not as the constant's
        /// name.
        /// </summary>
        internal static readonly String API_ACCESS_KEY = VariableName.api_accesskey.ToString();

        internal static readonly String CUSTOM_ID = VariableName.custom_id.ToString();
        internal static readonly String CUSTOM_DATA = VariableName.custom_data.ToString();

        internal static readonly String ERROR = VariableName.error.ToString();
        internal static readonly String ERROR_CODE = VariableName.error_code.ToString();
        internal static readonly String ERROR_MESSAGE = VariableName.error_message.ToString();

        internal static readonly String TENDER_TYPE = VariableName.tender_type.ToString();

        internal static readonly String TRANSACTION_ID = VariableName.transaction_id.ToString();
        internal static readonly String ORIGINAL_TRANSACTION_ID = VariableName.original_transaction_id.ToString();
        internal static readonly String TRANSACTION_AMOUNT = VariableName.transaction_amount.ToString();
        internal static readonly String REISSUE = VariableName.reissue.ToString();
        internal static readonly String GROUP = VariableName.group.ToString();
        internal static readonly String TOKEN_ID = VariableName.token_id.ToString();
        internal static readonly String TRANSACTION_DESCRIPTION = VariableName.transaction_description.ToString();
        internal static readonly String TRANSACTION_TIMESTAMP = VariableName.transaction_timestamp.ToString();
        internal static readonly String TRANSACTION_TYPE = VariableName.transaction_type.ToString();

        internal static readonly String FIRST_NAME = VariableName.first_name.ToString();
		internal static readonly String LAST_NAME = VariableName.last_name.ToString();
        internal static readonly String PHONE = VariableName.phone.ToString();
        internal static readonly String EMAIL = VariableName.email.ToString();
        internal static readonly String CASHIER = VariableName.cashier.ToString();

        internal static readonly String STREET_ADDRESS_1 = VariableName.street_address1.ToString();
        internal static readonly String STREET_ADDRESS_2 = VariableName.street_address2.ToString();
        internal static readonly String CITY = VariableName.city.ToString();
        internal static readonly String STATE = VariableName.state.ToString();
        internal static readonly String ZIP = VariableName.zip.ToString();
        internal static readonly String COUNTRY = VariableName.country.ToString();

        internal static readonly String FOUND = VariableName.found.ToString();

        internal static readonly String BANK_ACCOUNT_NUMBER = VariableName.bank_account_number.ToString();
        internal static readonly String BANK_ROUTING_NUMBER = VariableName.bank_routing_number.ToString();
        internal static readonly String CHECK_NUMBER = VariableName.check_number.ToString();
        internal static readonly String ACH_SEC_CODE = VariableName.ach_sec_code.ToString();
        internal static readonly String ACH_OPCODE = VariableName.ach_opcode.ToString();
        internal static readonly String ACH_ACCOUNT_TYPE = VariableName.ach_account_type.ToString();
        internal static readonly String DRIVER_LICENSE_NUMBER = VariableName.driver_license_number.ToString();
        internal static readonly String DRIVER_LICENSE_STATE = VariableName.driver_license_state.ToString();

        internal static readonly String CARD_NUMBER = VariableName.card_number.ToString();
        internal static readonly String CARD_EXPIRATION = VariableName.card_expiration.ToString();
        internal static readonly String CARD_VERIFICATION = VariableName.card_verification.ToString();
        internal static readonly String CARD_BRAND = VariableName.card_brand.ToString();
        internal static readonly String LAST_4 = VariableName.last4.ToString();
        internal static readonly String CARD_TRACKS = VariableName.card_tracks.ToString();
        /// <summary>
        /// PIN_BLOCK and KEY_SERIAL_NUMBER map to the shorter wire names pin and ksn.
        /// </summary>
        internal static readonly String PIN_BLOCK = VariableName.pin.ToString();
        internal static readonly String KEY_SERIAL_NUMBER = VariableName.ksn.ToString();
        internal static readonly String EBT_TYPE = VariableName.ebt_type.ToString();
        internal static readonly String EBT_VOUCHER = VariableName.ebt_voucher.ToString();

        internal static readonly String AUTHORIZATION_CODE = VariableName.authorization_code.ToString();
        internal static readonly String AUTHORIZATION_MESSAGE = VariableName.authorization_message.ToString();

        internal static readonly String AVS_RESPONSE = VariableName.avs_response.ToString();
        internal static readonly String CVV_RESPONSE = VariableName.cvv_response.ToString();

        internal static readonly String IS_KEYED = VariableName.keyed.ToString();
        internal static readonly String IS_SWIPED = VariableName.swiped.ToString();
        internal static readonly String IS_APPROVED = VariableName.transaction_approved.ToString();

        internal static readonly String IP_ADDRESS = VariableName.ip_address.ToString();

        internal static readonly String ACTION = VariableName.action.ToString();
        internal static readonly String STATUS = VariableName.status.ToString();

        internal static readonly String RECURRING_PAYMENT_AMOUNT = VariableName.recurring_payment_amount.ToString();
        internal static readonly String RECURRING_PAYMENTS_REMAINING = VariableName.recurring_payments_remaining.ToString();
        internal static readonly String RECURRING_SCHEDULE = VariableName.recurring_schedule.ToString();
        internal static readonly String RECURRING_SCHEDULE_DESCRIPTION = VariableName.recurring_schedule_description.ToString();
        internal static readonly String START_DATE = VariableName.start_date.ToString();
        internal static readonly String LABEL = VariableName.label.ToString();
        internal static readonly String NEXT_RECURRING_PAYMENT_DATE = VariableName.next_recurring_payment_date.ToString();
        internal static readonly String RECURRING_ID = VariableName.recurring_id.ToString();


        internal static readonly String REPORT_TYPE = VariableName.report_type.ToString();
        internal static readonly String ACTION_DATE = VariableName.action_date.ToString();
        internal static readonly String TRANSACTION_DATE = VariableName.transaction_date.ToString();
        internal static readonly String RESPONSE_FORMAT = VariableName.response_format.ToString();
        #endregion

		#region Constructors
        /// <summary>
        /// Leaves the collection null; it is created by the first Set with a non-empty key.
        /// </summary>
        public Request() { }

        /// <summary>
        /// A null account throws NullReferenceException naming "account". Otherwise the account's
        /// ID and key are stored as ordinary fields, and the indexer leaves either one out if it is
        /// null or empty.
        /// </summary>
        public Request(SolteraAccount account)
		{
            if (account == null)
                throw new NullReferenceException("account");

            // Sets the account ID and access key
            this.AccountID = account.AccountID;
            this.AccessKey = account.AccessKey;
		}

        //for use by the sub-classes
        internal Request( Request toCopyFrom )
        {
            if (toCopyFrom.Details != null)
            {
                this.Details = new NameValueCollection(toCopyFrom.Details);
            }
        }
		#endregion

        #region Properties
        /// public
        /// <summary>
        /// Gets the account ID.
        /// </summary>
        /// <value>The account ID.</value>
        public String AccountID
        {
            get { return this.Lookup(ACCOUNT_ID); }
            internal set { this[ACCOUNT_ID] = value; }
        }

        /// <summary>
        /// Gets the access key.
        /// </summary>
        /// <value>The access key.</value>
        public String AccessKey
        {
            get { return Lookup(API_ACCESS_KEY); }
            internal set { this[API_ACCESS_KEY] = value; }
        }

        /// public
        /// <summary>
        /// Gets or sets the custom ID.
        /// </summary>
        public String CustomID
        {
            get { return Lookup(CUSTOM_ID); }
            set { this[CUSTOM_ID] = value; }
        }

        /// public
        /// <summary>
        /// Gets or sets the custom data.
        /// </summary>
        public String CustomData
        {
            get { return Lookup(CUSTOM_DATA); }
            set { this[CUSTOM_DATA] = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="System.String"/> with the specified key.
        /// </summary>
        internal String this[String key]
        {
            get { return this.Lookup(key); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    this.Remove(key);
                    return;
                }

                this.Set(key, value);
            }
        }


        /// <summary>
        /// Returns null both when nothing has been set yet and when the key is absent from the
        /// collection.
        /// </summary>
        virtual internal String Lookup(String key)
        {
            String result = null;
            if (this.Details != null)
            {
                result = this.Details[key];
            }
            return result;
        }

		/// <summary>
		/// With no existing fields, the whole collection is copied, empty values included.
		/// Otherwise each entry with a non-empty value overwrites the current one, and entries with
		/// null or empty keys are skipped by the two-argument Set. Empty values are ignored, so a
		/// merge never clears an existing field.
		/// </summary>
		internal void Set(NameValueCollection keyValuePairs)
		{
            if (this.Details == null)
            {
                this.Details = new NameValueCollection(keyValuePairs);
                return;
            }

			for(int i=0; i < keyValuePairs.Count; ++i)
			{
                String key = keyValuePairs.GetKey(i);
                String value = keyValuePairs.Get(key);
				if(!String.IsNullOrEmpty(value))
					this.Set(key, value);
			}
		}
		
		/// <summary>
		/// Ignores a null or empty key. Unlike the indexer, it stores an empty or null value as
		/// given, replacing any earlier value for that key.
		/// </summary>
		internal void Set(String key, String value)
		{
            if (String.IsNullOrEmpty(key))
                return;
            if (this.Details == null)
            {
                this.Details = new NameValueCollection();
            }

            this.Details.Set(key, value);
		}

        /// <summary>
        /// Does nothing when no field has been set, and removing a key that is not present is also
        /// a no-op.
        /// </summary>
        internal void Remove(String key)
        {
            if (this.Details == null)
                return;
		    this.Details.Remove( key );
        }

        /// <summary>
        /// Private, so subclasses reach fields only through Lookup, the indexer, Set and Remove.
        /// </summary>
        private NameValueCollection Details { get; set; }

        #endregion

        #region Request Validation
        /// <summary>
        /// Both overloads return true unless a subclass overrides the ref form; the parameterless
        /// one discards the message.
        /// </summary>
        public virtual bool IsValid() { String errorMessage = null; return this.IsValid(ref errorMessage); }

        public virtual bool IsValid(ref String errorMessage) { errorMessage = null; return true; }
        #endregion

        /// <summary>
        /// Uses the same default-success pattern as IsValid, with the parameterless form delegating
        /// to the ref form.
        /// </summary>
        public virtual bool IsSupported(ref String errorMessage) { errorMessage = null; return true; }
        public virtual bool IsSupported() { String errorMessage = null; return this.IsSupported(ref errorMessage); }

        #region Convenience Methods
        /// <summary>
        /// Emits every key as key=value joined with &amp;, URL-encoding the values but not the
        /// keys, in the collection's key order. For example, fields a="x y" and b="1" give
        /// "a=x+y&amp;b=1". With no fields it returns null, not an empty string.
        /// </summary>
        internal virtual String ToQueryString()
        {
            String result = null;
			if( this.Details != null && this.Details.Count > 0 )
			{
                StringBuilder stringBuilder = new StringBuilder();
                foreach (String key in this.Details.AllKeys)
                {
                    stringBuilder.Append(key);
                    stringBuilder.Append("=");
                    stringBuilder.Append(HttpUtility.UrlEncode(this.Details[key]));
                    stringBuilder.Append("&");
                }
                
                 // remove the trailing delimiter        
                result = stringBuilder.ToString(0, (stringBuilder.Length-1));
			}
			return result;
		}

        /// <summary>
        /// Produces "name=value," with a trailing comma for a non-null value and an empty string
        /// for null, so several results can be concatenated directly.
        /// </summary>
        internal virtual String ToString(String fieldName, object obj)
        {
            if (obj != null)
				return String.Format("{0}={1},", fieldName, obj);
            return "";
        }

        /// <summary>
        /// Replaces every character with X, keeping only the length, so "abcd" becomes "XXXX"; null
        /// or empty input returns null.
        /// </summary>
        internal virtual String MaskInput(String str)
        {
            String result = null;
            if (!String.IsNullOrEmpty(str))
            {
                result = new String('X', str.Length);
            }
            return result;
        }

        /// <summary>
        /// Accepts "0" and "1" plus anything Boolean.Parse takes, such as "True" or "false" in any
        /// case. Null or empty gives false, and any other text throws FormatException.
        /// </summary>
        protected virtual bool AsBoolean(String str)
        {
            //default
            bool result = false;
            
            if ( String.IsNullOrEmpty(str) )
            {
                return result;
            }
            
            if( str.Equals("0") )
            {
                result = false;
            }
            else if( str.Equals("1") )
            {     
                result = true;
            }
            else
            {
                result = Boolean.Parse(str);
            }

            return result;            
        }

        #endregion


        #region Dispose
        /// <summary>
        /// The finalizer runs the same cleanup as Dispose, since the collection is the only state
        /// held.
        /// </summary>
        ~Request()
        {
            Dispose(false);
        }

        /// <summary>
        /// After disposal the collection is null, so getters and ToQueryString return null, and a
        /// later Set starts a fresh collection.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Does the same work whether called from Dispose or from the finalizer, ignoring the
        /// disposing flag.
        /// </summary>
        protected virtual void Dispose(bool disposing) 
        {
            if(Details != null) { Details.Clear(); }
            Details = null;
        }
        #endregion
    }
}
