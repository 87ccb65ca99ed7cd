using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    /// <summary>
    /// Represents the data required to populate an employee's activities.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ActivityType : ModelBase
    {
        /// <summary>
        /// Gets or sets the activity identifier.
        /// </summary>
        /// <value>
        /// The activity identifier.
        /// </value>
        [DataMember]
        public int ActivityID
        {
            // The activity identifier is the shared ModelID.
            get
            {
                return base.ModelID;
            }

            set
            {
                base.ModelID = value;
            }
        }

        /// <summary>
        /// Gets or sets the activity.
        /// </summary>
        /// <value>
        /// The activity.
        /// </value>
        [DataMember]
        public string Activity { get; set; }

        /// <summary>
        /// Gets or sets the group.
        /// </summary>
        /// <value>
        /// The group.
        /// </value>
        [DataMember]
        public ActivityGroup Group { get; set; }
    }
}
