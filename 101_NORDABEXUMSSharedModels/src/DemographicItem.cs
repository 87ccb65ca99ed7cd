/*
 * Serializable model for one demographic item: a description, a decimal value and its
 * DemographicCategory. The item's own key is DemographicItemID in the base ModelID, while
 * DemographicID reads and writes the category's ID and returns 0 when there is no category.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class DemographicItem : ModelBase
    {
        #region Private Members

        private string _description;

        private decimal _value;

        private DemographicCategory _category;

        #endregion

        #region Public Properties

        [DataMember]
        public virtual int DemographicItemID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }


        [DataMember]
        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        
        [DataMember]
        public virtual decimal DemographicValue
        {
            get { return _value; }
            set { _value = value; }
        }
        
        [DataMember]
        public virtual DemographicCategory DemographicCategory
        {
            get { return _category; }
            set { _category = value; }
        }

        [DataMember]
        public virtual int DemographicID
        {
            get
            {
                if (_category == null) return 0;
                return _category.DemographicID;
            }

            set
            {
                // With no category, setting DemographicID builds a new DemographicCategory that
                // carries only that ID. With a category present, it changes the ID on that shared
                // instance.
                if (_category == null) _category = new DemographicCategory();
                _category.DemographicID  = value;
            }
        }



        #endregion
    }
}
