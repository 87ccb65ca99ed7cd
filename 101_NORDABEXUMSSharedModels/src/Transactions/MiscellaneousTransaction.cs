/*
 * Holds one miscellaneous transaction row for a customer account and location: contact, address
 * and phone fields, plus the amount, date, service, misc code and comment. Every stored field is a
 * data member and so travels through data contract serialization. The four read-only properties
 * below are not data members, so they are never serialized and are worked out again from the
 * stored fields on each read.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.MiscCode;


namespace NORDABEX.UMS.Shared.Models.Transactions
{
	[Serializable]
	[DataContract]
	public class MiscellaneousTransaction:ModelBase
	{
		[DataMember]
		public string AccountNo { get; set; }
		[DataMember]
		public int? CustomerID { get; set; }
		[DataMember]
		public string LocationNo { get; set; }
		[DataMember]
		public int? LocationID { get; set; }
		[DataMember]
		public string PersonFName { get; set; }
		[DataMember]
		public string PersonLName { get; set; }
		[DataMember]
		public string StreetNo { get; set; }
		[DataMember]
		public string StreetName { get; set; }
		[DataMember]
		public string StreetSuffix { get; set; }
		[DataMember]
		public string BuildingNo { get; set; }
		[DataMember]
		public string UnitNo { get; set; }
		[DataMember]
		public string City { get; set; }
		[DataMember]
		public string StateAbv { get; set; }
		[DataMember]
		public string ZipCode { get; set; }
		[DataMember]
		public string LocationAdrs2 { get; set; }
		[DataMember]
		public string LocationAdrs3 { get; set; }
		[DataMember]
		public string EmailAdrs { get; set; }
		[DataMember]
		public string AreaCode { get; set; }
		[DataMember]
		public string PhoneNo { get; set; }
		[DataMember]
		public string Company { get; set; }
		[DataMember]
		public string WorkAreaCode { get; set; }
		[DataMember]
		public string WorkPhoneNo { get; set; }
		[DataMember]
		public string CountryName { get; set; }
		[DataMember]
		public decimal Amount { get; set; }
		[DataMember]
		public DateTime? TransactionDate { get; set; }
		[DataMember]
		public Service Service { get; set; }
		[DataMember]
		public WizardMiscCode MiscCode { get; set; }
		[DataMember]
		public string Comment { get; set; }

		/// <summary>
		/// Joins first and last name with one space, then trims. string.Join treats a null part as
		/// empty, so a null last name gives "Ann " and then "Ann", and two nulls give "".
		/// </summary>
		public string Name
		{
			get
			{
				return string.Join(" ",PersonFName,PersonLName).Trim();
			}
		}

		public string Address
		{
			get
			{
				// Trim only strips the outer spaces, so gaps in the middle stay. For example,
				// StreetNo "12", a null StreetName and StreetSuffix "St", with BuildingNo and
				// UnitNo null, give "12  St" with a double space.
				return string.Join(" ",StreetNo,StreetName,StreetSuffix,BuildingNo,UnitNo).Trim();
			}
		}

		public string ServiceName
		{
			get
			{
				// A null Service or a null ServiceName gives an empty string, so callers never get
				// null.
				return this.Service?.ServiceName ?? string.Empty; 
			}
		}

		public string MiscCodeName
		{
			get
			{
				return this.MiscCode?.MiscCode ?? string.Empty; 
			}
		}
	}
}
