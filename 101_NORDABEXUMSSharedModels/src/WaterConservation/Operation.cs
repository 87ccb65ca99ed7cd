/*
 * Serializable lookup of an operation with a description, as referenced by AllocationFactor;
 * OperationID is the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Utils;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    [Serializable]
    [DataContract]
    public class Operation : ModelBase
    {
        [DataMember] public int OperationID { get { return this.ModelID; } set { this.ModelID = value; } }
        [DataMember] public String Description { get; set; }
    }
}
