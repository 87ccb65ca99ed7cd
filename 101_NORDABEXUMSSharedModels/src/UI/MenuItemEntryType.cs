/*
 * Gives each entry of the client's menus a fixed integer and a data-contract name, so an entry can
 * cross a process boundary and be matched back to the same item on the other side. Members
 * carrying EnumMember form the contract, from None at 0 up to ReportFine at 376, with unused
 * values in between. No attribute sets a Value, so each of these members travels as its own member
 * name. The unmarked members after ReportFine reuse contract values under second names. Names and
 * numbers both matter: the data contract matches on names, while anything that stores or casts the
 * integer matches on numbers.
 */
namespace NORDABEX.UMS.Shared.Models.UI;

/// <summary>
/// Serializable lets formatters that work on fields write a member as its underlying int, while the
/// data contract writes it as its name. Renaming a member breaks the name form, and renumbering it
/// breaks the integer form, for any value already held in that form.
/// </summary>
[System.Serializable()]
[System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/NORDABEX.UMS.Shared.Models.UI")]
public enum MenuItemEntryType
{
    /// <summary>
    /// None is the zero value, so default(MenuItemEntryType), a fresh array element and an unset
    /// field all read as None. A failed Enum.TryParse also leaves its out value at None, because it
    /// sets the result to default on failure.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    None = 0,

    /// <summary>
    /// POPUP_ParentMenu1 to 7 take the values 1 to 7, so up to this point the suffix equals the
    /// value. That stops at POPUP_ParentMenu8, which is 9 because 8 is taken by
    /// RESERVEDPOPUP_Miscellaneous.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu1 = 1,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu2 = 2,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu3 = 3,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu4 = 4,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu5 = 5,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu6 = 6,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu7 = 7,

    /// <summary>
    /// The reserved popups are interleaved with the numbered ones rather than grouped. They sit at
    /// 8, 10 and 11, at 25 to 33 and 36, and at 276. A test for "reserved popup" therefore cannot
    /// be a single value range and has to list members.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_Miscellaneous = 8,

    /// <summary>
    /// The numbered popups now drift from their suffixes. POPUP_ParentMenu8 is 9, and after the
    /// reserved popups at 10 and 11 the numbered sequence resumes at 12.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu8 = 9,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_Reporting = 10,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_Windows = 11,

    /// <summary>
    /// POPUP_ParentMenu9 to 21 run unbroken from 12 to 24, so within that block the value is the
    /// suffix plus 3. For example, ParentMenu13 is 16 and ParentMenu16 is 19.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu9 = 12,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu10 = 13,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu11 = 14,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu12 = 15,

    /// <summary>
    /// Value 16 is also the alias Advanced, and 15 and 17 to 19 likewise carry the aliases
    /// MailingLabelsReport's neighbours Report, MailingLabelsReport and CountSharesReport for 17,
    /// 18 and 19. All four values are below 256, which is what lets them combine with MenuCommand
    /// by OR.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu13 = 16,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu14 = 17,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu15 = 18,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu16 = 19,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu17 = 20,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu18 = 21,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu19 = 22,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu20 = 23,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu21 = 24,

    /// <summary>
    /// The values 25 to 33 form one contiguous run of reserved report popups.
    /// RESERVEDPOPUP_Reporting at 10 and RESERVEDPOPUP_ReportBackflow at 36 sit outside that run,
    /// so the range 25 to 33 alone does not cover every reserved report popup.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_ReportException = 25,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_ReportFinancial = 26,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_ReportHistory = 27,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_ReportList = 28,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_ReportMeter = 29,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_ReportNotices = 30,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_ReportRegister = 31,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_ReportRUBS = 32,

    /// <summary>
    /// 33 is also reachable as the alias WindowCustomReportEntry. Whichever name the code uses, the
    /// data contract writes 33 as RESERVEDPOPUP_CustomReports.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_CustomReports = 33,

    /// <summary>
    /// Two more numbered popups follow the reserved report block, so POPUP_ParentMenu22 is 34 and
    /// POPUP_ParentMenu23 is 35. The last numbered popup, POPUP_ParentMenu24, is 256, far from the
    /// rest.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu22 = 34,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu23 = 35,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_ReportBackflow = 36,

    /// <summary>
    /// Commands begin at 37 and run to 360 with holes. Aliases refer to members by name, not by
    /// literal, so renumbering a member moves its aliases with it. Renaming a member, however,
    /// means editing every alias whose right-hand side names it; here that is FileChangePassword.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ChangePassword = 37,

    /// <summary>
    /// 38 has three names: this one, FileLogOff and Logout. A switch can use only one of them as a
    /// case label, because two labels with the value 38 are a duplicate-case compile error.
    /// Enum.ToString on 38 may return any of the three names, since the runtime does not promise
    /// which name it picks for a shared value.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LogoffUser = 38,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ExitApplication = 39,

    /// <summary>
    /// 40 is followed by 42, and no member has 41, 43, 45 or 46. An int in one of these holes still
    /// casts to the type, and Enum.Parse("41") also succeeds. For such a value, Enum.IsDefined
    /// returns false, ToString prints the bare digits, and the data contract serializer throws
    /// because no contract member carries that number.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_NewLocation = 40,

    /// <summary>
    /// The alias MiscFeesList resolves to 42, this member, and not to COMMAND_MiscFees at 132.
    /// Checking for MiscFeesList therefore never matches 132, which is reached as
    /// MiscellaneousFeesCommand.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_NewMiscellaneous = 42,

    /// <summary>
    /// The alias Adjustments resolves to 44, this member. COMMAND_Adjustments is a different value,
    /// 131, reachable as SetupAdjustmentCommand, so entry == Adjustments is false for 131.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_NewAdjustment = 44,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_NewState = 47,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_NewCompany = 48,

    /// <summary>
    /// Cut, Copy and Paste at 49 to 51 have aliases with the bare words Cut, Copy and Paste.
    /// Enum.Parse("Cut") returns 49, but the contract text for 49 stays COMMAND_Cut, and a peer
    /// sending "Cut" is not read.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_Cut = 49,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_Copy = 50,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_Paste = 51,

    /// <summary>
    /// Every value from 52 to 65 has an alias further down. Most aliases keep the word stem, but 60
    /// is reached as ROOTConnectionsConfigurationMeterSize, 57 as SetupStateCountryAssociation and
    /// 62 as InactivateLocationsCommand. A search by the alias word alone can therefore miss these
    /// entries.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupCompany = 52,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupServiceCategory = 53,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupServices = 54,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupCountry = 55,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupCounty = 56,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupStateAssociation = 57,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupSecurity = 58,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupRevenueClass = 59,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupMeterSize = 60,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupUnitOfMeasure = 61,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_InactivateLocations = 62,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupPaymentGateways = 63,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupReportAssociation = 64,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupCustomReports = 65,

    /// <summary>
    /// Every value from 66 to 86 has a ROOT-prefixed alias below. Several alias words differ from
    /// the member words: 68 is ROOTAccountsInfoPenaltyInterests, 80 is
    /// ROOTAccountsInfoPaymentDraftConfiguration and 86 is ROOTAccountsInfoConvenienceFees. A
    /// search for one spelling may not find the other.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyUsageVariance = 66,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyTaxCodes = 67,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyDeliquency = 68,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyDeposits = 69,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyLienCodes = 70,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyPaymentPlan = 71,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyPayoffOrder = 72,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyUsageFactorType = 73,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyUsageFactor = 74,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyRates = 75,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_AverageTemperature = 76,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyNotes = 77,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyDocumentTypes = 78,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyPreferredDates = 79,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ACH = 80,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyPaymentDiscount = 81,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyRecurringItems = 82,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyNSFCode = 83,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyMiscFeeCode = 84,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyCollectionCode = 85,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyServiceFee = 86,

    /// <summary>
    /// The lookup commands run from 87 to 95 and from 97 to 100, and each has a
    /// CodeLibrary-prefixed alias. 96 is unused. Other CodeLibrary aliases point well outside this
    /// run, at 232, 237, 238 and 253.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupBillPeriod = 87,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupCycle = 88,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupRoute = 89,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupAdjustmentReason = 90,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupBankCode = 91,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupMeterSituationCode = 92,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupMultipleFixedItem = 93,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupTestingCompany = 94,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupUserDefinedCode = 95,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupServiceOrderCategory = 97,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupServiceOrderCode = 98,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupServiceOrderTemplates = 99,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupCompanyNoteCategory = 100,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupConservation = 101,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ConservationCalcuation = 102,

    /// <summary>
    /// 103 and 104 are reached by the aliases GenerealLedgerSetupChartOfAccounts and
    /// GenerealLedgerSetupCode. The chart-of-accounts report is a separate value, 185, with the
    /// alias GLChartOfAccountsList.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_GLChartOfAccounts = 103,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_GLCodeGroups = 104,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ServiceOrders = 105,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_WorkOrderInterface = 106,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_Inventory = 107,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_BackflowTestResultControlPanel = 108,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ExportCASS = 109,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_MassChangeOfRateCodes = 110,

    /// <summary>
    /// 112 is unused, so COMMAND_AccountWizard follows COMMAND_ControlPanel at 113 rather than 112.
    /// The same cast, Parse and serializer behaviour described for the holes after 40 applies to
    /// 112.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ControlPanel = 111,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_AccountWizard = 113,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_FinalBillWizard = 114,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_MassChangeOfServiceStatus = 115,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_MassAddOfService = 116,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CommunityApprovalManager = 117,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupCommunity = 118,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CommunityDataExchange = 119,

    /// <summary>
    /// The meter-read commands run from 120 to 123, and 124 is unused. Declaration order among
    /// these members has no effect, because each value is written out explicitly.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_PrepareMeterReads = 120,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ImportMeterReads = 121,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_MakeCorrectsToReadingDates = 122,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ResequenceRoute = 123,

    /// <summary>
    /// Every member carries an explicit value, so inserting or moving a line never shifts another
    /// member's number. The compiler does accept a new member that reuses a taken value, though;
    /// that member silently becomes a second name for the old entry, and adding EnumMember to it
    /// would then give that value two contract names.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ProcessDeposits = 125,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ProcessBills = 126,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CreateDelinquency = 127,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_BatchManagement = 128,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_MakePayment = 129,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_PaymentWizard = 130,

    /// <summary>
    /// 131 is reached by the alias SetupAdjustmentCommand, not by the alias Adjustments, which is
    /// 44. Likewise 132 is MiscellaneousFeesCommand, not MiscFeesList, which is 42.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_Adjustments = 131,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_MiscFees = 132,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_NSFs = 133,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_Reversals = 134,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_Refunds = 135,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReinstateBadDebt = 136,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_RefundCheck = 137,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ConvertSOCToOC = 138,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_TransferBalance = 139,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_PostTransactions = 140,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_GenerateStatements = 141,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ExportGLTransactions = 142,

    /// <summary>
    /// Every value from 145 to 158 has an alias below, listed there as a block from
    /// AccountsReceivableSummary to BalanceCashDrawer. 143 and 144 are aliased separately as
    /// BillingExceptions and MeterException.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportBillingExceptions = 143,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportMeterExceptions = 144,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportAccountReceivableSummary = 145,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportAgedReceivablesSummary = 146,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportBatchTotals = 147,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportBadDebtWriteOffList = 148,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportBudgetBillingReconciliation = 149,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportOpenBalances = 150,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportPostingTotals = 151,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportPrePostingFinancialsReview = 152,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportTransactionList = 153,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportGeneralLedger = 154,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportCreditReview = 155,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportOperationsSummary = 156,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportWriteOffBalance = 157,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportBalanceCashDrawer = 158,

    /// <summary>
    /// Every value from 159 to 167 has an alias ending in Command. 168 breaks that pattern and is
    /// aliased as MFIHistory.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportAccountHistory = 159,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportAverageUsageList = 160,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportAverageChargeList = 161,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportConsumptionHistory = 162,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportContractBalanceReport = 163,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportCustomerPaymentHistory = 164,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportMeterReadingHistory = 165,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportUsageGrouping = 166,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportServiceOrderHistory = 167,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportMultipleFixedItemHistory = 168,

    /// <summary>
    /// Every value from 169 to 188 has an alias below. 181 is aliased as WorkOrderList, even though
    /// the member word is ServiceOrderList.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportCustomerContactList = 169,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportCustomerList = 170,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportCustomerNotes = 171,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportLocationCurrentCustomerList = 172,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportLocationNotes = 173,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportLocationServicesList = 174,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportLocationContactsList = 175,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportLocationVacantList = 176,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportMailingLabels = 177,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportMultipleFixedItemList = 178,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportMultiplePropertyGroupingList = 179,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportRateCodeList = 180,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportServiceOrderList = 181,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportBankList = 182,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportAutoPayment = 183,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportResidentEBillRecurringList = 184,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportGLChartOfAccountsList = 185,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportGLCodeGroupList = 186,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportGLCodeAssignmentList = 187,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportMissingServicesList = 188,

    /// <summary>
    /// 189 to 192 are reached as EcoderStatus, MeterChangeOutReport, MeterListCommand and
    /// MeterInventoryListCommand. Neighbouring meter reports sit elsewhere: 245 is
    /// MeterAgingReportCommand and 353 is MissingMeterReport.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportECoder = 189,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportMeterChangeOut = 190,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportMeterList = 191,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportMeterInventoryList = 192,

    /// <summary>
    /// The notice reports run from 193 to 199, and each has an alias. Letters of the same family
    /// appear later, at 249 (LienReleaseNotice) and 250 (YearlyWaterBudgetLetter).
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportCollectionNotice = 193,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportLienNotice = 194,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportPenaltyNotice = 195,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportReturnCheckNotice = 196,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportShutOffNotice = 197,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportPaymentArrangementNotice = 198,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportInterestNotice = 199,

    /// <summary>
    /// 201 is unused, so the registers occupy 200 and 202 to 205. The delinquency register lies far
    /// from this block, at 286, with the alias DelinquentRegisterReport.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportBillRegister = 200,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportCollectionRegister = 202,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportDepositRegister = 203,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportRevenueClassTotals = 204,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportChargeRegister = 205,

    /// <summary>
    /// 206 to 208 are reached as UnitListingReport, DemographicListReport and
    /// YearlyUsageSummaryReport; their alias names drop the RUBS word that the member names
    /// contain.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportRUBSUnitListing = 206,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportRUBSDemographicList = 207,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportRUBSYearlyUsageSummary = 208,

    /// <summary>
    /// 209 to 211 have aliases ending in Report. Related testing values lie elsewhere: 291 is
    /// BackFlowListCommand, and 358 and 359 are DeviceTestingHistoryReport and DeviceTestingReport.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportBackflowHistory = 209,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportBackflowTestingSchedule = 210,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportTesterList = 211,

    /// <summary>
    /// 212 is unused. Each value from 213 to 217 has an alias with the Help prefix or ending in
    /// Command, so match these entries by value rather than by alias word.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_UMSonNORDABEX = 213,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ConfigureUpdates = 214,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CheckForUpdates = 215,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ContactUMS = 216,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_AboutUMS = 217,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupDemographicCategories = 218,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupDemographicItems = 219,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_Email = 220,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_UMSOptions = 221,

    /// <summary>
    /// 223 is unused, so 224 follows 222. The CASS pair is split across the enum: ExportCASSData is
    /// 109 and ImportCASSData is 222.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ImportCASS = 222,

    /// <summary>
    /// 224 and 225 are reached as FileCloseActiveForm and FileCloseAllForms, alongside the other
    /// File-prefixed aliases at 37 to 39, 233, 234, 251 and 252.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CloseActiveForm = 224,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CloseAllForms = 225,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_AddressCorrection = 226,

    /// <summary>
    /// 227 has three names: this one, and the aliases CustomizeMenu and UMSMenusCustomizeMenu. As
    /// with 38, only one of them can appear as a case label in a given switch.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CustomizeMenu = 227,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupMailServers = 228,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyMessageTemplate = 229,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CompanyManageBroadcasts = 230,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_AMSCallStatusList = 231,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LookupTesters = 232,

    /// <summary>
    /// The screenshot entries are split across the enum: 233 is FilePrintScreen, and its two
    /// options are 251 and 252, reached as FilePrintScreenOptionClipboard and
    /// FilePrintScreenOptionSaveFile.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_PrintScreen = 233,

    /// <summary>
    /// This is the only member whose name starts with CHECKBOX_, so any test on the COMMAND_ or
    /// POPUP_ prefixes leaves it out. It is reached in code as ViewShowUserInfoBorder.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    CHECKBOX_ShowUserInfoPane = 234,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupEndorsement = 235,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ApplicationSetupWizard = 236,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupCustomerNoteType = 237,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupContactType = 238,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ConfigureVOIP = 239,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ConfigureCallRecorder = 240,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupCustomFields = 241,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupPaymentMethods = 242,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupAccountStatus = 243,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ExemptionListReport = 244,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_MeterAgingReport = 245,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ConfigureStatements = 246,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_PostingDateRange = 247,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportLiensReleased = 248,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportLienReleaseNotice = 249,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportYearlyWaterBudgetLetter = 250,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_Screenshot_Clipboard = 251,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_Screenshot_SaveToFile = 252,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupLocationTemplates = 253,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportEmergencyContactList = 254,

    /// <summary>
    /// 255 is the last value below 256. Every member declared above this point is at most 255,
    /// which is what keeps OR with MenuCommand equal to addition for them.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupDeferredCharge = 255,

    /// <summary>
    /// 256 is 1 &lt;&lt; 8, and it is the only value in the enum that is a power of two above 128.
    /// MenuCommand is its alias.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    POPUP_ParentMenu24 = 256,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReadingExceptionSuppression = 257,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_MoveOutReport = 258,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupSpecialConditions = 259,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportSpecialConditionList = 260,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupChallengeQuestion = 261,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CustomizeCustomerControlPanel = 262,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_RefundProcessWizard = 263,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportRefundList = 264,

    /// <summary>
    /// 265 and 266 are unused, so this member is 267. It is reached as
    /// ROOTConnectionsConfigurationOptionsStock.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupComanyStockOptions = 267,

    /// <summary>
    /// 268 and 269 are unused. COMMAND_RemoteAssistance at 270 is reached as
    /// RemoteAssistanceCommand.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_RemoteAssistance = 270,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportDeletedPaymentListCommand = 271,

    /// <summary>
    /// 272 is 256 + 16, so MenuCommand | Advanced produces this member. In the same way, 273 comes
    /// from | Report (17), 274 from | MailingLabelsReport (18) and 275 from | CountSharesReport
    /// (19). None of the four has an alias of its own.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ProxyVoting = 272,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_StockReport = 273,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_MailingLabelsMerge = 274,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CountShares = 275,

    /// <summary>
    /// 276 is followed by a gap: 277 to 283 are unused, and the next member is 284.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    RESERVEDPOPUP_Stock = 276,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_GatewayReconciliation = 284,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_PortalConfiguration = 285,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportDelinqRegister = 286,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupInventoryModel = 287,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupInventoryItemType = 288,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupReadMeasurementType = 289,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupManufacturer = 290,

    /// <summary>
    /// 292 and 293 are unused, so COMMAND_ReportRebate is 294. 291 is reached as
    /// BackFlowListCommand.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportBackflowList = 291,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportRebate = 294,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_UsageBasedRateChanger = 295,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportUtilityBillingOverride = 296,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportEnhancedGL = 297,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_AccountLevelBudgets = 298,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CustomerChangeHistory = 299,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupVariables = 300,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupFormula = 301,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_TransactionReversal = 302,

    /// <summary>
    /// This member is declared between 302 and 303 but has the value 315. Enum.GetValues and
    /// Enum.GetNames order by value, so it appears after 305 there, not at its place in the source.
    /// 306 to 314 are unused.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReleaseNotes = 315,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_PaymentReconciliationReport = 303,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CustomerContactWizard = 304,

    /// <summary>
    /// Its wire text has no COMMAND_ prefix, and the same is true of CommandAmrConfiguration,
    /// CommandSetupFileConfigurations, CommandInventoryList, CommandRouteChangeWizard and
    /// CommandWebUserGuide. Any test on that prefix leaves these out, and renaming them to match
    /// changes the contract text.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    CommandExpiringRecurringCreditCards = 305,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    CommandAmrConfiguration = 316,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    CommandSetupFileConfigurations = 317,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_MobileMessagingReport = 318,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    CommandInventoryList = 319,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportMiscDetail = 320,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    CommandRouteChangeWizard = 321,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_AccountInactivity = 322,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ConfigureEbill = 323,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_AutomatedFileExchange = 324,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_HazardLevel = 325,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_IsolationCondition = 326,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_TaxReport = 327,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupPhoneTypes = 328,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    CommandWebUserGuide = 329,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_MassAddDepositWizard = 330,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_PerformanceCenter = 331,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_BackdatedTransactionsReport = 332,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportAdjustedPriorReads = 333,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CYLAVELUserList = 334,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ImportCustomersToTwilio = 335,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportRateStudy = 336,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_MiscWizard = 337,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ViewScheduledPayments = 338,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupServiceOrderProviders = 339,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_AdjustmentsReport = 340,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_DepositTransferHistoryReport = 341,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_CommunicationPreferencesReport = 342,

    /// <summary>
    /// 344 is unused, so COMMAND_UserVoice is 345 and the help-service entries run from 345 to 347.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_QuickbooksOnline = 343,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_UserVoice = 345,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_Zendesk = 346,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_StatusPage = 347,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_LastSearch = 348,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_AuditHistoryReport = 349,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupUserReportsCommand = 350,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_AssignUserReportsCommand = 351,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ConfigureSoftwareUpdates = 352,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportMissingMeterList = 353,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_MassAddUDC = 354,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_PaymentArrangementsReport = 355,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_SetupOSGThirdPartyPrint = 356,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ConfigureEsri = 357,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportDeviceTestingHistory = 358,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_ReportDeviceTestingSchedule = 359,

    /// <summary>
    /// 360 is the highest COMMAND_ value, but 361 to 376 are already taken by Help through
    /// ReportFine. A new contract member therefore has to start at 377 or use a value that no
    /// member has.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COMMAND_PaymentServicesDashboard = 360,

    /// <summary>
    /// Entries the client's own menus add (the help key, the add-in popup, the quick-launch panel
    /// entries and the report categories of the custom reports), numbered above the highest value
    /// above.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Help = 361,

    /// <summary>
    /// Help through ReportFine are contract members despite having no prefix, so they travel as
    /// "Help", "Core" and so on. Any prefix-based test skips them.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Core = 362,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    Refresh = 363,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    QuickLaunch = 364,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    ArrangeQuickLaunch = 365,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    ActiveCompany = 366,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    ChangeCompany = 367,

    /// <summary>
    /// ProcessPayment (368) is a different value from COMMAND_MakePayment (129), which is reached
    /// as MakePaymentForm. ProcessIVRPayment is 369.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ProcessPayment = 368,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    ProcessIVRPayment = 369,

    /// <summary>
    /// ReportAddress through ReportFine are distinct from every COMMAND_Report member and from the
    /// alias Report, which is 17. For example, ReportTax is 375, while TaxReport is 327.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ReportAddress = 370,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    ReportPeopleOrg = 371,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    ReportPolicy = 372,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    ReportServicePotholeSR = 373,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    ReportLicensing = 374,

    [System.Runtime.Serialization.EnumMemberAttribute()]
    ReportTax = 375,

    /// <summary>
    /// ReportFine is 376, the highest value of any member.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ReportFine = 376,

    // The names the client's command managers and menu code give the entries above. They are
    // aliases, not contract members, so an entry still travels under its name above. The stock
    // commands are named as MenuCommand | <entry>, which gives their numbers 272 to 275.
    MiscFeesList = COMMAND_NewMiscellaneous,
    /// <summary>
    /// An alias is the same value under another name, so entry == Adjustments is true exactly when
    /// entry == COMMAND_NewAdjustment. Enum.Parse accepts the alias text, but the data contract
    /// serializer does not read that text from a peer, because only EnumMember names are contract
    /// values.
    /// </summary>
    Adjustments = COMMAND_NewAdjustment,
    CodeLibrary_StateList = COMMAND_NewState,
    CompanyList = COMMAND_NewCompany,
    FileCloseActiveForm = COMMAND_CloseActiveForm,
    FileCloseAllForms = COMMAND_CloseAllForms,
    FilePrintScreen = COMMAND_PrintScreen,
    FilePrintScreenOptionClipboard = COMMAND_Screenshot_Clipboard,
    FilePrintScreenOptionSaveFile = COMMAND_Screenshot_SaveToFile,
    FileChangePassword = COMMAND_ChangePassword,
    ViewShowUserInfoBorder = CHECKBOX_ShowUserInfoPane,
    /// <summary>
    /// FileLogOff and Logout, near the end, both equal 38. A dictionary keyed by this enum treats
    /// them as one key, so adding both throws for the duplicate.
    /// </summary>
    FileLogOff = COMMAND_LogoffUser,
    FileExit = COMMAND_ExitApplication,
    EcoderStatus = COMMAND_ReportECoder,
    MeterChangeOutReport = COMMAND_ReportMeterChangeOut,
    MeterListCommand = COMMAND_ReportMeterList,
    MeterInventoryListCommand = COMMAND_ReportMeterInventoryList,
    MeterAgingReportCommand = COMMAND_MeterAgingReport,
    BackFlowListCommand = COMMAND_ReportBackflowList,
    MissingMeterReport = COMMAND_ReportMissingMeterList,
    Email = COMMAND_Email,
    SetupOptions = COMMAND_UMSOptions,
    CustomizeMenu = COMMAND_CustomizeMenu,
    /// <summary>
    /// Both this alias and CustomizeMenu resolve to 227. Enum.GetNames lists all three names for
    /// 227, while Enum.GetValues returns 227 once for each of them.
    /// </summary>
    UMSMenusCustomizeMenu = COMMAND_CustomizeMenu,
    CollectionNoticeReport = COMMAND_ReportCollectionNotice,
    LienNoticeReport = COMMAND_ReportLienNotice,
    PenaltyNoticeReport = COMMAND_ReportPenaltyNotice,
    ReturnCheckNoticeReport = COMMAND_ReportReturnCheckNotice,
    ShutOffNoticeReport = COMMAND_ReportShutOffNotice,
    PaymentArrangementNotice = COMMAND_ReportPaymentArrangementNotice,
    InterestNoticeReport = COMMAND_ReportInterestNotice,
    LienReleaseNotice = COMMAND_ReportLienReleaseNotice,
    YearlyWaterBudgetLetter = COMMAND_ReportYearlyWaterBudgetLetter,
    UnitListingReport = COMMAND_ReportRUBSUnitListing,
    DemographicListReport = COMMAND_ReportRUBSDemographicList,
    YearlyUsageSummaryReport = COMMAND_ReportRUBSYearlyUsageSummary,
    AccountHistoryCommand = COMMAND_ReportAccountHistory,
    AverageUsageListCommand = COMMAND_ReportAverageUsageList,
    AverageChargeListCommand = COMMAND_ReportAverageChargeList,
    ConsumptionHistoryCommand = COMMAND_ReportConsumptionHistory,
    ContractBalanceReportCommand = COMMAND_ReportContractBalanceReport,
    CustomerPaymentHistoryCommand = COMMAND_ReportCustomerPaymentHistory,
    MeterReadingHistoryCommand = COMMAND_ReportMeterReadingHistory,
    UsageGroupingCommand = COMMAND_ReportUsageGrouping,
    ServiceOrderHistoryCommand = COMMAND_ReportServiceOrderHistory,
    MFIHistory = COMMAND_ReportMultipleFixedItemHistory,
    MoveOutReportCommand = COMMAND_MoveOutReport,
    CustomerChangeHistoryCommand = COMMAND_CustomerChangeHistory,
    PaymentReconciliationReportCommand = COMMAND_PaymentReconciliationReport,
    RateStudyCommand = COMMAND_ReportRateStudy,
    DepositTransferHistoryCommand = COMMAND_DepositTransferHistoryReport,
    AuditHistoryCommand = COMMAND_AuditHistoryReport,
    CodeLibraryBillPeriod = COMMAND_LookupBillPeriod,
    CodeLibraryCycle = COMMAND_LookupCycle,
    CodeLibraryRoute = COMMAND_LookupRoute,
    CodeLibraryAdjustmentReason = COMMAND_LookupAdjustmentReason,
    CodeLibraryBank = COMMAND_LookupBankCode,
    CodeLibraryMeterSituationCode = COMMAND_LookupMeterSituationCode,
    CodeLibraryMultipleFixedItem = COMMAND_LookupMultipleFixedItem,
    CodeLibraryTestingCompany = COMMAND_LookupTestingCompany,
    /// <summary>
    /// CodeLibraryTester is 232, outside the 87 to 100 lookup run, so a range check on that run
    /// misses it.
    /// </summary>
    CodeLibraryTester = COMMAND_LookupTesters,
    CodeLibraryUserDefinedCode = COMMAND_LookupUserDefinedCode,
    CodeLibraryServiceOrderCategory = COMMAND_LookupServiceOrderCategory,
    CodeLibraryServiceOrderCode = COMMAND_LookupServiceOrderCode,
    CodeLibraryServiceOrderTemplate = COMMAND_LookupServiceOrderTemplates,
    CodeLibraryCompanyNoteCategory = COMMAND_LookupCompanyNoteCategory,
    CodeLibraryCustomerNoteType = COMMAND_SetupCustomerNoteType,
    CodeLibraryContactType = COMMAND_SetupContactType,
    CodeLibrarySetupLocationTemplates = COMMAND_SetupLocationTemplates,
    BillingExceptions = COMMAND_ReportBillingExceptions,
    MeterException = COMMAND_ReportMeterExceptions,
    ExemptionList = COMMAND_ExemptionListReport,
    AdjustedPriorReadsReport = COMMAND_ReportAdjustedPriorReads,
    SetupConservation = COMMAND_SetupConservation,
    CalculateConservation = COMMAND_ConservationCalcuation,
    SetupCompany = COMMAND_SetupCompany,
    SetupServiceCategory = COMMAND_SetupServiceCategory,
    SetupServices = COMMAND_SetupServices,
    SetupCountry = COMMAND_SetupCountry,
    SetupCounty = COMMAND_SetupCounty,
    SetupStateCountryAssociation = COMMAND_SetupStateAssociation,
    SetupSecurity = COMMAND_SetupSecurity,
    SetupRevenueClass = COMMAND_SetupRevenueClass,
    SetupUnitOfMeasureCommand = COMMAND_SetupUnitOfMeasure,
    InactivateLocationsCommand = COMMAND_InactivateLocations,
    SetupPaymentGateway = COMMAND_SetupPaymentGateways,
    SetupMailServers = COMMAND_SetupMailServers,
    SetupReportAssociation = COMMAND_SetupReportAssociation,
    SetupCustomReports = COMMAND_SetupCustomReports,
    SetupEndorsement = COMMAND_SetupEndorsement,
    SetupCustomFields = COMMAND_SetupCustomFields,
    ApplicationSetup = COMMAND_ApplicationSetupWizard,
    ConfigureVOIP = COMMAND_ConfigureVOIP,
    ConfigureCallRecorder = COMMAND_ConfigureCallRecorder,
    SetupPaymentMethods = COMMAND_SetupPaymentMethods,
    SetupAccountStatus = COMMAND_SetupAccountStatus,
    SetupCustomizeCustomerControlPanel = COMMAND_CustomizeCustomerControlPanel,
    ConfigureSoftwareUpdates = COMMAND_ConfigureSoftwareUpdates,
    SetupOSGThirdPartyPrintCommand = COMMAND_SetupOSGThirdPartyPrint,
    PaymentServicesDashboard = COMMAND_PaymentServicesDashboard,
    BillRegisterReport = COMMAND_ReportBillRegister,
    CollectionRegisterReport = COMMAND_ReportCollectionRegister,
    DepositRegisterReport = COMMAND_ReportDepositRegister,
    RevenueClassTotalsReport = COMMAND_ReportRevenueClassTotals,
    ChargeRegisterReport = COMMAND_ReportChargeRegister,
    DelinquentRegisterReport = COMMAND_ReportDelinqRegister,
    Cut = COMMAND_Cut,
    Copy = COMMAND_Copy,
    Paste = COMMAND_Paste,
    HelpUMSCommand = COMMAND_UMSonNORDABEX,
    CheckForUpdatesCommand = COMMAND_ConfigureUpdates,
    HelpUpdatesCommand = COMMAND_CheckForUpdates,
    HelpContactUsCommand = COMMAND_ContactUMS,
    HelpAboutCommand = COMMAND_AboutUMS,
    RemoteAssistanceCommand = COMMAND_RemoteAssistance,
    ReleaseNotesCommand = COMMAND_ReleaseNotes,
    WebUserGuideCommand = CommandWebUserGuide,
    HelpUserVoiceCommand = COMMAND_UserVoice,
    HelpZendeskCommand = COMMAND_Zendesk,
    HelpStatusPageCommand = COMMAND_StatusPage,
    ManageServiceOrders = COMMAND_ServiceOrders,
    WorkOrderInterfaceControlPanel = COMMAND_WorkOrderInterface,
    SetupInventory = COMMAND_Inventory,
    ManageBackflowTestResultFileImports = COMMAND_BackflowTestResultControlPanel,
    ImportCASSData = COMMAND_ImportCASS,
    ExportCASSData = COMMAND_ExportCASS,
    AddressCorrection = COMMAND_AddressCorrection,
    ManageApprovals = COMMAND_CommunityApprovalManager,
    SetupCommunity = COMMAND_SetupCommunity,
    DataExchange = COMMAND_CommunityDataExchange,
    MassRateCodeChange = COMMAND_MassChangeOfRateCodes,
    ControlPanel = COMMAND_ControlPanel,
    AccountWizard = COMMAND_AccountWizard,
    FinalBillWizard = COMMAND_FinalBillWizard,
    MassChangeForwardBillCreateStatus = COMMAND_MassChangeOfServiceStatus,
    MassAddOfService = COMMAND_MassAddOfService,
    UsageBasedRateChanger = COMMAND_UsageBasedRateChanger,
    RouteChangeWizard = CommandRouteChangeWizard,
    AutomatedFileExchangeScheduling = COMMAND_AutomatedFileExchange,
    ImportCustomersToTwilio = COMMAND_ImportCustomersToTwilio,
    AssignReportsToUsers = COMMAND_AssignUserReportsCommand,
    PrepareForMeterReads = COMMAND_PrepareMeterReads,
    ImportMeterReads = COMMAND_ImportMeterReads,
    MakeCorrectionsToReadingDates = COMMAND_MakeCorrectsToReadingDates,
    ResequenceRoute = COMMAND_ResequenceRoute,
    ProcessBills = COMMAND_ProcessBills,
    ProcessDeposits = COMMAND_ProcessDeposits,
    CreateDelinquency = COMMAND_CreateDelinquency,
    AccountLevelBudgets = COMMAND_AccountLevelBudgets,
    GenerealLedgerSetupChartOfAccounts = COMMAND_GLChartOfAccounts,
    GenerealLedgerSetupCode = COMMAND_GLCodeGroups,
    SetupQuickbooksOnline = COMMAND_QuickbooksOnline,
    CustomerContactList = COMMAND_ReportCustomerContactList,
    CustomerList = COMMAND_ReportCustomerList,
    CustomerNotesList = COMMAND_ReportCustomerNotes,
    LocationCurrentCustomerList = COMMAND_ReportLocationCurrentCustomerList,
    EmergencyContactList = COMMAND_ReportEmergencyContactList,
    SpecialConditionList = COMMAND_ReportSpecialConditionList,
    DeletedPaymentList = COMMAND_ReportDeletedPaymentListCommand,
    LocationNotesList = COMMAND_ReportLocationNotes,
    LocationServicesList = COMMAND_ReportLocationServicesList,
    LocationContactList = COMMAND_ReportLocationContactsList,
    LocationVacantList = COMMAND_ReportLocationVacantList,
    /// <summary>
    /// MailingLabels is 177. It is different from MailingLabelsReport (18) and from
    /// COMMAND_MailingLabelsMerge (274), which is 256 | 18.
    /// </summary>
    MailingLabels = COMMAND_ReportMailingLabels,
    MultipleFixedItemList = COMMAND_ReportMultipleFixedItemList,
    MultiplePropertyGroupingList = COMMAND_ReportMultiplePropertyGroupingList,
    RateCodeList = COMMAND_ReportRateCodeList,
    WorkOrderList = COMMAND_ReportServiceOrderList,
    BankList = COMMAND_ReportBankList,
    AutoPaymentReport = COMMAND_ReportAutoPayment,
    ResidentEBillRecurringList = COMMAND_ReportResidentEBillRecurringList,
    GLChartOfAccountsList = COMMAND_ReportGLChartOfAccountsList,
    GLCodeGroupReport = COMMAND_ReportGLCodeGroupList,
    GLCodeAssignmentsReport = COMMAND_ReportGLCodeAssignmentList,
    MissingServicesReport = COMMAND_ReportMissingServicesList,
    RefundList = COMMAND_ReportRefundList,
    RebateReport = COMMAND_ReportRebate,
    InventoryList = CommandInventoryList,
    AccountInactivity = COMMAND_AccountInactivity,
    CYLAVELUserList = COMMAND_CYLAVELUserList,
    CommunicationPreferencesReport = COMMAND_CommunicationPreferencesReport,
    /// <summary>
    /// SetupAdjustmentCommand is 131, while the alias Adjustments, near the top of this list, is
    /// 44.
    /// </summary>
    SetupAdjustmentCommand = COMMAND_Adjustments,
    MiscellaneousFeesCommand = COMMAND_MiscFees,
    MiscTransactionsWizard = COMMAND_MiscWizard,
    NSFsWizardCommand = COMMAND_NSFs,
    ReversalsWizardCommand = COMMAND_Reversals,
    RefundProcessWizardCommand = COMMAND_RefundProcessWizard,
    RefundsCommand = COMMAND_Refunds,
    ReinstateBadDebtCommand = COMMAND_ReinstateBadDebt,
    RefundCheckCommand = COMMAND_RefundCheck,
    ConvertSOCToSCCommand = COMMAND_ConvertSOCToOC,
    TransferBalanceCommand = COMMAND_TransferBalance,
    TransactionReversalCommand = COMMAND_TransactionReversal,
    CustomerMaintenanceWizard = COMMAND_CustomerContactWizard,
    ConfigureAMRTypeCommand = CommandAmrConfiguration,
    SetupFileConfigurationCommand = CommandSetupFileConfigurations,
    MassAddDepositWizard = COMMAND_MassAddDepositWizard,
    PerformanceCenterCommand = COMMAND_PerformanceCenter,
    LastSearchCommand = COMMAND_LastSearch,
    MassAddUDCWizard = COMMAND_MassAddUDC,
    AccountsReceivableSummary = COMMAND_ReportAccountReceivableSummary,
    AgedReceivables = COMMAND_ReportAgedReceivablesSummary,
    BatchTotals = COMMAND_ReportBatchTotals,
    BadDebtWriteOffList = COMMAND_ReportBadDebtWriteOffList,
    BudgetBillingReconciliation = COMMAND_ReportBudgetBillingReconciliation,
    OpenBalances = COMMAND_ReportOpenBalances,
    PostingTotals = COMMAND_ReportPostingTotals,
    PrePostingReport = COMMAND_ReportPrePostingFinancialsReview,
    TransactionList = COMMAND_ReportTransactionList,
    GenerealLedgerReport = COMMAND_ReportGeneralLedger,
    CreditReview = COMMAND_ReportCreditReview,
    OperationsSummaryReport = COMMAND_ReportOperationsSummary,
    WriteOffBalance = COMMAND_ReportWriteOffBalance,
    BalanceCashDrawer = COMMAND_ReportBalanceCashDrawer,
    LienReleased = COMMAND_ReportLiensReleased,
    UtilityBillingOverride = COMMAND_ReportUtilityBillingOverride,
    EnhancedGLReport = COMMAND_ReportEnhancedGL,
    MiscDetailReport = COMMAND_ReportMiscDetail,
    TaxReport = COMMAND_TaxReport,
    BackdatedTransactionVisualizer = COMMAND_BackdatedTransactionsReport,
    AdjustmentsReport = COMMAND_AdjustmentsReport,
    PaymentArrangements = COMMAND_PaymentArrangementsReport,
    /// <summary>
    /// Besides covering 66 to 86, the ROOT-prefixed aliases reach 60, 229 to 231, 246, 247, 255,
    /// 257, 259, 261, 267, 285, 287 to 290, 300, 301, 318, 323, 325, 326, 339 and 350. PhoneTypes
    /// at 328 has no ROOT prefix.
    /// </summary>
    ROOTConnectionsConfigurationUserAccountsUsageVariance = COMMAND_CompanyUsageVariance,
    ROOTAccountsInfoTaxCodes = COMMAND_CompanyTaxCodes,
    ROOTAccountsInfoPenaltyInterests = COMMAND_CompanyDeliquency,
    ROOTAccountsInfoRefundableDeposits = COMMAND_CompanyDeposits,
    ROOTAccountsInfoPaymentDiscounts = COMMAND_CompanyPaymentDiscount,
    ROOTAccountsInfoRecurringItems = COMMAND_CompanyRecurringItems,
    ROOTAccountsInfoLienCodes = COMMAND_CompanyLienCodes,
    ROOTAccountsInfoPaymentPlans = COMMAND_CompanyPaymentPlan,
    ROOTAccountsInfoPayoffPriorities = COMMAND_CompanyPayoffOrder,
    ROOTConnectionsCalcMetSetupFactorTypes = COMMAND_CompanyUsageFactorType,
    ROOTConnectionsCalcMetSetupFactors = COMMAND_CompanyUsageFactor,
    ROOTRates = COMMAND_CompanyRates,
    ROOTAccountsInfoNSFFees = COMMAND_CompanyNSFCode,
    ROOTAccountsInfoMiscFees = COMMAND_CompanyMiscFeeCode,
    ROOTAccountsInfoCollectionFees = COMMAND_CompanyCollectionCode,
    ROOTAccountsInfoConvenienceFees = COMMAND_CompanyServiceFee,
    ROOTAccountsInfoDailyAverageTemperature = COMMAND_AverageTemperature,
    ROOTAccountsInfoCompanyNotes = COMMAND_CompanyNotes,
    ROOTConnectionsConfigurationOptionsDocumentTypes = COMMAND_CompanyDocumentTypes,
    ROOTAccountsInfoPreferredDates = COMMAND_CompanyPreferredDates,
    ROOTAccountsInfoPaymentDraftConfiguration = COMMAND_ACH,
    ROOTConnectionsConfigurationOptionsEmailSMSTemplate = COMMAND_CompanyMessageTemplate,
    ROOTConnectionsConfigurationOptionsFieldAgentManageBroadcasts = COMMAND_CompanyManageBroadcasts,
    ROOTReports_AccountsInfoFieldAgentContactHistory = COMMAND_AMSCallStatusList,
    ROOTConfigurationConfigureStatements = COMMAND_ConfigureStatements,
    ROOTAccountsInfoPostingDateRange = COMMAND_PostingDateRange,
    ROOTAccountsInfoDeferredCharges = COMMAND_SetupDeferredCharge,
    ROOTAccountsInfoReadingExceptionSuppression = COMMAND_ReadingExceptionSuppression,
    ROOTConnectionsConfigurationSpecialConditions = COMMAND_SetupSpecialConditions,
    ROOTConfigurationOptionsChallengeQuestions = COMMAND_SetupChallengeQuestion,
    ROOTConnectionsConfigurationOptionsStock = COMMAND_SetupComanyStockOptions,
    ROOTConfigurationConfigurePortal = COMMAND_PortalConfiguration,
    ROOTConnectionsConfigurationInventoryItemType = COMMAND_SetupInventoryItemType,
    ROOTConnectionsConfigurationMeterSize = COMMAND_SetupMeterSize,
    ROOTConnectionsConfigurationReadMeasurementType = COMMAND_SetupReadMeasurementType,
    ROOTConnectionsConfigurationManufacturer = COMMAND_SetupManufacturer,
    ROOTConnectionsConfigurationInventoryModel = COMMAND_SetupInventoryModel,
    ROOTConnectionsFormulasDefinitionFormula = COMMAND_SetupFormula,
    ROOTConnectionsFormulasDefinitionVariables = COMMAND_SetupVariables,
    ROOTConnectionsFieldAgentManageSMS = COMMAND_MobileMessagingReport,
    ROOTConnectionsConfigurationOptions = COMMAND_ConfigureEbill,
    ROOTConnectionsConfigurationHazardLevel = COMMAND_HazardLevel,
    ROOTConnectionsConfigurationIsolationCondition = COMMAND_IsolationCondition,
    PhoneTypes = COMMAND_SetupPhoneTypes,
    ROOTCompanyServiceOrderProviders = COMMAND_SetupServiceOrderProviders,
    ROOTConnectionsConfigurationSetupUserReports = COMMAND_SetupUserReportsCommand,
    ConfigureEsriIntegration = COMMAND_ConfigureEsri,
    BatchManagementForm = COMMAND_BatchManagement,
    MakePaymentForm = COMMAND_MakePayment,
    PaymentWizardImportMMD = COMMAND_PaymentWizard,
    GatewaysReconcile = COMMAND_GatewayReconciliation,
    ExpiringRCC = CommandExpiringRecurringCreditCards,
    ViewScheduledACH = COMMAND_ViewScheduledPayments,
    BackflowHistoryReport = COMMAND_ReportBackflowHistory,
    BackflowTestingScheduleReport = COMMAND_ReportBackflowTestingSchedule,
    TesterListReport = COMMAND_ReportTesterList,
    DeviceTestingReport = COMMAND_ReportDeviceTestingSchedule,
    DeviceTestingHistoryReport = COMMAND_ReportDeviceTestingHistory,
    PostTransactionsForm = COMMAND_PostTransactions,
    GenerateStatementsForm = COMMAND_GenerateStatements,
    ExportGLTransactions = COMMAND_ExportGLTransactions,
    SetupDemographic = COMMAND_SetupDemographicCategories,
    SetupDemographicItem = COMMAND_SetupDemographicItems,
    /// <summary>
    /// Window is 11 and WindowCustomReportEntry is 33, both reserved popups. These are written as
    /// RESERVEDPOPUP_Windows and RESERVEDPOPUP_CustomReports on the wire.
    /// </summary>
    Window = RESERVEDPOPUP_Windows,
    WindowCustomReportEntry = RESERVEDPOPUP_CustomReports,
    Logout = COMMAND_LogoffUser,
    /// <summary>
    /// These four aliases cover 16 to 19, the values whose OR with MenuCommand gives 272 to 275.
    /// </summary>
    Advanced = POPUP_ParentMenu13,
    Report = POPUP_ParentMenu14,
    MailingLabelsReport = POPUP_ParentMenu15,
    CountSharesReport = POPUP_ParentMenu16,
    /// <summary>
    /// OR with 256 adds 256 only to values below 256. MenuCommand | POPUP_ParentMenu1 is 257, which
    /// is COMMAND_ReadingExceptionSuppression, and MenuCommand |
    /// COMMAND_ReadingExceptionSuppression stays 257. The enum has no Flags attribute, so an OR
    /// result that matches no member prints as digits and cannot be serialized.
    /// </summary>
    MenuCommand = POPUP_ParentMenu24,
}
