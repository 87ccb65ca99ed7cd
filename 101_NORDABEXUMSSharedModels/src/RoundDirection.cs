/*
 * Serializable round direction whose ID is stored in the base ModelID; its other members come from
 * Common.DescriptionBase.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable()]
    [DataContract()]
    public class RoundDirection : Common.DescriptionBase
    {
        [DataMember]
        public Int32 RoundDirectionID { get => base.ModelID; set => base.ModelID = value; }
    }
}
