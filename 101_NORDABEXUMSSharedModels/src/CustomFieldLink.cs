using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
	/// <summary>
	/// Ties a custom field master to an entity and its values; the ID uses the base LongModelID.
	/// </summary>
	[DataContract]
	[Serializable]
	public class CustomFieldLink : ModelBase
	{
        #region Fields
        #endregion Fields

        #region Properties

        /// <summary>
        /// Property Type: CustomFieldLinkID
        /// Purpose: Gets and Sets the CustomFieldLinkID
        /// </summary>
        [DataMember]
        public virtual long CustomFieldLinkID
        {
            // A 64-bit ID, separate from the int ModelID.
            get { return base.LongModelID; }
            set { base.LongModelID = value; }
        }

        /// <summary>
        /// Property Type: CustomFieldMaster
        /// Purpose: Gets and Sets the CustomFieldMaster
        /// </summary>
        [DataMember]
        public virtual CustomFieldMaster CustomFieldMaster { get; set; }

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

        /// <summary>
        /// Property Type: CustomFieldValues
        /// Purpose: Gets and Sets the CustomFieldValues
        /// </summary>
        [DataMember]
        public virtual ModelCollection<CustomFieldValue> CustomFieldValues { get; set; }

        /// <summary>
        /// Points back to the entity link; together with EntityCustom.CustomFieldLink the two
        /// objects reference each other.
        /// </summary>
        [DataMember]
        public virtual EntityCustom EntityCustom { get; set; }
        #endregion Properties
    }
}
