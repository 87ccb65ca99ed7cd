/*
 * Describes a kind of contact: its name, a system flag, the entity it applies to, and default
 * communication preferences. ContactTypeID is stored in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class ContactType : ModelBase
    {
        #region Public Properties

        [DataMember]
        public int ContactTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsSystem { get; set; }

        [DataMember]
        public ContactTypeEntity ContactTypeEntity { get; set; }

        [DataMember]
        public bool UseDefault { get; set; }

        /// <summary>
        /// This collection has no default value, so it is null until assigned.
        /// </summary>
        [DataMember]
        public ModelCollection<NORDABEX.UMS.Shared.Models.Common.ContactTypeDefaultCommPref> DefaultCommPrefs { get; set; }
        #endregion Public Properties
    }
}
