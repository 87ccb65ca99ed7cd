/*
 * Defines one custom field's settings: label, length, precision, scale, default value, required
 * flag and display order, plus its data type, validation rule, owning master, values and audit
 * data. The related CustomFieldMaster, DataTypes, Validation and UserAltered objects are created
 * empty on first read, so those getters never return null, even after null is assigned. The ID
 * properties CustomFieldMasterID, DataTypeID and ValidationID read and write through those
 * objects, so assigning a new object also changes the ID seen.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class CustomFieldDetails : ModelBase
    {
        #region Private Variables

        private string strCustomFieldLabel;
        private string strCustomFieldDefaultValue;

        private CustomFieldMaster _customFieldMaster;
        private DataTypes _dataTypes;
        private Validation _validation;

        private User _userAltered;

        #endregion

        #region Public Properties

        [DataMember]
        public virtual int CustomFieldDetailID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual int CustomFieldMasterID
        {
            get
            {
                // Goes through the CustomFieldMaster getter, so reading the ID on a fresh instance
                // returns the ID of a newly created empty master instead of failing.
                return this.CustomFieldMaster.CustomFieldMasterID;
            }
            set
            {
                this.CustomFieldMaster.CustomFieldMasterID = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps the whole master out of XmlSerializer output while DataMember still
        /// includes it for data-contract serialization. In XML only CustomFieldMasterID carries the
        /// link.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public virtual CustomFieldMaster CustomFieldMaster
        {
            get
            {
                if (this._customFieldMaster == null)
                    this._customFieldMaster = new CustomFieldMaster();

                return _customFieldMaster;
            }
            set { _customFieldMaster = value; }
        }

        [DataMember]
        public virtual int DataTypeID
        {
            get
            {
                // For example, setting DataTypeID to 5 on a new instance creates a DataTypes
                // object and stores 5 in it, which also raises that object's property-changed
                // notification.
                return this.DataTypes.DataTypeID;
            }
            set
            {
                this.DataTypes.DataTypeID = value;
            }
        }

        [DataMember]
        public virtual DataTypes DataTypes
        {
            get
            {
                if (this._dataTypes == null)
                    this._dataTypes = new DataTypes();

                return _dataTypes;
            }
            set { _dataTypes = value; }
        }

        [DataMember]
        public virtual string CustomFieldLabel
        {
            get { return strCustomFieldLabel; }
            set { strCustomFieldLabel = value; }
        }

        [DataMember]
        public virtual int CustomFieldLength { get; set; }

        [DataMember]
        public virtual bool CustomFieldRequired { get; set; }

        [DataMember]
        public virtual int CustomFieldDisplayOrder { get; set; }

        [DataMember]
        public virtual int ValidationID
        {
            get
            {
                // Like the other ID wrappers, this reads through the Validation getter, so a
                // missing Validation is created rather than causing a null dereference.
                return this.Validation.ValidationID;
            }
            set
            {
                this.Validation.ValidationID = value;
            }
        }

        [DataMember]
        public virtual Validation Validation
        {
            get
            {
                if (this._validation == null)
                    this._validation = new Validation();
                return _validation;
            }
            set { _validation = value; }
        }

        [DataMember]
        public virtual int CustomFieldPrecision { get; set; }

        [DataMember]
        public virtual int CustomFieldScale { get; set; }

        [DataMember]
        public virtual string CustomFieldDefaultValue
        {
            get { return strCustomFieldDefaultValue; }
            set { strCustomFieldDefaultValue = value; }
        }

        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        [DataMember]
        public virtual User UserAltered
        {
            get
            {
                // Created on demand like the other related objects, so audit code can set the
                // user's members without a null check.
                if (this._userAltered == null)
                    this._userAltered = new User();
                return _userAltered;
            }
            set { _userAltered = value; }
        }

        /// <summary>
        /// Unlike the related objects above, this collection is not created on demand and stays
        /// null until assigned.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<CustomFieldValue> CustomFieldValues { get; set; }

        #endregion Public Properties
    }
}
