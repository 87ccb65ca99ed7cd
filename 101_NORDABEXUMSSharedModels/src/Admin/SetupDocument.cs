/*
 * Extends Document with a setup association ID and a menu item ID, and adds both to its data
 * contract.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    [Serializable]
    [DataContract]
    public class SetupDocument : Document
    {
        [DataMember]
        public int SetupDocAssocID { get; set; }

        [DataMember]
        public int MenuItemID { get; set; }
    }
}
