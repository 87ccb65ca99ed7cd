/*
 * Carries a collection of service types as one serializable object; the property stays null until
 * it is assigned.
 */
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [DataContract]
    public class ReadMeasurementTypePrerequisiteWrapper
    {
        [DataMember]
        public ModelCollection<ServiceTypeModel> ServiceTypes { get; set; }
    }
}
