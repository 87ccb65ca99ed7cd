/*
 * Serializable email record holding an address, a free-text description, an EmailType and a
 * primary flag, with EmailID mapped onto the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
	[Serializable]
	[DataContract]
	public class Email : ModelBase
	{
        #region Private Member Variables
        private string _emailAddress;
        private string _emailDescription;
        private EmailType _emailType;
        private bool _isPrimary;
        #endregion

        #region Public Properties
        /// <summary>
        /// IsPrimary is a plain flag; this class never compares Email instances, so any limit on
        /// how many are primary lies outside it.
        /// </summary>
        [DataMember]
        public bool IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; }
        }

        [DataMember]
        public virtual string EmailDescription
        {
            get { return _emailDescription; }
            set { _emailDescription = value; }
        }

        [DataMember]
        public virtual EmailType EmailType
        {
            get { return _emailType; }
            set { _emailType = value; }
        }

        /// <summary>
        /// The address is stored exactly as given, with no format check or trimming.
        /// </summary>
        [DataMember]
        public virtual string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }

        [DataMember]
        public virtual int EmailID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
        #endregion

	}
}
