using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// Lookup for image kinds, with a name and tooltip text.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ImageType : ModelBase
    {
        #region Private Member Variables
        private string strImageTypeName;
        private string strImageToolTip;
        #endregion
        
        #region Public Properties
        /// <summary>
        /// Shares storage with ModelID.
        /// </summary>
        [DataMember]
        public virtual int ImageTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual string ImageTypeName
        {
            get { return strImageTypeName; }
            set { strImageTypeName = value; }
        }

        [DataMember]
        public virtual string ImageToolTip
        {
            get { return strImageToolTip; }
            set { strImageToolTip = value; }
        }
        #endregion
    }
}
