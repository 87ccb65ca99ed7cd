/*
 * Describes a table that custom fields can be attached to: its code, name, description and type, a
 * special-setup flag, the masters defined on it, and related inventory item testing rows. Both
 * collections are created empty on first read, so callers can add to them without a null check.
 * CustomFieldTableID is stored in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Inventory;
namespace NORDABEX.UMS.Shared.Models
{
	[DataContract]
	[Serializable]
    public class CustomFieldTable : ModelBase
    {
        #region Private Variables

        private ModelCollection<CustomFieldMaster> _customFieldMasters;
        private ModelCollection<NORDABEX.UMS.Shared.Models.Inventory.InventoryItemTesting> _inventoryItemTestingDetails;

        #endregion

        #region Public Properties

        [DataMember]
        public virtual int CustomFieldTableID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string CustomFieldTableCode { get; set; }

        [DataMember]
        public virtual string CustomFieldTableDescription { get; set; }

        [DataMember]
        public virtual string CustomFieldTableName { get; set; }

        /// <summary>
        /// EntityCustom carries the same CustomFieldTableType for each entity it links to custom
        /// fields.
        /// </summary>
        [DataMember]
        public virtual CustomFieldTableType CustomFieldTableType { get; set; }

        [DataMember]
        public virtual ModelCollection<CustomFieldMaster> CustomFieldMasters
        {
            get
            {
                if (this._customFieldMasters == null)
                    this._customFieldMasters = new ModelCollection<CustomFieldMaster>();

                return this._customFieldMasters;
            }
            // Assigning null is accepted here; the getter replaces it with a new empty collection
            // on the next read.
            set
            {
                this._customFieldMasters = value;
            }
        }

        [DataMember]
        public virtual ModelCollection<NORDABEX.UMS.Shared.Models.Inventory.InventoryItemTesting> InventoryItemTesting
        {
            get
            {
                // Same on-demand creation as CustomFieldMasters, so a table with no testing rows
                // yields an empty collection, never null.
                if (this._inventoryItemTestingDetails == null)
                    this._inventoryItemTestingDetails = new ModelCollection<NORDABEX.UMS.Shared.Models.Inventory.InventoryItemTesting>();

                return this._inventoryItemTestingDetails;
            }
            set { this._inventoryItemTestingDetails = value; }
        }

        [DataMember]
        public virtual bool HasSpecialSetup { get; set; }

        #endregion Public Properties
    }
}
