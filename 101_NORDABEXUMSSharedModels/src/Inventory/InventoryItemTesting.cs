/*
 * Data contract for a custom testing field: its code, name, group label, display order, owning
 * custom field table and audit data, plus collections of field details, links and nested entries
 * of this same type. CustomFieldMasterID is stored in the inherited ModelID. Three string
 * properties use explicit backing fields. The two detail collections create an empty
 * ModelCollection on first read, so reading them never returns null. CustomFieldLinks has no such
 * guard and can be null.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Corresponds to the InventoryItemTesting class in the BLL. 
    /// </summary>
    [Serializable]
    [DataContract]
    public class InventoryItemTesting : ModelBase
    {
        #region Private Variables

        /// <summary>
        /// These backing fields start null, so the three string properties read null until they are
        /// assigned.
        /// </summary>
        private string strCustomFieldCode = null;
        private string strCustomFieldName = null;
        private string strCustomFieldGroupLabel = null;

        #endregion

        #region Collections

        private ModelCollection<CustomFieldDetails> _customFieldDetails = null;
        private ModelCollection<InventoryItemTesting> _inventoryItemTestingDetails = null;

        #endregion

        #region Public Properties

        [DataMember]
        public virtual int CustomFieldMasterID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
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
                // The first get after construction, or after the setter has stored null, builds an
                // empty collection. Assigning null therefore resets the collection rather than
                // leaving it null.
                if (_customFieldDetails == null)
                {
                    _customFieldDetails = new ModelCollection<CustomFieldDetails>();
                }

                return _customFieldDetails;
            }
            set { _customFieldDetails = value; }
        }

        [DataMember]
        public virtual ModelCollection<CustomFieldLink> CustomFieldLinks { get; set; }
  
        [DataMember]
        public virtual ModelCollection<InventoryItemTesting> InventoryItemTestingCollection
        {
            get
            {
                // Same lazy creation as above. Each nested entry builds its own collection only
                // when that entry's getter is read.
                if (_inventoryItemTestingDetails == null)
                {
                    _inventoryItemTestingDetails = new ModelCollection<InventoryItemTesting>();
                }

                return _inventoryItemTestingDetails;
            }
            set { _inventoryItemTestingDetails = value; }
        }

        #endregion

    }
}
