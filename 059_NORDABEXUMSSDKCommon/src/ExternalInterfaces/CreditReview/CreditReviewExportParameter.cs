using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview
{
	[Serializable()]
	[DataContract()]
	public class CreditReviewExportParameter
	{
		#region Data Members

		/// <summary>
		/// Selects which credit review provider the export targets.
		/// </summary>
		[DataMember()]
		public CreditReviewProvider Provider { get; set; }

		[DataMember()]
		public int CompanyID { get; set; }

		/// <summary>
		/// if the DataClass is for the Customers credit limit then this binary xml element can hold a CreditLimit.
		/// </summary>
		[DataMember()]
		public string LimitXml { get; set; }

		/// <summary>
		/// Chooses the kind of export, such as customer credit limits, which decides whether
		/// LimitXml is read.
		/// </summary>
		[DataMember()]
		public CreditReviewExport ExportType { get; set; }

		/// <summary>
		/// This filter determines what date to run the export as of. (if different date is provided than is currently being used, i.e. future or past date)
		/// </summary>
		[DataMember()]
		public DateTime AsOfDate { get; set; }

		/// <summary>
		/// This filter determines what date range to grab all the account from.
		/// </summary>
		[DataMember()]
		public DateTime FromDate { get; set; }

		#endregion Data Members
	}
}
