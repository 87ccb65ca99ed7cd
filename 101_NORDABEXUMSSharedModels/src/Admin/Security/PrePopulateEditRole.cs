/*
 * Bundles seven collections into one serializable object so they travel together: member types,
 * companies, properties, users, activity groups, activities and permissions.
 */
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin.Security
{
    [Serializable]
    [DataContract]
    public class PrePopulateEditRole : ModelBase
    {
        /// <summary>
        /// No initializer creates these collections, so each stays null until the code filling the
        /// object assigns it.
        /// </summary>
        [DataMember]
        public ModelCollection<NORDABEXConstantEntry> SecurityUserMemberTypes { get; set; }

        [DataMember]
        public ModelCollection<Company> Companies { get; set; }

        [DataMember]
        public ModelCollection<Property> Properties { get; set; }

        [DataMember]
        public ModelCollection<User> Users { get; set; }

        [DataMember]
        public ModelCollection<ActivityGroup> Groups { get; set; }

        [DataMember]
        public ModelCollection<ActivityType> Activities { get; set; }

        [DataMember]
        public ModelCollection<ActivityPermission> Permissions { get; set; }
    }
}
