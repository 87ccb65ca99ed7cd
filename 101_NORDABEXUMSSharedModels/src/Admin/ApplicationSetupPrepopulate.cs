using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    /// <summary>
    /// Returns the setup menu items, the implementation mode flag and the notes for each item.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ApplicationSetupPrepopulate : ModelBase
    {
        [DataMember]
        public Boolean IsImplementationMode { get; set; }


        /// <summary>
        /// The keys of Notes are meant to match identifiers of these menu items, but nothing here
        /// checks that.
        /// </summary>
        [DataMember]
        public ModelCollection<ApplicationSetupMenuItem> MenuItems { get; set; }

        /// <summary>
        /// Gets or sets the notes. Note collections for the menu items, 
        /// keyed off same
        /// </summary>
        /// <value>
        /// The notes.
        /// </value>
        [DataMember]
        public Dictionary<Int32, ModelCollection<SetupNote>> Notes { get; set; }
    }
}
