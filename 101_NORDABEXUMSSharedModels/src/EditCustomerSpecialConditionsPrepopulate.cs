/*
 * Bundles a collection of special conditions with a collection of item type constants in one data
 * contract. Unlike the other data contracts in these files, it has no base class.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class EditCustomerSpecialConditionsPrepopulate
    {
        [DataMember]
        public ModelCollection<SpecialConditionModel> SpecialConditions { get; set; }

        [DataMember]
        public ModelCollection<NORDABEXConstantEntry> ItemTypes { get; set; }
    }
}
