using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// Stored value of one custom field for one link; the ID uses LongModelID.
    /// </summary>
    [DataContract]
    [Serializable]
    public class CustomFieldValue : ModelBase
    {
        #region Fields

        #endregion Fields

        #region Properties

        #region Public Properties

        /// <summary>
        /// Property Type: CustomFieldValueID
        /// Purpose: Gets and Sets the CustomFieldValueID
        /// </summary>
        [DataMember]
        public virtual long CustomFieldValueID
        {
            get { return this.LongModelID; }
            set { this.LongModelID = value; }
        }

        /// <summary>
        /// Property Type: CustomFieldLink
        /// Purpose: Gets and Sets the CustomFieldLink
        /// </summary>
        [DataMember]
        public virtual CustomFieldLink CustomFieldLink { get; set; }

        /// <summary>
        /// Property Type: CustomFieldDetails
        /// Purpose: Gets and Sets the CustomFieldDetails
        /// </summary>
        [DataMember]
        public virtual CustomFieldDetails CustomFieldDetails { get; set; }

        /// <summary>
        /// Property Type: Value
        /// Purpose: Gets and Sets the Value
        /// </summary>
        [DataMember]
        public virtual string Value { get; set; }

        /// <summary>
        /// Property Type: DateAltered
        /// Purpose: Gets and Sets the DateAltered
        /// </summary>
        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        /// <summary>
        /// Property Type: UserAltered
        /// Purpose: Gets and Sets the UserAltered
        /// </summary>
        [DataMember]
        public virtual User UserAltered { get; set; }

        #endregion Public Properties

        #endregion Properties
    }
}
