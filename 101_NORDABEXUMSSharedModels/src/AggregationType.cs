/*
 * Names the aggregate taken over a set of items, with display text in each Description; values
 * start at 1, so a default zero matches no member.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace NORDABEX.UMS.Shared.Models
{
	[Serializable]
	[DataContract]
	public enum AggregationType
	{
        [EnumMember]
        [Description("Sum of all items")]
        Sum = 1,
        [EnumMember]
        [Description("Average of all items")]
        Average = 2,
        [EnumMember]
        [Description("Maximum of all items")]
        Maximum = 3,
        [EnumMember]
        [Description("Minimum of all items")]
        Minimum = 4
	}
}
