/*
 * Defines two serializable data-contract models. Phone holds the parts of one phone number
 * (country code, area code, number, extension), a primary flag and a link to its PhoneType.
 * PhoneType holds a type description and a system flag. Both keep their ID in the ModelID of the
 * ModelBase they derive from, exposed under their own ID property name. PhoneType overrides
 * equality, hashing and ToString so types can be matched by ID and shown by description.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// 
    /// A wrapper class that will hold info 
    /// about a Phone Number in the
    /// system and place it under the 
    /// company class
    /// 
    /// Verion 1.1
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class Phone : ModelBase
    {
        #region Class Variables
        private string strCountryCode;
        private string strAreaCode;
        private string strPhoneNoDesc;
        private string strPhoneNo;
        private string strExtension;
        private bool blnIsPrimary;
        private PhoneType ptpPhoneType;
        #endregion Class Variables

        #region Constructor
        public Phone() { }
        #endregion Constructor

        #region Properties
        
        /// <summary>
        /// _phoneDescription backs PhoneDescription and is separate from strPhoneNoDesc, which
        /// backs PhoneNoDesc, so setting one leaves the other unchanged.
        /// </summary>
        private string _phoneDescription;

        [DataMember]
        public string PhoneDescription
        {
            get => _phoneDescription;
            set => _phoneDescription = value;
        }

        /// <summary>
        /// PhoneID has no field of its own: it reads and writes ModelID in ModelBase, so PhoneID
        /// and ModelID always hold the same value.
        /// </summary>
        [DataMember]
        public virtual int PhoneID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string CountryCode
        {
            get { return strCountryCode; }
            set { strCountryCode = value; }
        }

        [DataMember]
        public virtual string AreaCode
        {
            get { return strAreaCode; }
            set { strAreaCode = value; }
        }

        [DataMember]
        public virtual string PhoneNoDesc
        {
            get { return strPhoneNoDesc; }
            set { strPhoneNoDesc = value; }
        }

        [DataMember]
        public virtual string PhoneNo
        {
            get { return strPhoneNo; }
            set { strPhoneNo = value; }
        }

        [DataMember]
        public virtual string Extension
        {
            get { return strExtension; }
            set { strExtension = value; }
        }

        [DataMember]
        public virtual bool IsPrimary
        {
            get { return blnIsPrimary; }
            set { blnIsPrimary = value; }
        }

        [DataMember]
        public virtual PhoneType PhoneType
        {
            get { return ptpPhoneType; }
            set { ptpPhoneType = value; }
        }
        #endregion Properties
    }

    /// <summary>
    /// 
    /// A wrapper class that will hold info
    /// about the default phone types
    /// and what type of phone is being linked
    /// to which type of information in the systems
    /// (ie. customers, clients, vendors)
    /// 
    /// Verion 1.1
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class PhoneType : ModelBase
    {
        #region Class Variables
        private string phoneType;
        private bool isSystem;
        #endregion Class Variables

        #region Constructor
        public PhoneType() { }
        #endregion Constructor
        #region Properties

        [DataMember]
        public virtual int PhoneTypeID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual bool IsSystem
        {
            get { return isSystem; }
            set { isSystem = value; }
        }

        [DataMember]
        public virtual string PhoneTypeDesc
        {
            get { return phoneType; }
            set { phoneType = value; }
        }
        #endregion

        /// <summary>
        /// Two PhoneType objects are equal when their PhoneTypeID values match, whatever their
        /// descriptions or IsSystem flags. For example, two objects with ID 3 and different
        /// descriptions compare equal. A null or non-PhoneType argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var objPhoneType = obj as PhoneType;

            if (objPhoneType == null)
            {
                return false;
            }

            return this.PhoneTypeID == objPhoneType.PhoneTypeID;
        }

        /// <summary>
        /// Hashes only PhoneTypeID, the same member Equals compares, so equal types land in the
        /// same bucket in dictionaries and sets.
        /// </summary>
        public override int GetHashCode()
        {
            return this.PhoneTypeID.GetHashCode();
        }

        /// <summary>
        /// Returns the description as display text, which is null when PhoneTypeDesc was never set.
        /// </summary>
        public override string ToString()
        {
            return this.PhoneTypeDesc;
        }
    }
}
