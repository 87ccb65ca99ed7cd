/*
 * Holds a person's or business's identity and contact data for serialization, tracking the primary
 * address, phone and email next to their collections. Assigning a collection through its setter
 * also picks the primary entry from items flagged IsPrimary, so replacing Addresses, Phones or
 * EEmailAddresses keeps the matching primary property in step. The primary properties can also be
 * set on their own without touching the collections. The constructor starts with a new title and
 * empty collections, and Name builds a display name from BusinessName or from the name parts.
 */
using System;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Text;
using System.Linq;
using NORDABEX.UMS.Shared.Models.Utils.Extensions;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// Person class that implements ModelBase class
    /// </summary>
    [Serializable()]
    [DataContract]
    public class Person : ModelBase
    {
        #region Constructor

        /// <summary>
        /// The collections are assigned through their setters, so the primary-selection logic runs
        /// on empty lists and every primary field starts null. Title starts as a new instance
        /// rather than null.
        /// </summary>
        public Person()
            : base()
        {
            Title = new Title();
            Addresses = new ModelCollection<Address>();
            Phones = new ModelCollection<Phone>();
            EEmailAddresses = new ModelCollection<Email>();
        }
        #endregion
        /// <summary>
        /// Collection of EMail addresses supplied with this entity
        /// </summary>
        [DataMember]
        public virtual ModelCollection<Email> EEmailAddresses
        {
            get
            {
                return eEmailAddresses;
            }
            set
            {
                // Unlike Phones and Addresses, a null value is stored as null here. When no item
                // is flagged IsPrimary, the previous PrimaryEmailAddress is kept rather than
                // cleared.
                eEmailAddresses = value;
                if (value != null)
                {
                    // The loop does not stop at the first match, so when several items are flagged
                    // IsPrimary the last one wins. For example, flags false, true, true select the
                    // third email.
                    foreach (Email e in value)
                    {
                        if (e.IsPrimary == true)
                        {
                            PrimaryEmailAddress = e;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Primary Email
        /// </summary>
        [DataMember]
        public virtual Email PrimaryEmailAddress
        {
            get
            {
                return ePrimaryEmailAddress;
            }
            set
            {
                ePrimaryEmailAddress = value;
            }
        }


        /// <summary>
        /// Primary Phone
        /// </summary>
        [DataMember]
        public virtual Phone PrimaryPhone
        {
            get { return phPrimaryPhone; }
            set { phPrimaryPhone = value; }
        }

        /// <summary>
        /// Collection of phone numbers supplied with this entity
        /// </summary>
        [DataMember]
        public virtual ModelCollection<Phone> Phones
        {
            get
            {
                return phPhones;
            }
            set
            {
                // A null value is replaced with an empty collection, so the getter does not return
                // null after assignment. PrimaryPhone is then left unchanged, because the check
                // below tests the original value.
                phPhones = value ?? new ModelCollection<Phone>();
                if (value != null)
                {
                    // FirstOrDefault takes the first phone flagged IsPrimary and yields null if
                    // none is, which clears any earlier PrimaryPhone. With two primaries the first
                    // one wins, the opposite of the email setter.
                    PrimaryPhone = value.FirstOrDefault(ad => ad.IsPrimary);
                }
            }
        }

        /// <summary>
        /// Primary address for this person
        /// </summary>
        [DataMember]
        public virtual Address PrimaryAddress
        {
            get
            {
                return adrPrimaryAddress;
            }
            set
            {
                adrPrimaryAddress = value;
            }
        }

        /// <summary>
        /// Collection of addresses supplied with this entity
        /// </summary>
        [DataMember(Name = "PersonAddresses")]
        [XmlElement(ElementName = "PersonAddresses")]
        public virtual ModelCollection<Address> Addresses
        {
            get
            {
                return adrAddresses;
            }
            set
            {
                // Uses the same null handling as Phones: null becomes an empty collection and
                // PrimaryAddress keeps its previous value.
                adrAddresses = value ?? new ModelCollection<Address>();
                if (value != null)
                {
                    // Picks the first address flagged IsPrimary, or null when none is flagged.
                    PrimaryAddress = value.FirstOrDefault(ad => ad.IsPrimary);
                }
            }
        }

        /// <summary>
        /// the ID of the person
        /// </summary>
        [DataMember]
        public virtual int PersonID
        {
            // PersonID is an alias for ModelID in ModelBase, so both read and write the same
            // stored value.
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// person's first name
        /// </summary>
        [DataMember]
        public virtual string PersonFName
        {
            get { return strPersonFName; }
            set { strPersonFName = value; }
        }

        /// <summary>
        /// person's middle name
        /// </summary>
        [DataMember]
        public virtual string PersonMName
        {
            get { return strPersonMName; }
            set { strPersonMName = value; }
        }

        /// <summary>
        /// person's lastName
        /// </summary>
        [DataMember]
        public virtual string PersonLName
        {
            get { return strPersonLName; }
            set { strPersonLName = value; }
        }

        /// <summary>
        /// personSuffix
        /// </summary>
        [DataMember]
        public virtual string PersonSfx
        {
            get { return strPersonSfx; }
            set { strPersonSfx = value; }
        }

        /// <summary>
        /// the persons DOB
        /// </summary>
        [DataMember]
        public virtual DateTime PersonDOB
        {
            get { return dtPersonDOB; }
            set { dtPersonDOB = value; }
        }

        /// <summary>
        /// the persons SSN
        /// </summary>
        [DataMember]
        public virtual byte[] PersonSSN
        {
            // The value is stored as raw bytes, and the getter returns the same array instance
            // held here, so changing its contents changes this person's value.
            get { return bytPersonSSN; }
            set { bytPersonSSN = value; }
        }

        /// <summary>
        /// last 4 of ssn
        /// </summary>
        [DataMember]
        public virtual string PersonLast4SSN
        {
            get { return strPersonLast4SSN; }
            set { strPersonLast4SSN = value; }
        }

        /// <summary>
        /// person's DL number
        /// </summary>
        [DataMember]
        public virtual byte[] PersonDLNo
        {
            get { return bytPersonDLNo; }
            set { bytPersonDLNo = value; }
        }

        /// <summary>
        /// person's DL state id
        /// </summary>
        [DataMember]
        public virtual State PersonDLState
        {
            get { return steDlState; }
            set { steDlState = value; }
        }
       
        /// <summary>
        /// email address
        /// </summary>
        [DataMember]
        public virtual string EmailAdrs
        {
            get { return strEmailAdrs; }
            set { strEmailAdrs = value; }
        }

        /// <summary>
        /// spouse's name
        /// </summary>
        [DataMember]
        public virtual string SpouseName
        {
            get { return strSpouseName; }
            set { strSpouseName = value; }
        }

        /// <summary>
        /// business name
        /// </summary>
        [DataMember]
        public virtual string BusinessName
        {
            get { return strBusinessName; }
            set { strBusinessName = value; }
        }

        /// <summary>
        /// title of the person
        /// </summary>
        [DataMember]
        public virtual Title Title
        {
            get { return ttlTitle; }
            set { ttlTitle = value; }
        }

        /// <summary>
        /// the name of the person or business
        /// </summary>
        public virtual string Name
        {
            // A non-empty BusinessName is returned as is. Otherwise the first, middle and last
            // names are joined with AppendInSpace, and PersonSfx and Title are left out. Name has
            // no DataMember attribute, so it is computed on each read and is not part of the data
            // contract.
            get
            {
                if (!string.IsNullOrEmpty(BusinessName))
                    return BusinessName;

                StringBuilder sb = new StringBuilder();
                sb.AppendInSpace(PersonFName);
                sb.AppendInSpace(PersonMName);
                sb.AppendInSpace(PersonLName);
                return sb.ToString();
            }
        }

        #region Backup Goodness

        private string strPersonFName;
        private string strPersonMName;
        private string strPersonLName;
        private string strPersonSfx;
        private DateTime dtPersonDOB;
        private byte[] bytPersonSSN;
        private string strPersonLast4SSN;
        private byte[] bytPersonDLNo;
        private State steDlState;
        private string strEmailAdrs;
        private string strSpouseName;
        private string strBusinessName;
        private Title ttlTitle;
        /// <summary>
        /// The backing fields for the primary entries are written by the collection setters as well
        /// as by the primary properties themselves.
        /// </summary>
        private Address adrPrimaryAddress;
        private ModelCollection<Address> adrAddresses;
        private Phone phPrimaryPhone;
        private ModelCollection<Phone> phPhones;
        private ModelCollection<Email> eEmailAddresses;
        private Email ePrimaryEmailAddress;
        #endregion
    }
}
