using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS
{
	/// <summary>
	/// Kind of AMS export; the value is sent as AMSExportTypeID (see the NORDABEX_CDR_AMSExportType table).
	/// </summary>
	[DataContract]
	[Serializable]
	public enum AMSExportType
	{
		[EnumMember]
		File = 0,

		[EnumMember]
		BillGroup,

		[EnumMember]
		ExportToEmail,

		[EnumMember]
		PromiseToPay,

		[EnumMember]
		Shutoff,

		[EnumMember]
		Disconnect,

		[EnumMember]
		Fees,

		[EnumMember]
		NotificationOfDisconnect,

		[EnumMember]
		PreBreakArrangement,

		[EnumMember]
		PreBreakArrangementNoticeWithFee,

		[EnumMember]
		BrokenArrangement,

		[EnumMember]
		ExpiringRecurringCreditCardReport,

		[EnumMember]
		TaxReporting,

		[EnumMember]
		CorrespondenceReporting,

		[EnumMember]
		IRSReporting
	}
}
