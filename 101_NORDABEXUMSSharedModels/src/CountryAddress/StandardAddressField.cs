using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.CountryAddress
{
    /// <summary>
    /// A standard address field, with its stored text and its display text kept apart.
    /// </summary>
    [Serializable]
    [DataContract]
    public class StandardAddressField : ModelBase
    {
        #region Class Data Members

        /// <summary>
        /// Creates a new instance of the StandardAddressField object.
        /// </summary>
        public StandardAddressField()
        {
        }

        /// <summary>
        /// Standard Address Field Identity
        /// </summary>
        [DataMember]
        public virtual int StandardAddressFieldID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        private string strStandardAddressFieldText;
        /// <summary>
        /// Standard Address Field Text
        /// </summary>
        [DataMember]
        public virtual string StandardAddressFieldText
        {
            get { return strStandardAddressFieldText; }
            set { strStandardAddressFieldText = value; }
        }

        private string strStandardAddressFieldDisplayText;
        /// <summary>
        /// address formatting
        /// </summary>
        [DataMember]
        public virtual string StandardAddressFieldDisplayText
        {
            get { return strStandardAddressFieldDisplayText; }
            set { strStandardAddressFieldDisplayText = value; }
        }

        #endregion
    }

}
