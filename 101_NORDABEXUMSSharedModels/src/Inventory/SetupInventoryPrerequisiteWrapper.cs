/*
 * Wraps the filter type constants sent to set up inventory prerequisites, in a single collection
 * that stays null until assigned.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [DataContract]
    public class SetupInventoryPrerequisiteWrapper
    {
        [DataMember]
        public ModelCollection<NORDABEXConstantEntry> FilterTypes { get; set; }
    }
}
