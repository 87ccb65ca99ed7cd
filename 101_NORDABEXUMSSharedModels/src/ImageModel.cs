using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
	/// <summary>
	/// Links an image resource and image type to a record, with status and display order.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ImageModel : ModelBase
	{
        #region Private Member Variables
        private int intStatusID;
        private int intSortOrder;
        #endregion
        
        #region Public Properties
        [DataMember]
        public virtual int ImageMappingID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual ImageType ImageType { get; set; }

        [DataMember]
        public virtual ImageResource ImageResource { get; set; }

        [DataMember]
        public virtual int StatusID
        {
            get { return intStatusID; }
            set { intStatusID = value; }
        }

        /// <summary>
        /// Plain int with no range check; order among images depends on callers sorting by it.
        /// </summary>
        [DataMember]
        public virtual int SortOrder
        {
            get { return intSortOrder; }
            set { intSortOrder = value; }
        }

        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        [DataMember]
        public virtual User UserAltered { get; set; }
        #endregion
	}
}
