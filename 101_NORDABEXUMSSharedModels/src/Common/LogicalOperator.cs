using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    /// <summary>
    /// Model for a logical operator whose ID is stored in ModelID, with a Description.
    /// </summary>
    [Serializable]
    [DataContract]
    [DebuggerDisplay("{LogicalOperatorID} - {Description}")]
    public class LogicalOperator: ModelBase
    {
		[DataMember]
		public int LogicalOperatorID
		{
			get { return ModelID; }
			set { ModelID = value; }
		}

		[DataMember]
		public string Description { get; set; }
    }
}
