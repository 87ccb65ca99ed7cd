/*
 * Records one test result for an inventory item: the outcome, the item tested, linked custom
 * fields, a backflow flag and who altered it and when.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class GenericTestResult : ModelBase
    {
        /// <summary>
        /// The ID shares storage with the inherited ModelID.
        /// </summary>
        [DataMember]
        public virtual int InventoryItemTestingResultID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// No property here has a default, so Result, ItemTested, CustomFields and UserAltered are
        /// null until assigned, and DateAltered is DateTime.MinValue.
        /// </summary>
        [DataMember]
        public virtual TestingResult Result
        {
            get;
            set;
        }

        [DataMember]
        public virtual InventoryItem ItemTested 
        {
            get;
            set;
        }

        [DataMember]
        public virtual ModelCollection<CustomFieldLink> CustomFields
        {
            get;
            set;
        }

        [DataMember]
        public virtual bool IsBackflow
        {
            get;
            set;
        }

        [DataMember]
        public virtual DateTime DateAltered
        {
            get;
            set;
        }

        [DataMember]
        public virtual User UserAltered
        {
            get;
            set;
        }
    }
}
