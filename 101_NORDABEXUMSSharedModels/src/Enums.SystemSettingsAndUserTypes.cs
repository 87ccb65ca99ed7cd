using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
	/// <summary>
	/// Numeric values travel over the wire and are likely stored, so existing numbers must not be
	/// reused or renumbered; gaps such as 10-11, 48-49, 58-59, 63, 65, 67, 70 and 74 are never
	/// assigned here and should stay free.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum SystemSettingConstants
	{
		[EnumMember]
		DocumentLocation = 1,

		[EnumMember]
		DELQEXPORTYPE = 2,

		[EnumMember]
		BILLTOFILE = 3,

		[EnumMember]
		BTF2_APPLICATION_TYPE = 4,

		[EnumMember]
		BTF3_APPLICATION_TYPE = 5,

		[EnumMember]
		BTF4_APPLICATION_TYPE = 6,

		[EnumMember]
		BTF5_APPLICATION_TYPE = 7,

		[EnumMember]
		BTF6_APPLICATION_TYPE = 8,
	
		[EnumMember]
		ACHExportConfigFilePath = 9,

		/// <summary>
		/// Values jump from 9 to 12 here; a new member must not take 10 or 11 without checking
		/// whether those numbers are already stored.
		/// </summary>
		[EnumMember]
		BTFExportConfigFilePath = 12,

		[EnumMember]
		CASSExportConfigFilePath = 13,

		[EnumMember]
		CASSImportConfigFilePath = 14,

		[EnumMember]
		DeliquencyExportConfigFilePath = 15,

		[EnumMember]
		AIExportConfigFilePath = 16,

		[EnumMember]
		PIImportConfigFilePath = 17,

		[EnumMember]
		BillToXmlConfigFile = 18,

		[EnumMember]
		WOExportConfigFilePath = 19,

		[EnumMember]
		BTF_APPLICATION_TYPE = 20,

		[EnumMember]
		RejectionMailFilePath = 21,

		[EnumMember]
		EBillFormatFile = 22,

		[EnumMember]
		QuickBooksFilePath = 23,

		[EnumMember]
		QuickBooksConnectionType = 24,

		[EnumMember]
		DownloadRelativeServiceURL = 25,

		[EnumMember]
		UploadRelativeServiceURL = 26,

		[EnumMember]
		FromEmail = 27,

		[EnumMember]
		YardiTransactionServiceURL = 28,

		[EnumMember]
		YardiBatchServiceURL = 29,

		[EnumMember]
		YardiInterfaceEntity = 30,

		[EnumMember]
		ANALYSIS_FOLDER = 31,

		[EnumMember]
		ANALYSIS_FILEFORMAT = 32,

		[EnumMember]
		SatoriMRTKPreSortBatchsize = 33,

		[EnumMember]
		SecuredEBillFormatFile = 34,

		[EnumMember]
		DefaultOutlookPublicFolder = 35,

		[EnumMember]
		StmtRptPath = 36,

		[EnumMember]
		UserNameLength = 37,

		[EnumMember]
		PwdLength = 38,

		[EnumMember]
		RequireMixedCase = 39,

		[EnumMember]
		RequireNumber = 40,

		[EnumMember]
		RequireSpecial = 41,

		[EnumMember]
		FailsToLockout = 42,

		[EnumMember]
		DaysToPwdChange = 43,

		[EnumMember]
		NoRepeatPwdCount = 44,

		[EnumMember]
		EnableActiveDirectory = 45,

		[EnumMember]
		ActiveDirectoryGroup = 46,

		[EnumMember]
		CASSModule = 47,

		/// <summary>
		/// 48 and 49 are skipped, so the numbering is not contiguous and must not be relied on as
		/// an index.
		/// </summary>
		[EnumMember]
		VOIPModuleConfigFilePath = 50,

		[EnumMember]
		AQ2ModuleConfigFilePath = 51,

		[EnumMember]
		ImplementationMode = 52,

		[EnumMember]
		CreditCardDraftFormatFile = 53,

		[EnumMember]
		BankDraftFormatFile = 54,

		[EnumMember]
		AQ2Database = 55,

		[EnumMember]
		AQ2PilotDatabase = 56,

		[EnumMember]
		InventoryItemImportConfigFilePath = 57,

		/// <summary>
		/// 58 and 59 are skipped before this member.
		/// </summary>
		[EnumMember]
		LockoutEnabled = 60,

		[EnumMember]
		LockoutThreshold = 61,

		[EnumMember]
		LockoutDuration = 62,

		[EnumMember]
		ShutOffTemplate = 64,

		[EnumMember]
		CustomerNsfEmailTemplate = 66,

		[EnumMember]
		UserGuideUsername = 68,

		[EnumMember]
		UserGuidePassword = 69,

		[EnumMember]
		AutoPayEmailTemplate = 71,

		[EnumMember]
		TwilioMassImportChunkSize = 72,

		[EnumMember]
		HpfCancelTimer = 73,

		[EnumMember]
		TurnkeyFeeGroup = 75,

		[EnumMember]
		SysReqsAzureFuncKey = 76,

		[EnumMember]
		OSGThirdPartyPrintConfig = 77,

		// The same settings under the names the security, payment and addressing code fetch them by.
		UserNameMinimumLength = UserNameLength,
		PasswordMinimumLength = PwdLength,
		PasswordRequireMixedCase = RequireMixedCase,
		PasswordRequireNumber = RequireNumber,
		PasswordRequireSpecial = RequireSpecial,
		DaysToPasswordChange = DaysToPwdChange,
		PasswordExpirationPeriodInDays = DaysToPwdChange,
		ActiveDirectoryEnabled = EnableActiveDirectory,
		ActiveDirectoryAuthentication = EnableActiveDirectory,
		SEARCH_ACTIVE_DIRECTORY_ON = EnableActiveDirectory,
		CASSEffectiveProvider = CASSModule,
		WebUserGuideUsername = UserGuideUsername,
		WebUserGuidePassword = UserGuidePassword,
		HostedPaymentFormCancelTimer = HpfCancelTimer,
		SolteraNordabexFeeGroup = TurnkeyFeeGroup,
		LocationExternalValue = TurnkeyFeeGroup,
		UMSHostedSystemRequirementFunctionAppKey = SysReqsAzureFuncKey,
		// Whether the auto-pay-failed (EMAIL_AUTO_PAY_NSF_USE_TEMPLATE) and NSF (EMAIL_OUT_USE_DISK_TEMPLATE) emails use their disk template.
		EMAIL_AUTO_PAY_NSF_USE_TEMPLATE = AutoPayEmailTemplate,
		EMAIL_OUT_USE_DISK_TEMPLATE = CustomerNsfEmailTemplate
	}

	/// <summary>
	/// Starts at 1, so a default-initialised field holds 0, which matches no member.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum UsageRolloverType
	{
		[EnumMember]
		[System.ComponentModel.Description("Do not rollover")]
		DoNotRollover = 1,

		[EnumMember]		
		[System.ComponentModel.Description("Rollover unused allowance")]
		RolloverUnusedAllowance = 2, //If there is unused allowance from previous bill

		[EnumMember]
		[System.ComponentModel.Description("Rollover usage over allowance")]
		RolloverUsageOverAllowance = 3, // If customer used exceed the allowance for the whole billing

		[EnumMember]
		[System.ComponentModel.Description("Rollover both unused allowance and usage over allowance")]
		RolloverAll = 4, // both of above

		[EnumMember]
		[System.ComponentModel.Description("Overage penalty on demand")]
		OverageDemand = 5,

		[EnumMember]
		[System.ComponentModel.Description("Overage penalty on energy")]
		OverageEnergy = 6
	}

	[DataContract]
	[Serializable]
	public enum UserTypeType
	{
		[EnumMember]
		None = 0,
		
		[EnumMember]
		UMSUser = 1,

		[EnumMember]
		CommunityUser = 2,

		[EnumMember]
		WebCustomerUser = 3,

		[EnumMember]
		Administrator = 4,

		[EnumMember]
		FieldServiceTech = 5,

		[EnumMember]
		All = 6,

		[EnumMember]
		Admin = 7,

		[EnumMember]
		Central = 8,

		[EnumMember]
		Kiosk = 9,

		[EnumMember]
		System = 10,

		[EnumMember]
		CustomerService = 11,

		[EnumMember]
		Financial = 12,

		/// <summary>
		/// A user who is a person, as the event's user chooser names it.
		/// </summary>
		[EnumMember]
		Human = 13,

		/// <summary>
		/// A cashier limited to assigned routes; AdditionalInfo holds the routes.
		/// </summary>
		[EnumMember]
		CashierAssignedRoute = 14,

		/// <summary>
		/// The administrator type, as the client's user view model names it.
		/// </summary>
		SuperAdmin = Administrator,

		// The names the client's sign-in uses: the administrator who may sign in with no company,
		// the web customer portal user, and the field-service technician (vendor) who may not sign
		// in to the client.
		SystemAdministrator = Administrator,
		Customer = WebCustomerUser,
		Vendor = FieldServiceTech,

		// The community (location) user, whose AdditionalInfo table holds the locations the
		// cash drawer and pre-posting reports are limited to.
		Location = CommunityUser,
		SPOCUser = CommunityUser,

		// The same community user as the miscellaneous fee screens name it: a location
		// administrator from outside the utility, who gets the fee codes of its location and no
		// code lookup.
		AdminLocation = CommunityUser,
		External = CommunityUser,
		// The adjustment form's name for it: a client's community user gets its property's
		// reason codes.
		Client = CommunityUser
	}

	/// <summary>
	/// Not marked Serializable, unlike its neighbours, so only data-contract serialization covers
	/// it.
	/// </summary>
	[DataContract]
	public enum UtilityStatusType
    {
		[EnumMember]
		Current = 1,

		[EnumMember]
		Waiting = 2,

		[EnumMember]
		Final = 3,
		// The expiring credit card notices' default filter takes utilities whose bill could not be delivered with the active ones.
		[EnumMember]
		BillDeliverFailure = 4,
		// The entries above under the names their callers use.
		Active = Current
	};

	[DataContract]
	[Serializable]
	public enum WOGenProcess
	{
		[EnumMember]
		All = 0,
		
		[EnumMember]
		Manual = 1,
		
		[EnumMember]
		Shutoff = 2,
		
		[EnumMember]
		SituationCode = 3
	}
	
}
