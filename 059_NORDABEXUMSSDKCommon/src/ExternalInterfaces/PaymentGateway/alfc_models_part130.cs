using System;
using System.Linq;
using System.Xml.Serialization;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums;
using NORDABEX.UMS.Shared.Models;
using System.Runtime.Serialization;


namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway
{
    public class AccountInfoDto
    {
        public int LocationId { get; set; }
        public string LocationNumber { get; set; }
        public int CustomerId { get; set; }
        public string AccountNumber { get; set; }
    }

    public class BillSystemDto
    {
        public string Name { get; set; }
        public string PostbackEndpoint { get; set; }
    }
    
    /// <summary>
    /// The credentials that a client (system) uses to authenticate itself with a company (MSP).
    /// </summary>
    [Serializable]
    [DataContract]
    public class ClientCredentials
        {
        /// <summary>
        /// Gets or sets the primary key for the client credential.
        /// </summary>
        [DataMember]
        public Guid ClientCredentialsID { get; set; }

        /// <summary>
        /// Gets or sets the primary key for the company associated with the client credential.
        /// </summary>
        [DataMember]
        public Guid CompanyCredentialsID { get; set; }

        /// <summary>
        /// Gets or sets the username for the client credential.
        /// </summary>
        [DataMember]
        public string UserName { get; set; }
    }

    /// <summary>
    /// The credentials that a company (MSP) uses to authenticate itself with the Relay Server.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CompanyCredentials
        {
        /// <summary>
        /// Gets or sets the primary key for the company credential.
        /// </summary>
        [DataMember]
        public Guid CompanyCredentialsID { get; set; }

        /// <summary>
        /// Gets or sets the username for the company credential.
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets a flag determining whether the credential is active.
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the date this credential was created.
        /// </summary>
        [DataMember]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Gets or sets the date this credential was last modified.
        /// </summary>
        [DataMember]
        public DateTime DateLastModified { get; set; }
        }

    /// <summary>
    /// Simple, generic data model for returning a Relay CYLAVEL authorization result.
    /// this is the base class that needs to be inherited from by whatever vendor inteface
    /// is being implemented because serialization is happening on this object instead of their object.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CylavelAuthorization
        {
        /// <summary>
        /// Plain backing fields behind virtual properties, so vendor subclasses can override the
        /// accessors.
        /// </summary>
        private string strTranReference;
        private string strAuthorization;
        private string strResponse;
        private string strErrorMessage;

        /// <summary>
        /// Vendor transaction reference number
        /// </summary>
        [DataMember]
        public virtual string TranReference
                {
                get { return this.strTranReference; }
                set {this.strTranReference = value; }
                }

        /// <summary>
        /// Vendor authorization code
        /// </summary>
        [DataMember]
        public virtual string Authorization
            {
            get { return this.strAuthorization; }
            set { this.strAuthorization = value; }
            }
        /// <summary>
        /// Vendor response Message
        /// </summary>
        [DataMember]
        public virtual string Response
            {
            get { return this.strResponse; }
            set { this.strResponse = value; }
            }
        /// <summary>
        /// Will contain a message of what went wrong with the authorization
        /// </summary>
        [DataMember]
        public virtual string ErrorMessage
        {
            get { return this.strErrorMessage; }
            set { this.strErrorMessage = value; }
        }

        }

    /// <summary>
    /// Data contract for the PaymentRegistration model object.
    /// </summary>
    public class PaymentRegistration
        {
        /// <summary>
        /// Gets or sets the primary key for the payment registration.
        /// </summary>
        [DataMember]
        public Guid PaymentRegistrationID { get; set; }

        /// <summary>
        /// Gets or sets the identifier for the payment registration.
        /// </summary>
        [DataMember]
        public Guid PaymentIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the primary key for the client credential owning the payment registration.
        /// </summary>
        [DataMember]
        public Guid ClientCredentialsID { get; set; }

        /// <summary>
        /// Gets or sets the DateTime for when the registration was created in the Relay Server.
        /// Although we could rely on the date the payment was registered with the Payment Gateway,
        /// Using the date it was created in the Relay Server is probably more accurate.
        /// </summary>
        [DataMember]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Gets or sets the endpoint (IP Address) of the device that invoked the operation leading to the payment registration creation.
        /// </summary>
        [DataMember]
        public string RemoteEndpoint { get; set; }

        /// <summary>
        /// Gets or sets the client credentials owning the payment registration.
        /// </summary>
        [DataMember]
        public ClientCredentials ClientCredentials { get; set; }

        /// <summary>
        /// Gets or sets the payment amount for the registered payment.
        /// </summary>
        [DataMember]
        public decimal? PaymentAmount { get; set; }

        /// <summary>
        /// Gets or sets the transaction type for the registered payment.
        /// </summary>
        [DataMember]
        public PaymentTypeKind? PaymentTypesID { get; set; }

        /// <summary>
        /// Gets or sets the service fee amount for the registered payment as requested by the integration system.
        /// Note this is the value originally requested without testing for validity.
        /// </summary>
        [DataMember]
        public decimal? RequestedServiceFee { get; set; }
    }
}
