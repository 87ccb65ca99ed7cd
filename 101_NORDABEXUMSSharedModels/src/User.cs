/*
 * Serializable user with a login ID, names, a type, an active flag, password bytes, an email and
 * an alteration date, plus collections of companies, accounts and security question rows. UserIDNo
 * is the base ModelID, while UserID is a separate string. UserName builds a display name from
 * these parts.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]
    public class User : ModelBase
    {
        [DataMember]
        public virtual Int32 UserIDNo
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual String UserID
        {
            get;
            set;
        }

        [DataMember]
        public virtual String FirstName
        {
            get;
            set;
        }

        [DataMember]
        public virtual String MiddleName
        {
            get;
            set;
        }

        [DataMember]
        public virtual String LastName
        {
            get;
            set;
        }

        [DataMember]
        public virtual Boolean IsActive
        {
            get;
            set;
        }

        [DataMember]
        public virtual UserType UserType
        {
            get;
            set;
        }

        /// <summary>
        /// The collections start null; nothing here creates them.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<Company> Companies
        {
            get;
            set;
        }

        [DataMember]
        public virtual ModelCollection<UserAccount> UserAccounts
        {
            get;
            set;
        }

        [DataMember]
        public virtual ModelCollection<UserQA> UserQAs
        {
            get;
            set;
        }

        /// <summary>
        /// Raw bytes as given; this class does no conversion. IsEmptyPassword is a separate flag
        /// and is not derived from this array.
        /// </summary>
        [DataMember]
        public virtual Byte[] Password
        {
            get;
            set;
        }

        [DataMember]
        public virtual Boolean IsEmptyPassword
        {
            get;
            set;
        }

        [DataMember]
        public virtual String UserEmail
        {
            get;
            set;
        }

        [DataMember]
        public virtual DateTime DateAltered
        {
            get;
            set;
        }

        // I've left this as an alias for the full name, should anything interact with this.
        public virtual String UserName
        {
            get
            {
                // For example, LastName "Last", FirstName "First" and UserID "u1" give "Last,
                // First(u1)". Null parts become empty text, so with both names null the result is
                // ", (u1)".
                return $"{LastName}, {FirstName}({UserID})";
            }
        }
    }
}
