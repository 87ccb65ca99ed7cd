/*
 * Ties one entity to a CustomFieldLink and a custom field table type, with audit fields.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class EntityCustom : ModelBase
    {
        #region Properties

        /// <summary>
        /// EntityID uses the long LongModelID rather than ModelID, the same long key that
        /// CustomFieldLink and CustomFieldValue use.
        /// </summary>
        [DataMember]
        public long EntityID
        {
            get { return base.LongModelID; }
            set { base.LongModelID = value; }
        }

        [DataMember]
        public CustomFieldLink CustomFieldLink { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public User UserAltered { get; set; }
        
        [DataMember]
        public CustomFieldTableType CustomFieldTableType { get; set; }

        #endregion Properties
    }
}
