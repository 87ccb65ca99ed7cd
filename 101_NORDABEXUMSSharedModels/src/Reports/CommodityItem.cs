/*
 * A serializable report line: a description, a decimal value and a CommodityItemOperation tag for
 * that value.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Reports
{
	[Serializable]
	[DataContract]
	public class CommodityItem
	{
		[DataMember]
		public string ItemDescription { get; set; }
		[DataMember]
		public CommodityItemOperation Operation { get; set; }
		[DataMember]
		public decimal ItemValue { get; set; }
	}
}
