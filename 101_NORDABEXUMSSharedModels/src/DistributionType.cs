using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// Defines a drone distribution type.
    /// </summary>
    [Serializable]
    [DataContract]
    [DebuggerDisplay("{DistributionTypeID} - {Description}")]
    public class DistributionType : ModelBase
    {
        /// <summary>
        /// Gets or sets the drone distribution type id.
        /// </summary>
        [DataMember]
        public virtual int DistributionTypeID { get; set; }

        /// <summary>
        /// Gets or sets the type description.
        /// </summary>
        [DataMember]
        public virtual string Description { get; set; }
    }
}
