/*
 * Bundles six collections into one serializable object: member types, report types, roles, users,
 * companies and properties.
 */
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin.Security
{
    [Serializable]
    [DataContract]
    public class PrePopulateSecurityReports : ModelBase
    {
        /// <summary>
        /// The member-type and report-type lists share the entry type NORDABEXConstantEntry, so
        /// only the property name tells them apart.
        /// </summary>
        [DataMember]
        public ModelCollection<NORDABEXConstantEntry> SecurityUserMemberTypes { get; set; }

        [DataMember]
        public ModelCollection<NORDABEXConstantEntry> ReportTypes { get; set; }

        [DataMember]
        public ModelCollection<Role> Roles { get; set; }

        [DataMember]
        public ModelCollection<User> Users { get; set; }

        [DataMember]
        public ModelCollection<Company> Companies { get; set; }

        [DataMember]
        public ModelCollection<Property> Properties { get; set; }
    }
}
