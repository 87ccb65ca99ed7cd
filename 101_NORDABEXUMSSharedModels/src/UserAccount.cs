/*
 * Holds two serializable link types. UserAccount ties one User to one Account with a default flag,
 * and UserQA holds a security question with answer bytes for a user identified only by the integer
 * UserIDNO. Both alias the base ModelID for their own IDs.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]
    public class UserAccount : ModelBase
    {
        private User _User;
        private Account _account;
        private Boolean _isDefault; 

        [DataMember]
        public virtual Int32 UserAccountID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual User User
        {
            get { return _User; }
            set { _User = value; }
        }

        [DataMember]
        public virtual Account Account
        {
            get { return _account; }
            set { _account = value; }
        }

        /// <summary>
        /// Only stored; nothing here keeps a single default account per user.
        /// </summary>
        [DataMember]
        public virtual Boolean IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }
    }

    [DataContract, Serializable]
    public class UserQA : ModelBase
    {
        private Int32 _UserIDNO;
        private String _Question;
        private byte[] _SecAnswer;

        [DataMember]
        public virtual Int32 UserQAID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// Kept as a bare number with no User reference, unlike UserAccount.User.
        /// </summary>
        [DataMember]
        public virtual Int32 UserIDNO
        {
            get { return _UserIDNO; }
            set { _UserIDNO = value; }
        }

        [DataMember]
        public virtual String Question
        {
            get { return _Question; }
            set { _Question = value; }
        }

        /// <summary>
        /// Stored as raw bytes, like User.Password; no conversion happens here.
        /// </summary>
        [DataMember]
        public virtual byte[] SecAnswer
        {
            get { return _SecAnswer; }
            set { _SecAnswer = value; }
        }
    } 
}
