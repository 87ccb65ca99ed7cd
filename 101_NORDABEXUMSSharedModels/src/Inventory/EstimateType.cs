using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Corresponds to the EstimateType class in the BLL. 
    /// </summary>
    [Serializable]
    [DataContract]
    public class EstimateType : Common.DescriptionBase
    {
        #region Public Properties

        /// <summary>
        /// This property maps to ModelID.
        /// </summary>
        [DataMember]
        public int EstimateTypeID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        #endregion
    }
}
