using NORDABEX.UMS.Shared.Models.UI;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    /// <summary>
    /// A model for the Application Setup.
    /// This is the Data and Behavior.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ApplicationSetupMenuItem : MenuItemEntry
    {
        /// <summary>
        /// Gets or sets the name of the display.
        /// </summary>
        /// <value>
        /// The name of the display.
        /// </value>
        [DataMember]
        public String DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the type of the command.
        /// </summary>
        /// <value>
        /// The type of the command.
        /// </value>
        [DataMember]
        public ApplicationSetupCommandType CommandType { get; set; }
    }
}
