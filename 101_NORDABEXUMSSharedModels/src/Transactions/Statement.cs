/*
 * Models a billing statement for a customer and location: dates, print flag, comment, statement
 * type and amount due. StatementId reads and writes the base LongModelID. The date fields are
 * nullable, so a missing date stays null rather than taking a default value. StatementDate2 is
 * stored separately from StatementDate.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
	public class Statement : ModelBase
	{
		[DataMember]
		public long StatementId
		{
			get { return LongModelID; }
			set { LongModelID = value; }
		}

		[DataMember]
		public int CustomerId { get; set; }

		[DataMember]
		public int LocationId { get; set; }

		[DataMember]
		public DateTime? StatementDate { get; set; }

		[DataMember]
		public DateTime? DueDate { get; set; }

		[DataMember]
		public DateTime? MaxDiscountDate { get; set; }

		[DataMember]
		public bool IsPrint { get; set; }

		[DataMember]
		public string Comment { get; set; }

		[DataMember]
		public DateTime? StatementDate2 { get; set; }

		[DataMember]
		public StatementTypeEnum StatementType { get; set; }

		[DataMember]
		public decimal StatementAmountDue { get; set; }
	}
}
