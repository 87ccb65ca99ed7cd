using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Accounting
{
	/// <summary>
	/// Values are numbered in the order listed and must stay fixed. CYMA has both a file and a
	/// direct entry, and AIM has an adjusting-journal entry and a cash-receipt entry.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum GLInterfaceType
	{
		[EnumMember]
		Peachtree = 0,
	
		[EnumMember]
		Fundware = 1,

		[EnumMember]
		QuickBooks = 2,

		[EnumMember]
		MAS200 = 3,
	
		[EnumMember]
		Munis = 4,
	
		[EnumMember]
		MIP = 5,
	
		[EnumMember]
		MSGovern = 6,
	
		[EnumMember]
		BusinessWorks = 7,
	
		[EnumMember]
		SageAccPac = 8,
	
		[EnumMember]
		Navision = 9,
	
		[EnumMember]
		FBMS = 10,
	
		[EnumMember]
		Admins = 11,

		[EnumMember]
		Banner = 12,

		[EnumMember]
		NavisionUSA = 13,

		[EnumMember]
		CYMA_File = 14,

		[EnumMember]
		CYMA_Direct = 15,

		[EnumMember]
		GreatPlains = 16,

		[EnumMember]
		Zobrio = 17,

		[EnumMember]
		Intacct = 18,

		[EnumMember]
		MAS90 = 19,

		[EnumMember]
		Harris = 20,

		[EnumMember]
		DataQuest = 21,

		[EnumMember]
		DataQuest2 = 22,

		[EnumMember]
		ParkGL = 23,

		[EnumMember]
		PeachtreeCondensed = 24,

		[EnumMember]
		RENROTRO = 25,

		[EnumMember]
		AIMAdjustingJournal = 26,
		
		[EnumMember]
		AIMCashReceipt = 27,
		
		[EnumMember]
		DynamicsGP = 28,

		[EnumMember]
		JDEdwards = 29,

		[EnumMember]
		QuickBooksOnline = 30,

		[EnumMember]
		SageBelize = 31,

		[EnumMember]
		Workday = 32
	}

	[DataContract]
	[Serializable]
	public enum GlExportProcessType
	{
		[EnumMember]
		Fetch = 0,
		
		[EnumMember]
		Export = 1,
		// The entries above under the names their callers use.
		Search = Fetch,
		Transactions = Export
	}

	/// <summary>
	/// QuickBooksOnlineStatus
	/// </summary>
	[DataContract]
	[Serializable]
	public enum QBOStatus
	{
		[EnumMember]
		Unknown = 0,
		
		[EnumMember]
		Accessible = 1,
		
		[EnumMember]
		ReadOnly = 2,
		
		[EnumMember]
		RequiresRefresh = 3,
		
		[EnumMember]
		RequiresAuthorization = 4,
		// The entries above under the names their callers use.
		None = Unknown
	}
}
