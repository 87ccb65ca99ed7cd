using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// 
    /// A wrapper class that will hold all 
    /// information about a special condition code
    /// and hold (if set) an internal copy of all 
    /// the image data
    /// 
    /// Verion 1.1
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class SpecialConditionModel : ModelBase
    {
        #region Constructors
        public SpecialConditionModel() { }
        #endregion Constructors
        #region Properties
        /// <summary>
        /// A plain auto-property that is not tied to ModelID on the base class, so the two IDs can
        /// differ.
        /// </summary>
        [DataMember]
        public int SpecialConditionID { get; set; }
        
        [DataMember]
        public string SpecialConditionCode { get; set; }

        [DataMember]
        public string SpecialConditionDesc { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Stored separately from ImageModel, and the two are not synchronized. ImageModel is null
        /// unless image data has been attached.
        /// </summary>
        [DataMember]
        public int ImageResourceID { get; set; }

        [DataMember]
        public ImageModel ImageModel { get; set; }
        #endregion Properties
    }
}
