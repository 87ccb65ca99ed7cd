/*
 * Names a validation rule and its value, with audit fields and a ValidationID stored in the
 * inherited ModelID. CustomFieldDetails creates one of these on demand and exposes its
 * ValidationID through its own property.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class Validation : ModelBase
    {
        #region Private Variables

        private string strName;
        private string strValue;

        #endregion

        #region Public Properties

        [DataMember]
        public virtual int ValidationID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        [DataMember]
        public virtual string Value
        {
            get { return strValue; }
            set { strValue = value; }
        }

        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        /// <summary>
        /// UserAltered is not created on demand here, unlike in CustomFieldDetails, so it stays
        /// null until set.
        /// </summary>
        [DataMember]
        public virtual User UserAltered { get; set; }

        #endregion Public Properties
    }
}
