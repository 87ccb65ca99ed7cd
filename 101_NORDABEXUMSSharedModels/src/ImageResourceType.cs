using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// Lookup for image resource categories; ID stored in ModelID.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ImageResourceType : ModelBase
    {
        #region Private Member Variables
        private string strImageResourceTypeName;
        #endregion
        
        #region Public Properties
        [DataMember]
        public virtual int ImageResourceTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual string ImageResourceTypeName
        {
            get { return strImageResourceTypeName; }
            set { strImageResourceTypeName = value; }
        }
        #endregion
    }
}
