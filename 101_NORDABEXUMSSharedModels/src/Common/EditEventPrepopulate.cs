using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    /// <summary>
    /// Groups five collections into one serialized object: priorities, frequencies, roles, users
    /// and menu items. A single transfer can then hand all of these lists over together.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EditEventPrepopulate : ModelBase
    {
        [DataMember]
        public ModelCollection<Priority> Priorities { get; set; }

        [DataMember]
        public ModelCollection<Frequency> Frequencies { get; set; }

        [DataMember]
        public ModelCollection<Admin.Role> Roles { get; set; }

        [DataMember]
        public ModelCollection<User> Users { get; set; }

        [DataMember]
        public ModelCollection<UI.MenuItemEntry> MenuItems { get; set; }
    }
}
