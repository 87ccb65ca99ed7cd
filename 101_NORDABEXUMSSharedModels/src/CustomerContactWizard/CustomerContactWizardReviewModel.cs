using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.CustomerContactWizard
{
    /// <summary>
    /// One row of customer contact data shown for review. It carries customer, location, contact
    /// details and the e-mail error state. LocationID and CustomerID are nullable, so a row may
    /// have neither a location nor a customer.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CustomerContactWizardReviewModel : ModelBase
    {
        #region Public Data Members
        /// <summary>
        /// Gets or sets is mail to enabled
        /// </summary>
        [DataMember]
        public virtual bool IsMailToEnabled { get; set; }
        /// <summary>
        /// Gets or sets the company ID
        /// </summary>
        [DataMember]
        public virtual int CompanyID { get; set; }
        /// <summary>
        /// Gets or sets the location ID
        /// </summary>
        [DataMember]
        public virtual int? LocationID { get; set; }
        /// <summary>
        /// Gets or sets the person type ID
        /// </summary>
        [DataMember]
        public virtual int PersonTypeID { get; set; }
        /// <summary>
        /// Gets or sets the customer account No
        /// </summary>
        [DataMember]
        public virtual string AccountNo { get; set; }
        /// <summary>
        /// Gets or sets the first name
        /// </summary>
        [DataMember]
        public virtual string FirstName { get; set; }
        /// <summary>
        /// Gets or sets last name
        /// </summary>
        [DataMember]
        public virtual string LastName { get; set; }
        /// <summary>
        /// Gets or sets the customer name
        /// </summary>
        [DataMember]
        public virtual string CustomerName { get; set; }
        /// <summary>
        /// Gets or sets the email address
        /// </summary>
        [DataMember]
        public virtual string EmailAddress { get; set; }
        /// <summary>
        /// Gets or sets is active
        /// </summary>
        [DataMember]
        public virtual bool IsActive { get; set; }
        /// <summary>
        /// Gets or sets location number
        /// </summary>
        [DataMember]
        public virtual string LocationNo { get; set; }
        /// <summary>
        /// Gets or sets location address
        /// </summary>
        [DataMember]
        public virtual string LocationAdrs { get; set; }
        /// <summary>
        /// Gets or sets city
        /// </summary>
        [DataMember]
        public virtual string City { get; set; }
        /// <summary>
        /// Gets or sets state Abv
        /// </summary>
        [DataMember]
        public virtual string StateAbv { get; set; }
        /// <summary>
        /// Gets or sets zip code
        /// </summary>
        [DataMember]
        public virtual string ZipCode { get; set; }
        /// <summary>
        /// Gets or sets the has email error
        /// </summary>
        [DataMember]
        public virtual bool HasEmailError { get; set; }
        /// <summary>
        /// Gets or sets email error message
        /// </summary>
        [DataMember]
        public virtual string EmailErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the customer ID
        /// </summary>
        [DataMember]
        public virtual int? CustomerID { get; set; }
        /// <summary>
        /// Gets or sets the primaries customer account No
        /// </summary>
        [DataMember]
        public virtual string PrimaryCustomerAccountNo { get; set; }
        /// <summary>
        /// Gets or sets the person type
        /// </summary>
        [DataMember]
        public virtual string PersonType { get; set; }
        /// <summary>
        /// Gets or sets the SMS phone number
        /// </summary>
        [DataMember]
        public virtual string SMSPhoneNumber { get; set; }
        /// <summary>
        /// Gets or sets the phone number
        /// </summary>
        [DataMember]
        public virtual string PhoneNumber { get; set; }
        #endregion


    }
}
