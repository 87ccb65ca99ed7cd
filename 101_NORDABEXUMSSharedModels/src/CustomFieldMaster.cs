/*
 * Groups custom field definitions under a code, name and group label, tied to a CustomFieldTable,
 * with display order and audit fields. Its CustomFieldDetails collection is created empty on first
 * read, while CustomFieldLinks, CustomFieldTable and UserAltered stay null until set.
 * CustomFieldMasterID is stored in the inherited ModelID, and it is the value CustomFieldDetails
 * reads through its own CustomFieldMasterID property.
 */
using System;
using System.Runtime.Serialization;
#region NameSpace
namespace NORDABEX.UMS.Shared.Models
{
    #region Class
    [DataContract]
    [Serializable]
    public class CustomFieldMaster : ModelBase
    {
        #region Private Variables

        private string strCustomFieldCode;
        private string strCustomFieldName;
        private string strCustomFieldGroupLabel;

        private ModelCollection<CustomFieldDetails> _customFieldDetails;

        #endregion

        #region Public Properties

        [DataMember]
        public virtual int CustomFieldMasterID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string CustomFieldCode
        {
            get { return strCustomFieldCode; }
            set { strCustomFieldCode = value; }
        }

        [DataMember]
        public virtual string CustomFieldName
        {
            get { return strCustomFieldName; }
            set { strCustomFieldName = value; }
        }

        [DataMember]
        public virtual int CustomFieldDisplayOrder { get; set; }

        [DataMember]
        public virtual string CustomFieldGroupLabel
        {
            get { return strCustomFieldGroupLabel; }
            set { strCustomFieldGroupLabel = value; }
        }

        [DataMember]
        public virtual CustomFieldTable CustomFieldTable { get; set; }

        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        [DataMember]
        public virtual User UserAltered { get; set; }

        [DataMember]
        public virtual ModelCollection<CustomFieldDetails> CustomFieldDetailsCollection
        {
            get
            {
                // Creating the collection on first read lets callers add details straight away.
                // Because serialization reads through this getter, an instance sends an empty
                // collection rather than null.
                if (this._customFieldDetails == null)
                    this._customFieldDetails = new ModelCollection<CustomFieldDetails>();

                return this._customFieldDetails;
            }
            // Assigning null is accepted; the next read replaces it with a new empty collection.
            set { this._customFieldDetails = value; }
        }

        /// <summary>
        /// Property Type: CustomFieldLinks
        /// Purpose: Gets and Sets the CustomFieldLinks
        /// </summary>
        [DataMember]
        public virtual ModelCollection<CustomFieldLink> CustomFieldLinks { get; set; }

        #endregion Public Properties
    }
    #endregion Class
}
#endregion NameSpace
