/*
 * One selectable entry in a list-type custom field: a value, code and description, the
 * CustomFieldDetails it belongs to, and who altered it and when. CustomFieldListItemID is stored
 * in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;
namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class CustomFieldListItem : ModelBase
    {
        #region Private Variables

        private string strValue;
        private string strCode;
        private string strDescription;
        
        #endregion

        #region Public Properties

        [DataMember]
        public virtual int CustomFieldListItemID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        /// <summary>
        /// This reference is not created on demand, unlike the related objects inside
        /// CustomFieldDetails, so it is null until assigned.
        /// </summary>
        [DataMember]
        public virtual CustomFieldDetails CustomFieldDetails { get; set; }

        [DataMember]
        public virtual string Value
        {
            get { return strValue; }
            set { strValue = value; }
        }

        [DataMember]
        public virtual string Code
        {
            get { return strCode; }
            set { strCode = value; }
        }

        [DataMember]
        public virtual string Description
        {
            get { return strDescription; }
            set { strDescription = value; }
        }

        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        [DataMember]
        public virtual User UserAltered { get; set; }

        #endregion Public Properties
    }
}
