/*
 * Describes one customer location in an ACH export by customer and location IDs, location and
 * account numbers and the person's first and last names, with ErrorMessage filled when that entry
 * fails.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ACH
{
	[Serializable]
	[DataContract]	
	public class ACHCustomerEntry
	{

		[DataMember]
		public Int32 CustomerID { get; set; }

		[DataMember]
		public Int32 LocationID { get; set; }

		[DataMember]
		public string LocationNo { get; set; }

		[DataMember]
		public string AccountNo { get; set; }

		[DataMember]
		public string PersonFName { get; set; }

		[DataMember]
		public string PersonLName { get; set; }

		[DataMember]
		public String ErrorMessage { get; set; }
	}
}
