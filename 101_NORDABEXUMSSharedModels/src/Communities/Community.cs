using System;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Communities
{
    /// <summary>
    /// Community object.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class Community : Property
    {
        #region Properties

        /// <summary>
        /// Gets or sets the variances for this community.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public ModelCollection<CommunityVariance> Variances { get; set; }

        /// <summary>
        /// Get or set the row version.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual byte[] RowVersion { get; set; }

        #endregion
    }
}
