/*
 * Describes one NSF fee setup for a company: code, cost, pay period, percentage, tax, default
 * flag, and the date and user of the last change.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
	public class NSFDetails : ModelBase
	{
		/// <summary>
		/// NSFID has no storage of its own. It reads and writes the base ModelID, so setting either
		/// one changes both.
		/// </summary>
		[DataMember]
		public int NSFID
		{
			get { return base.ModelID; }
			set { base.ModelID = value; }
		}
		[DataMember]
		public Company Company { get; set; }
		[DataMember]
		public string NSFCode { get; set; }
		[DataMember]
		public string NSF { get; set; }
		[DataMember]
		public decimal NSFCost { get; set; }
		[DataMember]
		public short NSFPayPeriod { get; set; }
		[DataMember]
		public decimal NSFPercentage { get; set; }
		[DataMember]
		public int CCMID { get; set; }
		[DataMember]
		public bool IsDefault { get; set; }
		[DataMember]
		public DateTime DateAltered { get; set; }
		[DataMember]
		public User UserAltered { get; set; }
		[DataMember]
		public decimal Tax { get; set; }
	}
}
