using System;
using System.Linq;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract, Serializable]
    public class GatewayCardPayment : ModelBase
    {
        /// <summary>
        /// Shares the base ModelID storage, so setting either changes both.
        /// </summary>
        [DataMember]
        public virtual int CardPaymentID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        /// <summary>
        /// The vendor information (which gateway, test mode, etc.)
        /// </summary>
        [DataMember]
        public virtual VendorConfig VendorInfo { get; set; }

        /// <summary>
        /// Company's Internal reference to customer
        /// </summary>
        [DataMember]
        public virtual int CustomerID { get; set; }

        /// <summary>
        /// A dotNetCHARGE Customer Token supplied during an Add or Update transaction 
        /// </summary>
        [DataMember]
        public virtual string CustomerToken { get; set; }

        /// <summary>
        /// A dotNetCHARGE Payment Token supplied during an Add or Update transaction
        /// </summary>
        [DataMember]
        public virtual string PaymentToken { get; set; }


        /// <summary>
        /// The full name of the card holder
        /// </summary>
        [DataMember]
        public virtual string NameOnCard { get; set; }

        /// <summary>
        /// The expiration month of the card in MM format (e.g. 01)
        /// </summary>
        [DataMember]
        public virtual string ExpirationMonth { get; set; }

        /// <summary>
        /// The expiration year of the card in either the YY or YYYY format (e.g. 09 or 2009)
        /// </summary>
        [DataMember]
        public virtual string ExpirationYear { get; set; }

        /// <summary>
        /// The charge amount. No formatting necessary (no need to remove special characters). Zero is acceptable for ADDs and UPDATEs. 
        /// </summary>
        [DataMember]
        public virtual string ChargeAmount { get; set; }

        /// <summary>
        /// The 5-digit (US) or 6-character (Canada) postal code used to match the postal code of you card holder's billing address.
        /// </summary>
        [DataMember]
        public virtual string BillingZIP { get; set; }

        /// <summary>
        /// If set to true, the gateway will be configured in test mode if possible.
        /// </summary>
        [DataMember]
        public virtual bool TestMode { get; set; }

        /// <summary>
        /// A unique identifier stored locally to identify the non-gateway specific local payment record
        /// </summary>
        [DataMember]
        public Guid PaymentIdentifier { get; set; }

        /// <summary>
        /// The uri of the relayserver
        /// </summary>
        [DataMember]
        public Uri RelayServerUri { get; set; }

        /// <summary>
        /// The uri that the gateway should redirect to when the operation is completed.
        /// </summary>
        [DataMember]
        public Uri PostActionUri { get; set; }

        /// <summary>
        /// Is this a card present operation?
        /// </summary>
        [DataMember]
        public bool CardPresent { get; set; }

        /// <summary>
        /// The First Name of the Customer
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// The Last Name of the Customer
        /// </summary>
        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// The Company Name of the Customer
        /// </summary>
        [DataMember]
        public string Company { get; set; }

        /// <summary>
        /// The linefeed (\n) delimited address of the customer record
        /// </summary>
        [DataMember]
        public string CustomerAddress { get; set; }

        /// <summary>
        /// The city where the customer lives
        /// </summary>
        [DataMember]
        public string City { get; set; }

        /// <summary>
        /// The uppercase state abbreviation (e.g. IL)
        /// </summary>
        [DataMember]
        public string StateAbv { get; set; }

        /// <summary>
        /// The 5-digit (US) or 6-character (Canada) postal code
        /// </summary>
        [DataMember]
        public string ZIPCode { get; set; }

        /// <summary>
        /// The customer's Country
        /// </summary>
        [DataMember]
        public string Country { get; set; }

        /// <summary>
        /// If true, the gateway plugin will fill all fields possible in the gateway form with the information supplied in this class
        /// </summary>
        [DataMember]
        public bool WillPopulateHPF { get; set; }

        /// <summary>
        /// The customer's email in plaintext (e.g. me@mydomain.com)
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// The customer's Phone Number
        /// </summary>
        [DataMember]
        public string Phone { get; set; }

        /// <summary>
        /// The Customer's Group.
        /// </summary>
        [DataMember]
        public string GroupName { get; set; }

        /// <summary>
        /// The charge amount from the merchant's perspective. So if the charge is $20, and a service fee of %2.35 was assessed that should not be saved to a merchant's books, then 20 is the amount.
        /// </summary>
        [DataMember]
        public decimal Amount { get; set; }

        /// <summary>
        /// The total service fee that was charged to the customer.
        /// </summary>
        [DataMember]
        public decimal ServiceFee { get; set; }

        /// <summary>
        /// The amount of tax that was applied to the service fee
        /// </summary>
        [DataMember]
        public decimal ServiceFeeTax { get; set; }

        /// <summary>
        /// The amount of the service fee that should be assigned to NORDABEX
        /// </summary>
        [DataMember]
        public decimal NORDABEXServiceFee { get; set; }

        /// <summary>
        /// If true, the payment services account type form should be used to load information and perform the operation
        /// if available.
        /// </summary>
        [DataMember]
        public bool UseStoreForm { get; set; }

        /// <summary>
        /// The account number listed in the PayMAster data store.
        /// </summary>
        [DataMember]
        public string AccountNo { get; set; }

        /// <summary>
        /// The current PayMaster user's ID that's performing the payment operation
        /// </summary>
        [DataMember]
        public string UserID { get; set; }

        /// <summary>
        /// A specific invoice number to track this particular charge.
        /// </summary>
        [DataMember]
        public decimal? InvoiceId { get; set; }

        /// <summary>
        /// If set to description, the name of the Payment Service Account Type.
        /// </summary>
        [DataMember]
        public string PaymentServicesAccountType { get; set; }

        /// <summary>
        /// If set to description, the ID of the Payment Service Account Type.
        /// </summary>
        [DataMember]
        public int PaymentServicesAccountTypeID { get; set; }

        /// <summary>
        /// The data that needs to be displayed on the eCheck receipt.
        /// </summary>
        [DataMember]
        public string ReceiptData { get; set; }

        /// <summary>
        /// Optional description of the payment.
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Optional custom data of the payment.
        /// </summary>
        [DataMember]
        public string CustomData { get; set; }
    }
}
