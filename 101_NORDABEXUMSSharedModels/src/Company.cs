namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using NORDABEX.UMS.Shared.Models.Companies;

    /// <summary>
    /// Company profile: contact details, branding and identification codes.
    /// </summary>
    [Serializable]
    [DataContract()]
    [DebuggerDisplay("{CompanyID} - {CompanyName}")]
    public class Company : ModelBase
    {
        #region Fields...

        string strCompany, strCompanyPhone, strCompanyFax, strCompanyEmail, strCompanyURL;
        Address addCompanyAddress;
        ModelCollection<Phone> colPhones;
        int intPrimaryPhoneID;

        #endregion Fields...

        #region Properties...

        [DataMember()]
        public virtual string CompanyName
        {
            get { return this.strCompany; }
            set { this.strCompany = value; }
        }

        [DataMember()]
        public virtual int CompanyID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember()]
        public virtual Address Address
        {
            get { return this.addCompanyAddress; }
            set { this.addCompanyAddress = value; }
        }

        [DataMember()]
        public virtual string CompanyPhone
        {
            get { return this.strCompanyPhone; }
            set { this.strCompanyPhone = value; }
        }

        [DataMember()]
        public virtual string CompanyFax
        {
            get { return this.strCompanyFax; }
            set { this.strCompanyFax = value; }
        }

        [DataMember()]
        public virtual string CompanyEmail
        {
            get { return this.strCompanyEmail; }
            set { this.strCompanyEmail = value; }
        }

        [DataMember()]
        public virtual string CompanyURL
        {
            get { return this.strCompanyURL; }
            set { this.strCompanyURL = value; }
        }

        [DataMember()]
        public virtual ModelCollection<Phone> Phones
        {
            // Not lazily created; null until assigned.
            get { return this.colPhones; }
            set { this.colPhones = value; }
        }

        /// <summary>
        /// Meant to match the ID of an entry in Phones; nothing here enforces that.
        /// </summary>
        [DataMember()]
        public virtual int PrimaryPhoneID
        { 
            get { return this.intPrimaryPhoneID; }
            set { this.intPrimaryPhoneID = value; }
        }

        /// <summary>
        /// Extra details are held in a separate object that may be null.
        /// </summary>
        [DataMember()]
        public virtual CompanyDetails CompanyDetails { get; set; }

        /// <summary>
        /// Gets or sets the Company logo to be included as part of the printed bill.
        /// </summary>
        /// <remarks>Type can be html based or image and the default type is image.</remarks>
        [DataMember()]
        public virtual byte[] Logo { get; set; }

        /// <summary>
        /// Gets or sets a code that uniquely identifies the Company; separate from the ID.
        /// </summary>
        /// <remarks>Can only contain letters and numbers.  Code can not be all numbers.</remarks>
        [DataMember()]
        public virtual string Code { get; set; }

        /// <summary>
        /// Gets or sets key/value pairs that provide company specific data.
        /// </summary>
        /// <remarks>Values can be either HTML or simply words.</remarks>
        [DataMember()]
        public virtual string CompanyData { get; set; }

        /// <summary>
        /// Gets or sets a Url to company billing specific information.
        /// </summary>
        [DataMember()]
        public virtual string CompanyBillURL { get; set; }

        /// <summary>
        /// Gets or sets whether or not the Company supports Communication Location Association.
        /// </summary>
        [DataMember()]
        public virtual bool IsCommLocationAssociation { get; set; }

        /// <summary>
        /// Gets or sets the geo code provided from the customer.
        /// </summary>
        [DataMember()]
        public virtual string GeoCode { get; set; }

        /// <summary>
        /// Gets or sets the location code provided from the customer.
        /// </summary>
        [DataMember()]
        public virtual string LocationCode { get; set; }

        /// <summary>
        /// Gets or sets the default menu color for a company.
        /// </summary>
        /// <remarks>Can only contain letters and numbers.</remarks>
        [DataMember()]
        public virtual string DefaultMenuColor { get; set; }

        #endregion Properties...
    }
}
