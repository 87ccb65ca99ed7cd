/*
 * Defines the accounting enumerations: the general ledger interface an export targets, whether a
 * GL export run fetches or exports, and a QuickBooks Online connection status. Aliases reuse
 * existing numbers and carry no EnumMember attribute.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Accounting
{
	/// <summary>
	/// Peachtree is 0 and there is no None member, so a default or unset value selects Peachtree.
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
		Workday = 32,

		[EnumMember]
		Edit = 33,

		[EnumMember]
		No_Download_Interface = 34,

		[EnumMember]
		Ascend = 35,

		[EnumMember]
		GLImporter = 36,

		[EnumMember]
		MAS_90_4 = 37,

		[EnumMember]
		MAS_90_200 = 38,

		[EnumMember]
		FormatForMIP = 39,

		[EnumMember]
		CYMA_QuickBooks_IIF = 40,

		[EnumMember]
		APEasyV8 = 41,

		[EnumMember]
		ArmourAssignment = 42,

		[EnumMember]
		CashierAssignment = 43,

		[EnumMember]
		Eden = 44,

		[EnumMember]
		FinancialStateEasyHcs = 45,

		[EnumMember]
		Huber = 46,
		// The entries above under the names the GL export form uses.
		MAS_90 = MAS90,
		/// <summary>
		/// An alias equals its target, so a switch with both case MAS_200 and case MAS200 does not
		/// compile. Enum.ToString on 3 may return either name.
		/// </summary>
		MAS_200 = MAS200,
		Great_Plains = GreatPlains,
		Dynamics_GP = DynamicsGP,
		DataQuest_2 = DataQuest2,
		AIM_Adjusting_Journal = AIMAdjustingJournal,
		AIM_Cash_Receipt = AIMCashReceipt,
		MAS_Harris = Harris,
		/// <summary>
		/// MUNIS_Direct_To_SQL is Munis (4), while MUNIS_Gateway_SQL_Server is RENROTRO (25), so
		/// these two alias names do not share a value.
		/// </summary>
		MUNIS_Direct_To_SQL = Munis,
		MUNIS_Gateway_SQL_Server = RENROTRO,
		EditFBMSInterface = FBMS,
		CYMA_XML = CYMA_File,
		CymaSoftware = CYMA_Direct,
		CunifyQuickBooksOnline = QuickBooksOnline
	}

	/// <summary>
	/// Fetch, also named Search, is 0 and is the default; Export, also named Transactions, is 1.
	/// </summary>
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
		/// <summary>
		/// Unknown is 0, and None is its alias, so a status never set cannot be told apart from one
		/// set to None.
		/// </summary>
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

		[EnumMember]
		NotFound = 5,
		// The entries above under the names their callers use.
		None = Unknown,
		NeedsAuthenticationSilent = RequiresRefresh,
		/// <summary>
		/// Expired is RequiresAuthorization (4), a different value from RequiresRefresh (3), which
		/// NeedsAuthenticationSilent names.
		/// </summary>
		Expired = RequiresAuthorization
	}
}
