/*
 * Lookup record naming a kind of email, referenced by Email.EmailType; EmailTypeID is the
 * inherited ModelID under another name.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class EmailType : ModelBase
    {
		#region Private Member Variables
		private string _emailTypeDescription;
        #endregion
        
        #region Public Properties
        [DataMember]
        public virtual int EmailTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// The description is the only data besides the ID and stays null until set.
        /// </summary>
        [DataMember]
        public virtual string EmailTypeDescription 
        {
            get { return _emailTypeDescription; }
            set { _emailTypeDescription = value; }
        }
        #endregion
    }
}
