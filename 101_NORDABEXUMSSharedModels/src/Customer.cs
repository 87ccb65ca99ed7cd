/*
 * Extends Person with a customer's account number, active flag, company, type, accounts, several
 * preformatted name strings and contact and billing flags. Phones and addresses are not stored
 * twice: CustomerPhones and CustomerAddresses pass through to the inherited Phones and Addresses,
 * and Email passes through to EmailAdrs. Customer addresses are serialized under the name
 * "Addresses" by both DataContractSerializer and XmlSerializer.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Linq;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    /// <summary>
    /// XmlInclude tells XmlSerializer about the CustomerAddress subtype, so such objects can be
    /// written where Address is the declared type.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [XmlInclude(typeof(CustomerAddress))]
    public class Customer : Person
    {
        #region Fields...

        Company cmpCompany;
        string strAccountNo;
        bool blnIsActive;
        CustomerType ctpCustomerType;
        ModelCollection<Account> colAccounts;

        #endregion Fields...

        #region Properties...

        [DataMember()]
        public virtual int CustomerID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember()]
        public virtual string AccountNo
        {
            get { return this.strAccountNo; }
            set { this.strAccountNo = value; }
        }

        [DataMember()]
        public virtual bool IsActive
        {
            get { return this.blnIsActive; }
            set { this.blnIsActive = value; }
        }

        [DataMember()]
        public virtual Company Company
        {
            get { return this.cmpCompany; }
            set { this.cmpCompany = value; }
        }

        [DataMember()]
        public virtual CustomerType CustomerType
        {
            get { return this.ctpCustomerType; }
            set { this.ctpCustomerType = value; }
        }

        [DataMember()]
        public virtual ModelCollection<Phone> CustomerPhones
        {
            // CustomerPhones and the inherited Phones are one collection, so replacing either
            // replaces both.
            get { return base.Phones; }
            set { base.Phones = value; }
        }

        [DataMember(Name = "Addresses")]
        [XmlElement(ElementName = "Addresses")]
        public virtual ModelCollection<CustomerAddress> CustomerAddresses
        {
            // Each get builds a new ModelCollection from the inherited Addresses, keeping only
            // items of type CustomerAddress; any plain Address is left out of the result, and if
            // Addresses is null, OfType throws ArgumentNullException.
            get
            {
                return new ModelCollection<CustomerAddress>(base.Addresses.OfType<CustomerAddress>());
            }
            set
            {
                // The setter replaces the whole inherited Addresses collection; a null value makes
                // Cast throw ArgumentNullException.
                base.Addresses = new ModelCollection<Address>(value.Cast<Address>());
            }
        }

        [DataMember()]
        public virtual ModelCollection<Account> Accounts
        {
            get { return this.colAccounts; }
            set { this.colAccounts = value; }
        }

        /// <summary>
        /// The name variants are plain stored strings; nothing here builds them from the Person
        /// name parts, so they change only when assigned.
        /// </summary>
        [DataMember()]
        public virtual string CustomerName { get; set; }

        [DataMember()]
        public virtual string CustomerNameTitleFirstMLastSuffix { get; set; }

        [DataMember()]
        public virtual string CustomerNameFLast { get; set; }

        [DataMember()]
        public virtual string CustomerNameLastFirstMSuffix { get; set; }

        [DataMember()]
        public virtual string CustomerNameLastFirst { get; set; }

        [DataMember()]
        public virtual string CustomerNameLastF { get; set; }

        [DataMember()]
        public virtual string CustomerNameFirstLast { get; set; }

        /// <summary>
        /// Gets or sets whether or not the customer type is a bill group.
        /// </summary>
        [DataMember()]
        public bool? IsBillGroup { get; set; }

        /// <summary>
        /// the eBill feature will email the bill out digitally to the customer listed on the account
        /// </summary>
        [DataMember()]
        public virtual bool WillEmailBill { get; set; }

        /// <summary>
        /// Gets or sets the DisableWebAccountCreation property
        /// </summary>
        [DataMember()]
        public bool DisableWebAccountCreation { get; set; }

        [DataMember()]
        public virtual string Email
        {
            // Email has no storage of its own and reads and writes the inherited EmailAdrs.
            get { return this.EmailAdrs; }
            set { this.EmailAdrs = value; }
        }

        [DataMember()]
        public virtual string PhoneNumber { get; set; }

        [DataMember()]
        public bool IsAutoPayCustomer { get; set; }

        [DataMember()]
        public virtual string AltCustomerID { get; set; }

        #endregion Properties...
    }
}
