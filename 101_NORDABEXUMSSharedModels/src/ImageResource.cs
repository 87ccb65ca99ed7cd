using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// A named image with a highlight variant and a resource type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ImageResource : ModelBase
    {
        private string strImageResourceName;
        private string strImageResourceHighlight;
        
        #region Public Properties
        [DataMember]
        public virtual int ImageResourceID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual string ImageResourceName
        {
            get { return strImageResourceName; }
            set { strImageResourceName = value; }
        }

        [DataMember]
        public virtual string ImageResourceHighlight
        {
            get { return strImageResourceHighlight; }
            set { strImageResourceHighlight = value; }
        }

        [DataMember]
        public virtual ImageResourceType ImageResourceType { get; set; }

        /// <summary>
        /// Non-nullable; unset reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        [DataMember]
        public virtual User UserAltered { get; set; }
        #endregion
    }
}
