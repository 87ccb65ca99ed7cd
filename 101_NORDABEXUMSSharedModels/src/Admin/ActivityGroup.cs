using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    /// <summary>
    /// Represents the data required to populate an employee's activity group screen.
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("{GroupID} - {GroupDesc}")]
    public class ActivityGroup : ModelBase
    {
        /// <summary>
        /// Gets or sets the group identifier.
        /// </summary>
        /// <value>
        /// The group identifier.
        /// </value>
        [DataMember]
        public int GroupID
        {
            // The group identifier is the shared ModelID, which is also what DebuggerDisplay shows
            // as GroupID.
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
        /// Gets or sets the group description.
        /// </summary>
        /// <value>
        /// The group desc.
        /// </value>
        [DataMember]
        public string GroupDesc { get; set; }
    }
}
