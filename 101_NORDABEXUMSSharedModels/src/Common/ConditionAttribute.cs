/*
 * Model for a condition attribute whose ID is stored in ModelID.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    [DebuggerDisplay("{ConditionAttributeID} - {Description}")]
    public class ConditionAttribute: ModelBase
    {
		[DataMember]
		public int ConditionAttributeID
		{
			get { return ModelID; }
			set { ModelID = value; }
		}

		[DataMember]
		public string Description { get; set; }
    }
}
