/*
 * Transfer models for the payment gateway layer. Relay credentials and merchant settings are plain
 * classes. GatewayAuthorization, GatewayPayment and ProviderConfig derive from ModelBase and carry
 * DataContract and Serializable attributes. Under DataContractSerializer only their [DataMember]
 * properties cross the wire. GatewayPayment holds a ProviderConfig as VendorInfo, whose Vendor
 * selects the Cylavel vendor mapping.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;
using System.Collections.Generic;
using NORDABEX.Shared.Models;
using ModelBase = NORDABEX.Shared.Models.ModelBase;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway
{
    /// <summary>
    /// Plain holder with no serialization attributes, so any serializer that reads public
    /// properties handles it.
    /// </summary>
    public class RelayCredentialDto
    {
        public string EmailAddress { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class MerchantServiceSettingsDto
    {
        public string NordabexUsaEpayKey { get; set; }
    }

    /// <summary>
    /// With DataContractAttribute, DataContractSerializer serializes only members marked
    /// [DataMember]; [Serializable] matters only to serializers that use the field-based model.
    /// </summary>
    [DataContractAttribute]
    [Serializable()]
    public class GatewayAuthorization : ModelBase
    {
        [DataMember]
        public virtual string TransactionID { get; set; }

        [DataMember]
        public virtual string Reference { get; set; }

        [DataMember]
        public virtual DateTime DateCreated { get; set; }

        [DataMember]
        public virtual string Result { get; set; }

        /// <summary>
        /// Nullable, so it has three states: true, false, or unknown (null), which is kept separate
        /// from false.
        /// </summary>
        [DataMember]
        public virtual bool? CardPresent { get; set; }

        [DataMember]
        public virtual string AuthCode { get; set; }

        [DataMember]
        public virtual string AVSResponse { get; set; }

        [DataMember]
        public virtual string CVVResponse { get; set; }

        [DataMember]
        public virtual string CardType { get; set; }

        [DataMember]
        public virtual string Last4 { get; set; }

        [DataMember]
        public virtual string CUSIUID { get; set; }

        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual string TransactionType { get; set; }

        [DataMember]
        public virtual string FullResponse { get; set; }

        [DataMember]
        public virtual string ErrorMessage { get; set; }

        /// <summary>
        /// Stored as double, unlike the decimal amounts on GatewayPayment, so moving values between
        /// them needs an explicit cast.
        /// </summary>
        [DataMember]
        public virtual double AuthorizedAmount { get; set; }

        [DataMember]
        public virtual bool ShouldSavePayment { get; set; }

        /// <summary>
        /// Not initialized here, so a freshly created instance holds null, not an empty list.
        /// </summary>
        [DataMember]
        public virtual List<string> TransactionIDList { get; set; }

        [DataMember]
        public virtual string ReconcileStatus { get; set; }

        [DataMember]
        public virtual string UMSAccountNo { get; set; }

        [DataMember]
        public virtual string TenderType { get; set; }

        [DataMember]
        public virtual string Info { get; set; }

        /// <summary>
        /// Unlike the fields above these are not virtual, and null means no value for the nullable
        /// ones.
        /// </summary>
        [DataMember]
        public Int64? PayMasterID { get; set; }

        [DataMember]
        public int? UMSCustomerID { get; set; }

        [DataMember]
        public int? UMSLocationID { get; set; }

        [DataMember]
        public bool UMSReversible { get; set; }
    }

    /// <summary>
    /// A card payment request. The page and address fields sit beside the amounts, and
    /// ProviderConfig supplies the vendor credentials.
    /// </summary>
    [DataContractAttribute]
    [Serializable()]
    public class GatewayPayment : ModelBase
    {
        #region public properties
        /// <summary>
        /// Alias for ModelBase.ModelID; setting either one changes both.
        /// </summary>
        [DataMember]
        public virtual int CardPaymentID { get { return ModelID; } set { ModelID = value; } }

        /// <summary>
        /// Nested DataMember, so the vendor configuration travels inside the payment.
        /// </summary>
        [DataMember]
        public virtual ProviderConfig VendorInfo { get; set; }

        [DataMember]
        public virtual int CustomerID { get; set; }

        [DataMember]
        public virtual string CustomerToken { get; set; }

        /// <summary>
        /// The temporary encrypted card info returned from the hosted page.
        /// </summary>
        [DataMember]
        public virtual string PaymentToken { get; set; }

        [DataMember]
        public virtual string NameOnCard { get; set; }

        [DataMember]
        public virtual string ExpirationMonth { get; set; }

        [DataMember]
        public virtual string ExpirationYear { get; set; }

        /// <summary>
        /// Held as text, while Amount further down is a decimal.
        /// </summary>
        [DataMember]
        public virtual string ChargeAmount { get; set; }

        [DataMember]
        public virtual string BillingZIP { get; set; }

        [DataMember]
        public virtual bool TestMode { get; set; }

        [DataMember]
        public Guid PaymentIdentifier { get; set; }

        /// <summary>
        /// Serialized as Uri values; an absolute address is needed if it is later handed to a
        /// UriBuilder-based helper.
        /// </summary>
        [DataMember]
        public Uri RelayServerUri { get; set; }

        [DataMember]
        public Uri PostActionUri { get; set; }

        [DataMember]
        public bool CardPresent { get; set; }

        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string Company { get; set; }
        [DataMember]
        public string CustomerAddress { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string StateAbv { get; set; }
        [DataMember]
        public string ZIPCode { get; set; }
        [DataMember]
        public string Country { get; set; }
        [DataMember]
        public bool WillPopulateHPF { get; set; }
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public string Phone { get; set; }
        [DataMember]
        public string GroupName { get; set; }
        /// <summary>
        /// ServiceFee and ServiceFeeTax are separate members here. Whether Amount already includes
        /// them is not fixed by this class.
        /// </summary>
        [DataMember]
        public Decimal Amount { get; set; }
        [DataMember]
        public decimal ServiceFee { get; set; }
        [DataMember]
        public decimal ServiceFeeTax { get; set; }
        [DataMember]
        public decimal NORDABEXServiceFee { get; set; }
        [DataMember]
        public bool UseStoreForm { get; set; }
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public string UserID { get; set; }
        /// <summary>
        /// Nullable decimal: null means no invoice is attached.
        /// </summary>
        [DataMember]
        public decimal? InvoiceId { get; set; }
        [DataMember]
        public string PaymentServicesAccountType { get; set; }
        [DataMember]
        public int PaymentServicesAccountTypeID { get; set; }
        [DataMember]
        public string ReceiptData { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string CustomData { get; set; }
        #endregion
    }

    /// <summary>
    /// Gateway connection settings attached to a payment through GatewayPayment.VendorInfo.
    /// </summary>
    [DataContractAttribute]
    [Serializable()]
    public class ProviderConfig : ModelBase
    {
        /// <summary>
        /// Also an alias for ModelBase.ModelID, so the config and its ID share one field.
        /// </summary>
        [DataMember]
        public virtual int CardPaymentID { get { return ModelID; } set { ModelID = value; } }

        /// <summary>
        /// Picks the branch in ToCylavelPaymentGatewayVendor; vendors with no case there map to None.
        /// </summary>
        [DataMember]
        public virtual ProviderVendor Vendor { get; set; }

        /// <summary>
        /// LoginID and PIN are ordinary DataMembers and are serialized along with the rest of the
        /// config.
        /// </summary>
        [DataMember]
        public virtual string LoginID { get; set; }

        [DataMember]
        public virtual string PIN { get; set; }

        [DataMember]
        public virtual string Action { get; set; }

        [DataMember]
        public virtual int FormID { get; set; }

        /// <summary>
        /// A test-mode flag separate from GatewayPayment.TestMode; the two are not linked in this
        /// class.
        /// </summary>
        [DataMember]
        public virtual bool TestMode { get; set; }

        [DataMember]
        public virtual bool UseCustomerDatabase { get; set; }
    }
}
