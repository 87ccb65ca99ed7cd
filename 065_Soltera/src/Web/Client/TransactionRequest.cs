/*
 * Common base for transaction requests. It exposes tender type, amount, group, IDs, description,
 * cashier and IP address as fields in the shared collection. The person is held as an object and
 * is copied into name and address fields only when the query string is built, so any change to it
 * before then is what gets sent.
 */
using System;
using System.Web;
using Soltera.Data;
using Soltera.Utilities;

namespace Soltera.Web.Client
{
    /// <summary>
    /// TransactionRequest
    /// </summary>
    public abstract class TransactionRequest : Request
    {

        #region Constructors
        protected TransactionRequest() : base() { }
        protected TransactionRequest(SolteraAccount account) : base(account) { }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the person.
        /// </summary>
        /// <value>The person.</value>
        public Person Person { get; set; }

        /// <summary>
        /// Gets or sets the type of the tender.
        /// </summary>
        /// <value>The type of the tender.</value>
        public TenderType TenderType
        {
            get { return TenderType.Lookup(Lookup(Request.TENDER_TYPE)); }
            // Assigning null is ignored, so the tender type can be set or replaced but never
            // cleared through this setter.
            protected set { if ( value != null ) { this[Request.TENDER_TYPE] = value.Value; } }
        }

        /// public
        /// <summary>
        /// Gets or sets the transaction amount.
        /// </summary>
        public SolteraAmount Amount
        {
            get { return this.amount; }
            // Stores the typed amount and mirrors its text into transaction_amount. An amount that
            // SolteraAmount.IsNull accepts clears that field, while the getter still returns what
            // was assigned.
            set
            {
                this.amount = value;
                this[Request.TRANSACTION_AMOUNT] = SolteraAmount.IsNull(value) ? null : value.ToString();
            }
        }
        private SolteraAmount amount;

        /// public
        /// <summary>
        /// Gets or sets the group.
        /// </summary>
        /// <value>The group.</value>
        public String Group
        {
            get { return Lookup(Request.GROUP); }
            set { this[Request.GROUP] = value; }
        }

        /// public
        /// <summary>
        /// Gets or sets the transaction ID.
        /// </summary>
        /// <value>The transaction ID.</value>
        public String TransactionID
        {
            get { return Lookup(Request.TRANSACTION_ID); }
            // Null or empty is ignored, so once set, the transaction ID cannot be cleared through
            // this property; Description behaves the same way.
            set { if (!String.IsNullOrEmpty(value)) { this[Request.TRANSACTION_ID] = value; } }
        }

        /// public
        /// <summary>
        /// Gets or sets the token ID.
        /// </summary>
        /// <value>The token ID.</value>
        public String TokenID
        {

            get { return Lookup(Request.TOKEN_ID); }
            // A non-empty token also sets reissue to "true". Null or empty is ignored, so neither
            // field can be cleared through this property.
            set { if (!String.IsNullOrEmpty(value)) { this[Request.TOKEN_ID] = value; this[Request.REISSUE] = "true"; } }

        }

        /// public
        /// <summary>
        /// Gets or sets the transaction description.
        /// </summary>
        /// <value>The transaction description.</value>
        public String Description
        {
            get { return Lookup(Request.TRANSACTION_DESCRIPTION); }
            set { if (!String.IsNullOrEmpty(value)) { this[Request.TRANSACTION_DESCRIPTION] = value; } }
        }

        /// <summary>
        /// Gets or sets the user operating this request
        /// </summary>
        /// <value>The cashier.</value>
        public String Cashier
        {
            get { return Lookup(Request.CASHIER); }
            // Unlike Description, assigning null or empty here removes the field; IPAddress and
            // Group behave the same way.
            set { this[Request.CASHIER] = value; }
        }

        /// public
        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        /// <value>The IP address.</value>
        public String IPAddress
        {
            get { return Lookup(Request.IP_ADDRESS); }
            set { this[Request.IP_ADDRESS] = value; }
        }

        #endregion

        /// <summary>
        /// Copies the person's name, contact and address values into fields before rendering,
        /// overwriting earlier copies, and a null or empty value removes its field. With no person,
        /// fields copied earlier stay, and with no address the earlier address fields stay too.
        /// </summary>
        internal override string ToQueryString() 
        {
            if (this.Person != null)
            {
                this[Request.FIRST_NAME] = Person.FirstName;
                this[Request.LAST_NAME] = Person.LastName;
                this[Request.PHONE] = Person.Phone;
                this[Request.EMAIL] = Person.Email;

                if (this.Person.Address != null)
                {
                    Address address = this.Person.Address;
                    this[Request.STREET_ADDRESS_1] = address.StreetAddress1;
                    this[Request.STREET_ADDRESS_2] = address.StreetAddress2;
                    this[Request.CITY] = address.City;
                    this[Request.STATE] = address.State;
                    this[Request.ZIP] = address.Zip;
                    this[Request.COUNTRY] = address.Country;
                }
            }

            return base.ToQueryString();
        }
    }
}
