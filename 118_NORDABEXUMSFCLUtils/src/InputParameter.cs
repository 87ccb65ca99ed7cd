/*
 * Supplies fixed parameter-name strings through static read-only getters on one struct, so callers
 * write InputParameter.CustomerID instead of typing the literal "@i_CustomerID" at each call site.
 * Each getter returns the same string literal on every call; the getters share no state and need
 * no setup, so they can be read in any order from first use. Almost every value is "@i_" followed
 * by text close to the member name, but that text is typed out by hand for each member, not
 * derived from the name. As a result some members return text that differs from their own name,
 * and a few pairs of members return identical text.
 */
using System.Collections.Generic;
using System.ComponentModel;

  #region Namespace
  namespace NORDABEX.UMS.FCL.Utils
  {

  // InputParameter List
    public struct InputParameter
  {
      //Please Add the Parameter List in Alphabetical Order

      public static string Mode { get => "@i_Mode"; }
      public static string CompanyID { get => "@i_CompanyID"; }
      /// <summary>
      /// Customer identifiers come under several members with different text: CustomerID,
      /// CurrentCustomerID, ToCustomerID, FromCustomerID, OldCustomerID, NewCustomerID and
      /// MoveInCustomerID. Choosing the wrong one still compiles and simply sends a different name,
      /// so the choice has to be checked by reading, not left to the compiler.
      /// </summary>
      public static string CustomerID { get => "@i_CustomerID"; }
      /// <summary>
      /// Because these are properties rather than const fields, a member such as ContactID cannot
      /// be used as a switch case label, an attribute argument or an optional parameter default,
      /// since all three require a compile-time constant; code needing that would have to repeat
      /// the literal.
      /// </summary>
      public static string ContactID { get => "@i_ContactID"; }
      public static string PersonID { get => "@i_PersonID"; }
      public static string PersonType { get => "@i_PersonType"; }
      public static string LocationID { get => "@i_LocationID"; }
      public static string TranMasterID { get => "@i_TranMasterID"; }
      public static string BillDate { get => "@i_BillDate"; }
      public static string SessionID { get => "@i_SessionID"; }
      /// <summary>
      /// MinAdvanceDate is one of many Min/Max names (MinPastDue, MinAmount, MaxAmount, MinUsage,
      /// MaxUsage and others); each returns its own literal and there is no shared prefix constant
      /// among them.
      /// </summary>
      public static string MinAdvanceDate { get => "@i_MinAdvanceDate"; }
      public static string EndReadDate { get => "@i_EndReadDate"; }
      public static string CyclePeriodID { get => "@i_CyclePeriodID"; }
      public static string UserAltered { get => "@i_UserAltered"; }
      public static string DelinquencyType { get => "@i_DelinquencyType"; }
      public static string ChargesDueBefore { get => "@i_ChargesDueBefore"; }
      public static string DaysPastDue { get => "@i_DaysPastDue"; }
      public static string IncludeUnPosted { get => "@i_IncludeUnPosted"; }
      /// <summary>
      /// TranSaleID is its own literal and shares only the "Tran" stem with TranID, TranDate,
      /// TranMasterID and TranTypeID.
      /// </summary>
      public static string TranSaleID { get => "@i_TranSaleID"; }
      public static string CollectionCoID { get => "@i_CollectionCoID"; }
      public static string Pennies { get => "@i_Pennies"; }
      public static string IncludeType { get => "@i_IncludeType"; }
      public static string MinPastDue { get => "@i_MinPastDue"; }
      public static string TranDate { get => "@i_TranDate"; }
      public static string ExternalTaxStatusID { get => "@i_ExternalTaxStatusID"; }
      public static string LimitOption { get => "@i_LimitOption"; }
      public static string Params { get => "@i_Params"; }
      public static string OrderBy { get => "@i_OrderBy"; }
      public static string IsServiceAddress { get => "@i_IsServiceAddress"; }
      public static string EntityType { get => "@i_EntityType"; }
      public static string AddressID { get => "@i_AddressID"; }
      public static string GeoCode { get => "@i_GeoCode"; }
      public static string TranID { get => "@i_TranID"; }
      public static string TaxAmount { get => "@i_TaxAmount"; }
      public static string TaxName { get => "@i_TaxName"; }
      /// <summary>
      /// IsTaxSummary and IsTaxServiceLevel return distinct texts; neither is derived from the
      /// other.
      /// </summary>
      public static string IsTaxSummary { get => "@i_IsTaxSummary"; }
      public static string IsTaxServiceLevel { get => "@i_IsTaxServiceLevel"; }
      public static string IdentifierID { get => "@i_IdentifierID"; }
      public static string IsSessionFilter { get => "@i_IsSessionFilter"; }
      /// <summary>
      /// TranMasterXML and CustomerXML use uppercase "XML" in both name and text, while most
      /// XML-suffixed members here, such as InterestTiersXml, use "Xml". The casing of the suffix
      /// must be copied from the existing member rather than assumed from a neighbour.
      /// </summary>
      public static string TranMasterXML { get => "@i_TranMasterXML"; }
      public static string WillCreateGLEntries { get => "@i_WillCreateGLEntries"; }
      public static string FromDate { get => "@i_FromDate"; }
      public static string ThroughDate { get => "@i_ThroughDate"; }
      public static string ToDate { get => "@i_ToDate"; }
      public static string WorkOrder { get => "@i_WorkOrder"; }
      public static string WorkOrderAssignmentID { get => "@i_WorkOrderAssignmentID"; }
      /// <summary>
      /// AssignedToID and WorkOrderAssignToID both relate assignment to a target but return
      /// different strings; AssignedByID further down is a third, separate name.
      /// </summary>
      public static string AssignedToID { get => "@i_AssignedToID"; }
      public static string WorkOrderAssignToID { get => "@i_WorkOrderAssignToID"; }
      public static string WorkOrderTypeID { get => "@i_WorkOrderTypeID"; }
      /// <summary>
      /// Dates and times are supplied under separate names: DateIssued with TimeIssued,
      /// DateScheduled with TimeScheduled and DateComplete with TimeComplete. DateDue has no
      /// matching time member in this struct.
      /// </summary>
      public static string DateIssued { get => "@i_DateIssued"; }
      public static string TimeIssued { get => "@i_TimeIssued"; }
      public static string DateScheduled { get => "@i_DateScheduled"; }
      public static string TimeScheduled { get => "@i_TimeScheduled"; }
      public static string DateDue { get => "@i_DateDue"; }
      public static string DateComplete { get => "@i_DateComplete"; }
      public static string TimeComplete { get => "@i_TimeComplete"; }
      public static string OpenComment { get => "@i_OpenComment"; }
      public static string CloseComment { get => "@i_CloseComment"; }
      public static string AssignedByID { get => "@i_AssignedByID"; }
      public static string RequestedBy { get => "@i_RequestedBy"; }
      /// <summary>
      /// IsOpen and IsPending are separate flag names; IsOpenCredit further down is yet another
      /// literal that merely starts with the same letters.
      /// </summary>
      public static string IsOpen { get => "@i_IsOpen"; }
      public static string IsPending { get => "@i_IsPending"; }
      /// <summary>
      /// WOGenProcessID and WOProcessID return different text even though they share the "WO"
      /// prefix.
      /// </summary>
      public static string WOGenProcessID { get => "@i_WOGenProcessID"; }
      public static string RowVersion { get => "@i_RowVersion"; }
      public static string WOProcessID { get => "@i_WOProcessID"; }
      public static string Comment { get => "@i_Comment"; }
      public static string AdjustmentReasonID { get => "@i_AdjustmentReasonID"; }
      public static string IsOpenCredit { get => "@i_IsOpenCredit"; }
      /// <summary>
      /// AdjustmentXML uses uppercase "XML" in both member name and text, matching CustomerXML and
      /// TranMasterXML but not the "Xml" members.
      /// </summary>
      public static string AdjustmentXML { get => "@i_AdjustmentXML"; }
      public static string ToCustomerID { get => "@i_ToCustomerID"; }
      public static string ToLocationID { get => "@i_ToLocationID"; }
      public static string FromCustomerID { get => "@i_FromCustomerID"; }
      public static string FromLocationID { get => "@i_FromLocationID"; }
      public static string WorkOrderDetail { get => "@i_WorkOrderDetail"; }
      /// <summary>
      /// ShutOffFrom and ShutOffTo keep an uppercase "O" in "ShutOff" in both name and text;
      /// IsExemptShutoff and RestrictPaymentsOnShutoffAcc use lowercase "off", so this casing is
      /// not uniform across the struct.
      /// </summary>
      public static string ShutOffFrom { get => "@i_ShutOffFrom"; }
      public static string ShutOffTo { get => "@i_ShutOffTo"; }
      public static string CustomerXML { get => "@i_CustomerXML"; }
      public static string PayMasterID { get => "@i_PayMasterID"; }
      public static string AsOfDate { get => "@i_AsOfDate"; }
      public static string SourceID { get => "@i_SourceID"; }
      public static string AccountingID { get => "@i_AccountingID"; }
      public static string FilterType { get => "@i_FilterType"; }
      public static string ExportOption { get => "@i_ExportOption"; }
      public static string LedgerID { get => "@i_LedgerID"; }
      public static string UMSCompanyID { get => "@i_UMSCompanyID"; }
      public static string CYMACompanyID { get => "@i_CYMACompanyID"; }
      public static string CYMADataPath { get => "@i_CYMADataPath"; }
      public static string CYMAJournalName { get => "@i_CYMAJournalName"; }
      public static string UseCYMAAuthentication { get => "@i_UseCYMAAuthentication"; }
      public static string UseClear { get => "@i_UseClear"; }
      public static string Version_No { get => "@i_Version_No"; }
      public static string MFICode { get => "@i_MFICode"; }
      public static string LocationNo { get => "@i_LocationNo"; }
      public static string CustomerType { get => "@i_CustomerType"; }
      public static string CommunityID { get => "@i_CommunityID"; }
      /// <summary>
      /// CommunityID returns a single-ID name, Communities a plural name, and IsCommunity a flag
      /// name; the three texts are all different.
      /// </summary>
      public static string Communities { get => "@i_Communities"; }
      public static string IsActive { get => "@i_IsActive"; }
      public static string UserIdNo { get => "@i_UserIDNo"; }
      public static string ActivityID { get => "@i_ActivityID"; }
      public static string MinimumPermissionID { get => "@i_MinimumPermissionID"; }
      public static string PaymentDate { get => "@i_PaymentDate"; }
      public static string PayMethodID { get => "@i_PayMethodID"; }
      public static string BatchID { get => "@i_BatchID"; }
      public static string BatchDate { get => "@i_BatchDate"; }
      public static string RecPayId { get => "@i_RecPayId"; }
      public static string Authorization { get => "@i_Authorization"; }
      public static string TestModePayment { get => "@i_TestModePayment"; }
      public static string Amount { get => "@i_Amount"; }
      public static string TransactionID { get => "@i_TransactionID"; }
      public static string ServiceFee { get => "@i_ServiceFee"; }
      public static string IncludeInactives { get => "@i_IncludeInactives"; }
      public static string IsExternalDatabaseConnection { get => "@i_IsExternalDatabaseConnection"; }
      public static string InvokableOnly { get => "@i_InvokableOnly"; }
      public static string DepositTypeID { get => "@i_DepositTypeID"; }
      public static string IsIncrease { get => "@i_IsIncrease"; }
      public static string DepositCode { get => "@i_DepositCode"; }
      public static string GLCodeID { get => "@i_GLCodeID"; }
      public static string InterestApplicationID { get => "@i_InterestApplicationID"; }
      public static string DepositRefundTypeID { get => "@i_DepositRefundTypeID"; }
      public static string Deposit { get => "@i_Deposit"; }
      public static string DepositCost { get => "@i_DepositCost"; }
      /// <summary>
      /// RefundDays, RefundFixedCost and RefundPercent return three distinct names; FixedAmount and
      /// FeePercent, declared later, are again different strings.
      /// </summary>
      public static string RefundDays { get => "@i_RefundDays"; }
      public static string RefundFixedCost { get => "@i_RefundFixedCost"; }
      public static string RefundPercent { get => "@i_RefundPercent"; }
      public static string InterestDays { get => "@i_InterestDays"; }
      public static string IsCompound { get => "@i_IsCompound"; }
      public static string WillCEAOC { get => "@i_WillCEAOC"; }
      /// <summary>
      /// InterestTiersXml, InterestExceptionsXml, RefundExceptionsXml and InterestServiceXml all
      /// end in "Xml" with lowercase "ml" in both name and text.
      /// </summary>
      public static string InterestTiersXml { get => "@i_InterestTiersXml"; }
      public static string InterestExceptionsXml { get => "@i_InterestExceptionsXml"; }
      public static string RefundExceptionsXml { get => "@i_RefundExceptionsXml"; }
      public static string InterestServiceXml { get => "@i_InterestServiceXml"; }
      public static string DepositID { get => "@i_DepositID"; }
      public static string DepositNo { get => "@i_DepositNo"; }
      public static string DepositMasterID { get => "@i_DepositMasterID"; }
      public static string DepositDate { get => "@i_DepositDate"; }
      public static string InitialDepositAmount { get => "@i_InitialDepositAmount"; }
      public static string LastInterestDate { get => "@i_LastInterestDate"; }
      /// <summary>
      /// DepositMasterRowVersion and DepositArrangementRowVersion return different texts, so the
      /// row version sent must use the member matching the record kind.
      /// </summary>
      public static string DepositMasterRowVersion { get => "@i_DepositMasterRowVersion"; }
      public static string IsDepositArrangement { get => "@i_IsDepositArrangement"; }
      public static string InstallmentCount { get => "@i_InstallmentCount"; }
      public static string IsDueWithRegularBill { get => "@i_IsDueWithRegularBill"; }
      public static string ArrangementFrequencyID { get => "@i_ArrangementFrequencyID"; }
      public static string StartDate { get => "@i_StartDate"; }
      public static string EndDate { get => "@i_EndDate"; }
      public static string DepositArrangementRowVersion { get => "@i_DepositArrangementRowVersion"; }
      /// <summary>
      /// UserIDNo returns the same text as UserIdNo above; the second member changes nothing about
      /// the returned string, only which identifier the caller writes.
      /// </summary>
      public static string UserIDNo { get => "@i_UserIDNo"; }
      public static string PreferenceXml { get => "@PreferenceXML"; }
      public static string ConstType { get => "@i_ConstType"; }
      public static string UnrestrictedByUserOrBatch { get => "@i_UnrestrictedByUserOrBatch"; }
      public static string UserID { get => "@i_UserID"; }
      public static string WhereClause { get => "@i_WhereClause"; }
      public static string TransType { get => "@i_TransType"; }
      public static string TransactionsSortID { get => "@i_TransactionsSortID"; }
      public static string IsDeposit { get => "@i_IsDeposit"; }
      public static string Declaration { get => "@i_Declaration"; }
      public static string SetStmt { get => "@i_SetStmt"; }
      public static string FilterCondition { get => "@i_FilterCondition"; }
      public static string DepositDeclaration { get => "@i_DepositDeclaration"; }
      public static string DepositSetStmt { get => "@i_DepositSetStmt"; }
      public static string DepositFilterCondition { get => "@i_DepositFilterCondition"; }
      public static string TransactionOption { get => "@i_TransactionOption"; }
      /// <summary>
      /// CustLocXml uses the short "CustLoc" stem in both name and text; it does not match
      /// CustomerLocationID or any other longer spelling.
      /// </summary>
      public static string CustLocXml { get => "@i_CustLocXml"; }
      public static string MonthID { get => "@i_MonthID"; }
      public static string IsInterest { get => "@i_IsInterest"; }
      /// <summary>
      /// PrimaryTranMasterID is a separate literal from TranMasterID; the "Primary" prefix also
      /// appears in PrimaryServiceLocationID and PrimaryInventoryItemTypeID, each with its own
      /// text.
      /// </summary>
      public static string PrimaryTranMasterID { get => "@i_PrimaryTranMasterID"; }
      public static string IncludeAllMonths { get => "@i_IncludeAllMonths"; }
      public static string From { get => "@i_From"; }
      public static string To { get => "@i_To"; }
      public static string DateAltered { get => "@i_DateAltered"; }
      public static string IsAutoPost { get => "@i_IsAutoPost"; }
      public static string TransferDate { get => "@i_TransferDate"; }
      public static string DateDeposit { get => "@i_DateDeposit"; }
      public static string LedgerMasterID { get => "@i_LedgerMasterID"; }
      public static string BalanceOptions { get => "@i_BalanceOptions"; }
      public static string NoTransactions { get => "@i_NoTransactions"; }
      public static string TaxExempt { get => "@i_TaxExempt"; }
      public static string IncludeDetails { get => "@i_IncludeDetails"; }
      public static string Description { get => "@i_Description"; }
      public static string EffectiveDate { get => "@i_EffectiveDate"; }
      public static string UsageOverride { get => "@i_UsageOverride"; }
      public static string IsArchived { get => "@i_IsArchived"; }
      public static string RegisterInstallationUsageOverrideID { get => "@i_RegisterInstallationUsageOverrideID"; }
      public static string CalculatePreTax { get => "@i_CalculatePreTax"; }
      public static string PortalRegistrationOptionID { get => "@i_PortalRegistrationOptionID"; }
      public static string CYLAVELConfigID { get => "@i_CYLAVELConfigID"; }
      public static string ConfigFieldsXml { get => "@i_ConfigFieldsXml"; }
      public static string MFItemID { get => "@i_MFItemID"; }
      public static string Quantity { get => "@i_Quantity"; }
      /// <summary>
      /// AmountOverride, IsAmtOverride, AmtOverride and IsAmountOverride all exist with four
      /// different texts; the short "Amt" and long "Amount" forms are not interchangeable.
      /// </summary>
      public static string AmountOverride { get => "@i_AmountOverride"; }
      public static string ServiceLocationID { get => "@i_ServiceLocationID"; }
      public static string ServiceLocationItemID { get => "@i_ServiceLocationItemID"; }
      public static string ServiceID { get => "@i_ServiceID"; }
      /// <summary>
      /// ResetQuantityToZeroOnEveryBill and ResetQuantityToZeroOnFinalBill differ only in the last
      /// word and return two different strings.
      /// </summary>
      public static string ResetQuantityToZeroOnEveryBill { get => "@i_ResetQuantityToZeroOnEveryBill"; }
      public static string IsFinalBill { get => "@i_IsFinalBill"; }
      public static string MoveOutDate { get => "@i_MoveOutDate"; }
      /// <summary>
      /// IsZeroBill, IsFinalBill and IsBudgetBill are three separate flag names;
      /// BillZeroServiceDays and BillZeroMaxUsage put "Zero" after "Bill" instead.
      /// </summary>
      public static string IsZeroBill { get => "@i_IsZeroBill"; }
      public static string WillMoveInOwner { get => "@i_WillMoveInOwner"; }
      public static string FinalBillDate { get => "@i_FinalBillDate"; }
      public static string OwnerIs { get => "@i_OwnerIs"; }
      public static string MakeUtilitiesInactive { get => "@i_MakeUtilitiesInactive"; }
      public static string MoveInCustomerID { get => "@i_MoveInCustomerID"; }
      public static string DepositApplications { get => "@i_DepositApplications"; }
      public static string IsProrateInterest { get => "@i_IsProrateInterest"; }
      public static string IsManualApplication { get => "@i_IsManualApplication"; }
      public static string IsRefund { get => "@i_IsRefund"; }
      public static string ManualAmount { get => "@i_ManualAmount"; }
      public static string MinNoPastDueBills { get => "@i_MinNoPastDueBills"; }
      /// <summary>
      /// AdjAmount and AdjReasonCode use the short "Adj" stem, while AdjustmentReasonID and
      /// AdjustmentXML use the long form; the text follows the member name in each case.
      /// </summary>
      public static string AdjAmount { get => "@i_AdjAmount"; }
      public static string AdjReasonCode { get => "@i_AdjReasonCode"; }
      public static string RateCode { get => "@i_RateCode"; }
      public static string PaymentAmount { get => "@i_PaymentAmount"; }
      public static string PayTranID { get => "@i_PayTranID"; }
      public static string PayDistributionID { get => "@i_PayDistributionID"; }
      public static string PaymentThrough { get => "@i_PaymentThrough"; }
      public static string CalculateServiceFee { get => "@i_CalculateServiceFee"; }
      public static string PayMethodDetailID { get => "@i_PayMethodDetailID"; }
      public static string CustomerLocationID { get => "@i_CustomerLocationID"; }
      public static string ExcludedPayMasterID { get => "@i_ExcludedPayMasterID"; }
      /// <summary>
      /// InventoryItemTypeID, InventoryItemType and InventoryItemTypes differ only in their endings
      /// and return three distinct strings.
      /// </summary>
      public static string InventoryItemTypeID { get => "@i_InventoryItemTypeID"; }
      public static string InventoryItemType { get => "@i_InventoryItemType"; }
      public static string InventoryItemTypes { get => "@i_InventoryItemTypes"; }
      public static string IsSerialized { get => "@i_IsSerialized"; }
      public static string IsMetered { get => "@i_IsMetered"; }
      public static string IsTransmitter { get => "@i_IsTransmitter"; }
      public static string IsBackflow { get => "@i_IsBackflow"; }
      public static string RequireReadingOnChangeOut { get => "@i_RequireReadingOnChangeOut"; }
      public static string IsCompositeItem { get => "@i_IsCompositeItem"; }
      public static string IsApplyModelTestingDefaults { get => "@i_IsApplyModelTestingDefaults"; }
      public static string InventoryModelCustomFieldsXml { get => "@i_InventoryModelCustomFieldsXml"; }
      public static string InventoryItemCustomFieldsXml { get => "@i_InventoryItemCustomFieldsXml"; }
      public static string CustomFieldTableID { get => "@i_CustomFieldTableID"; }
      public static string CustomFieldMastersXml { get => "@i_CustomFieldMastersXml"; }
      public static string MeterSizeID { get => "@i_MeterSizeID"; }
      public static string MeterSizeCode { get => "@i_MeterSizeCode"; }
      public static string MeterSizeDesc { get => "@i_MeterSizeDesc"; }
      public static string ServiceTypeID { get => "@i_ServiceTypeID"; }
      public static string ReadMeasurementTypeID { get => "@i_ReadMeasurementTypeID"; }
      /// <summary>
      /// ReadMeasurementTypeCode and ReadMeasurementTypeDesc pair with ReadMeasurementTypeID; the
      /// numbered ReadMeasurementTypeID1 and ReadMeasurementTypeID2 are further separate names.
      /// </summary>
      public static string ReadMeasurementTypeCode { get => "@i_ReadMeasurementTypeCode"; }
      public static string ReadMeasurementTypeDesc { get => "@i_ReadMeasurementTypeDesc"; }
      public static string ManufacturerID { get => "@i_ManufacturerID"; }
      public static string Manufacturer { get => "@i_Manufacturer"; }
      public static string CompositeItemTemplatesXml { get => "@i_CompositeItemTemplatesXml"; }
      public static string InventoryModelID { get => "@i_InventoryModelID"; }
      public static string InventoryItemID { get => "@i_InventoryItemID"; }
      public static string SerialNo { get => "@i_SerialNo"; }
      public static string StmtDate { get => "@i_StmtDate"; }
      public static string StmtDueDate { get => "@i_StmtDueDate"; }
      public static string DueDate { get => "@i_DueDate"; }
      public static string StmtDate2 { get => "@i_StmtDate2"; }
      public static string StmtTypeID { get => "@i_StmtTypeID"; }
      public static string IsLicensedForDeferredCharges { get => "@i_IsLicensedForDeferredCharges"; }
      public static string ConsumptionAdj { get => "@i_ConsumptionAdj"; }
      public static string ManufacturerSerialNo { get => "@i_ManufacturerSerialNo"; }
      public static string CurrentDispositionID { get => "@i_CurrentDispositionID"; }
      public static string InventoryItemMeterRegisterID { get => "@i_InventoryItemMeterRegisterID"; }
      public static string ReadTypeID { get => "@i_ReadTypeID"; }
      public static string IsMeterOn { get => "@i_IsMeterOn"; }
      public static string InventoryMeterModelRegisterID { get => "@i_InventoryMeterModelRegisterID"; }
      public static string InventoryMeterModelID { get => "@i_InventoryMeterModelID"; }
      public static string RegisterNo { get => "@i_RegisterNo"; }
      public static string MeasureUnitID { get => "@i_MeasureUnitID"; }
      /// <summary>
      /// Dials, Decimals and Multiplier each return one name; UseDials, UseDecimals and
      /// BaseMultiplier, declared later, are distinct strings.
      /// </summary>
      public static string Dials { get => "@i_Dials"; }
      public static string Decimals { get => "@i_Decimals"; }
      public static string Multiplier { get => "@i_Multiplier"; }
      public static string AdjustmentTypeID { get => "@i_AdjustmentTypeID"; }
      public static string IsResetMeter { get => "@i_IsResetMeter"; }
      public static string HasBackflow { get => "@i_HasBackflow"; }
      public static string MeasureUnitTypeID { get => "@i_MeasureUnitTypeID"; }
      public static string IsImport { get => "@i_IsImport"; }
      public static string IsExport { get => "@i_IsExport"; }
      /// <summary>
      /// IsImport, IsExport and IsDirect are separate flag names; Export, ExportOption, ExportType
      /// and ExportConfig are yet other distinct strings.
      /// </summary>
      public static string IsDirect { get => "@i_IsDirect"; }
      public static string InventoryItemNoteID { get => "@i_InventoryItemNoteID"; }
      public static string InventoryItemUDCID { get => "@i_InventoryItemUDCID"; }
      public static string NoteTypeID { get => "@i_NoteTypeID"; }
      public static string NoteForID { get => "@i_NoteForID"; }
      public static string IsSystem { get => "@i_IsSystem"; }
      /// <summary>
      /// NotePrintOnID and PrintOnID return different texts; PrintOnFor and ExcludePrintOnID are
      /// further separate names.
      /// </summary>
      public static string NotePrintOnID { get => "@i_NotePrintOnID"; }
      public static string PriorityID { get => "@i_PriorityID"; }
      public static string InventoryItemStatusID { get => "@i_InventoryItemStatusID"; }
      public static string DispositionID { get => "@i_DispositionID"; }
      public static string InventoryItemTransmitterID { get => "@i_InventoryItemTransmitterID"; }
      /// <summary>
      /// InventoryTransmitterModelID and InventoryBackflowModelID mirror each other but return
      /// different texts, as do InventoryItemTransmitterID and InventoryItemBackflowID.
      /// </summary>
      public static string InventoryTransmitterModelID { get => "@i_InventoryTransmitterModelID"; }
      public static string InventoryItemBackflowID { get => "@i_InventoryItemBackflowID"; }
      public static string InventoryBackflowModelID { get => "@i_InventoryBackflowModelID"; }
      public static string AssemblyTypeID { get => "@i_AssemblyTypeID"; }
      public static string TestingScheduleID { get => "@i_TestingScheduleID"; }
      public static string ParentInventoryItemID { get => "@i_ParentInventoryItemID"; }
      public static string FirstGenerationOnly { get => "@i_FirstGenerationOnly"; }
      public static string PrimaryInventoryItemTypeID { get => "@i_PrimaryInventoryItemTypeID"; }
      public static string SecondaryInventoryItemTypeID { get => "@i_SecondaryInventoryItemTypeID"; }
      public static string DateReceived { get => "@i_DateReceived"; }
      public static string CurrentInventoryItemStatusID { get => "@i_CurrentInventoryItemStatusID"; }
      public static string AdjustmentNo { get => "@i_AdjustmentNo"; }
      /// <summary>
      /// IsOverrideTestMonths and TestMonths are a flag name and a value name; each returns its own
      /// literal.
      /// </summary>
      public static string IsOverrideTestMonths { get => "@i_IsOverrideTestMonths"; }
      public static string TestMonths { get => "@i_TestMonths"; }
      public static string Transponder { get => "@i_Transponder"; }
      public static string Frequency { get => "@i_Frequency"; }
      public static string NoteID { get => "@i_NoteID"; }
      /// <summary>
      /// UDCID, UDCSeq, UDCTypeID, UDCValue and UDCValID keep the "UDC" stem in their text;
      /// UdcRows, declared later, uses "Udc" in both name and text.
      /// </summary>
      public static string UDCID { get => "@i_UDCID"; }
      public static string UDCSeq { get => "@i_UDCSeq"; }
      public static string UDCTypeID { get => "@i_UDCTypeID"; }
      public static string UDCCaption { get => "@i_Caption"; }
      public static string UDCValue { get => "@i_UDCValue"; }
      public static string UDCValID { get => "@i_UDCValID"; }
      public static string IsMandatory { get => "@i_IsMandatory"; }
      public static string NoteSubject { get => "@i_NoteSubject"; }
      public static string Note { get => "@i_Note"; }
      public static string DateCreated { get => "@i_DateCreated"; }
      public static string UserCreated { get => "@i_UserCreated"; }
      /// <summary>
      /// IsGrace and GraceDate are a flag name and a date name with separate literals.
      /// </summary>
      public static string IsGrace { get => "@i_IsGrace"; }
      public static string GraceDate { get => "@i_GraceDate"; }
      public static string IsDisplayed { get => "@i_IsDisplayed"; }
      public static string PrintOnID { get => "@i_PrintOnID"; }
      public static string ExpirationDate { get => "@i_ExpirationDate"; }
      public static string IsPaymentCenter { get => "@i_IsPaymentCenter"; }
      public static string Expires { get => "@i_Expires"; }
      public static string PrintOnFor { get => "@i_PrintOnFor"; }
      public static string InventoryItemVersionNo { get => "@i_InventoryItemVersionNo"; }
      public static string ModelNo { get => "@i_ModelNo"; }
      public static string ModelDesc { get => "@i_ModelDesc"; }
      public static string ManufacturerModelNo { get => "@i_ManufacturerModelNo"; }
      public static string TransmitterType { get => "@i_TransmitterType"; }
      public static string MeterCode { get => "@i_MeterCode"; }
      public static string Resolution { get => "@i_Resolution"; }
      public static string IsDeleted { get => "@i_IsDeleted"; }
      public static string RateID { get => "@i_RateID"; }
      public static string RateId { get => "@i_RateId"; }
      public static string RateUsageMeasurementTypeXml { get => "@i_RateUsageMeasurementTypeXml"; }
      public static string BaseGLCodeID { get => "@i_BaseGLCodeID"; }
      public static string InAdvance { get => "@i_InAdvance"; }
      public static string BaseUsageCCMID { get => "@i_BaseUsageCCMID"; }
      public static string IsProrateAllowance { get => "@i_IsProrateAllowance"; }
      public static string IsCreditedOnFinalBill { get => "@i_IsCreditedOnFinalBill"; }
      public static string ResetQuantityToZeroOnFinalBill { get => "@i_ResetQuantityToZeroOnFinalBill"; }
      public static string PriorReadID { get => "@i_PriorReadID"; }
      public static string Reading { get => "@i_Reading"; }
      public static string RawUsage { get => "@i_RawUsage"; }
      public static string ReadDate { get => "@i_ReadDate"; }
      public static string SituationCodeID { get => "@i_SituationCodeID"; }
      public static string IsReadEstimated { get => "@i_IsReadEstimated"; }
      public static string EstimateTypeID { get => "@i_EstimateTypeID"; }
      public static string EstimateDateFrom { get => "@i_EstimateDateFrom"; }
      public static string EstimateDateTo { get => "@i_EstimateDateTo"; }
      public static string EstimatedConsumption { get => "@i_EstimatedConsumption"; }
      public static string EstimateConsumption { get => "@i_EstimateConsumption"; }
      public static string RegisterInstallationID { get => "@i_RegisterInstallationID"; }
      public static string UnbilledUsageID { get => "@i_UnbilledUsageID"; }
      public static string InstallationID { get => "@i_InstallationID"; }
      public static string InventoryLocationID { get => "@i_InventoryLocationID"; }
      public static string RegisterReadTypeID { get => "@i_RegisterReadTypeID"; }
      public static string ReadSequence { get => "@i_ReadSequence"; }
      public static string MeterOpID { get => "@i_MeterOpID"; }
      public static string ServiceLocationPrimaryInstallationID { get => "@i_ServiceLocationPrimaryInstallationID"; }
      public static string WorkOrderCodeID { get => "@i_WorkOrderCodeID"; }
      public static string TaxableAmount { get => "@i_TaxableAmount"; }
      public static string ServiceOrderTaskID { get => "@i_ServiceOrderTaskID"; }
      public static string Latitude { get => "@i_Latitude"; }
      public static string Longitude { get => "@i_Longitude"; }
      public static string ParentInstallationID { get => "@i_ParentInstallationID"; }
      public static string PreviousInstallationID { get => "@i_PreviousInstallationID"; }
      public static string DateInstalled { get => "@i_DateInstalled"; }
      public static string DateRemoved { get => "@i_DateRemoved"; }
      /// <summary>
      /// InitialRegisterReadID, FinalRegisterReadID and MostRecentRegisterReadID are three distinct
      /// names; RegisterReadTypeID is a fourth.
      /// </summary>
      public static string InitialRegisterReadID { get => "@i_InitialRegisterReadID"; }
      public static string FinalRegisterReadID { get => "@i_FinalRegisterReadID"; }
      public static string CurrentSeqEst { get => "@i_CurrentSeqEst"; }
      public static string MaxSeqEst { get => "@i_MaxSeqEst"; }
      public static string UseMin { get => "@i_UseMin"; }
      public static string UseAllowance { get => "@i_UseAllowance"; }
      public static string OriginalInstallationID { get => "@i_OriginalInstallationID"; }
      public static string NewInstallationID { get => "@i_NewInstallationID"; }
      public static string MostRecentRegisterReadID { get => "@i_MostRecentRegisterReadID"; }
      public static string RouteID { get => "@i_RouteID"; }
      public static string RegisterUtilizationID { get => "@i_RegisterUtilizationID"; }
      public static string Code { get => "@i_Code"; }
      public static string HazardLevelID { get => "@i_HazardLevelID"; }
      /// <summary>
      /// PhoneTypeID and PhoneType differ by the ID suffix and return different strings.
      /// </summary>
      public static string PhoneTypeID { get => "@i_PhoneTypeID"; }
      public static string PhoneType { get => "@i_PhoneType"; }
      public static string IsolationConditionID { get => "@i_IsolationConditionID"; }
      public static string IsItemOn { get => "@i_IsItemOn"; }
      public static string IsForeign { get => "@i_IsForeign"; }
      public static string HazardDescription { get => "@i_HazardDescription"; }
      public static string HazardCode { get => "@i_HazardCode"; }
      public static string VersionNo { get => "@i_VersionNo"; }
      public static string IsolationDescription { get => "@i_IsolationDescription"; }
      public static string IsolationCode { get => "@i_IsolationCode"; }
      /// <summary>
      /// LatestBackflowTestingResultID and LatestInventoryTestingResultID mirror each other but
      /// differ in text; TestingResultID and InventoryItemTestingResultID are further separate
      /// names.
      /// </summary>
      public static string LatestBackflowTestingResultID { get => "@i_LatestBackflowTestingResultID"; }
      public static string LatestInventoryTestingResultID { get => "@i_LatestInventoryTestingResultID"; }
      public static string SerialNumber { get => "@i_SerialNumber"; }
      public static string ServiceOrderID { get => "@i_ServiceOrderID"; }
      public static string ServiceOrderTemplateID { get => "@i_ServiceOrderTemplateID"; }
      public static string IsComplete { get => "@i_IsComplete"; }
      /// <summary>
      /// TasksXml uses "Xml" in both name and text, matching the lowercase-suffix group.
      /// </summary>
      public static string TasksXml { get => "@i_TasksXml"; }
      public static string InventoryItemHistoryTypeID { get => "@i_InventoryItemHistoryTypeID"; }
      /// <summary>
      /// InitialReadsXml and FinalReadsXml pair by prefix; ReadingsXml and ResetsXml are separate
      /// names.
      /// </summary>
      public static string InitialReadsXml { get => "@i_InitialReadsXml"; }
      public static string FinalReadsXml { get => "@i_FinalReadsXml"; }
      public static string IncomingInventoryItemID { get => "@i_IncomingInventoryItemID"; }
      public static string OutgoingInventoryItemID { get => "@i_OutgoingInventoryItemID"; }
      public static string ChangeoutDate { get => "@i_ChangeoutDate"; }
      public static string OutgoingDispositionID { get => "@i_OutgoingDispositionID"; }
      /// <summary>
      /// RemovalReasonID and RemovalReason differ only by the ID suffix and return different texts.
      /// </summary>
      public static string RemovalReasonID { get => "@i_RemovalReasonID"; }
      public static string RemovalReason { get => "@i_RemovalReason"; }
      public static string ResetsXml { get => "@i_ResetsXml"; }
      public static string IgnoreECode { get => "@i_IgnoreECode"; }
      public static string ProrateID { get => "@i_ProrateID"; }
      public static string TierMultiplierTypeID { get => "@i_TierMultiplierTypeID"; }
      public static string UsageFromServiceID { get => "@i_UsageFromServiceID"; }
      public static string Percentage { get => "@i_Percentage"; }
      public static string BillPeriodID { get => "@i_BillPeriodID"; }
      public static string RateTypeID { get => "@i_RateTypeID"; }
      public static string SurchargeID { get => "@i_SurchargeID"; }
      public static string Rate { get => "@i_Rate"; }
      public static string DiscountID { get => "@i_DiscountID"; }
      /// <summary>
      /// IsAmtOverride and IsUsageOverride are distinct flag names; IsAmountOverride appears later
      /// with the long "Amount" form and different text.
      /// </summary>
      public static string IsAmtOverride { get => "@i_IsAmtOverride"; }
      public static string IsUsageOverride { get => "@i_IsUsageOverride"; }
      public static string BillZeroServiceDays { get => "@i_BillZeroServiceDays"; }
      public static string BillZeroMaxUsage { get => "@i_BillZeroMaxUsage"; }
      public static string MaxAmount { get => "@i_MaxAmount"; }
      public static string IsOverrideBillPeriod { get => "@i_IsOverrideBillPeriod"; }
      public static string RateMaxDays { get => "@i_RateMaxDays"; }
      public static string RateMinDays { get => "@i_RateMinDays"; }
      public static string BillDateID { get => "@i_BillDateID"; }
      public static string PrimeServiceID { get => "@i_PrimeServiceID"; }
      public static string RateChangeMethodID { get => "@i_RateChangeMethodID"; }
      public static string MinAmount { get => "@i_MinAmount"; }
      /// <summary>
      /// UseFixedMinimum and FixedMinimumUsage pair by stem but carry different texts.
      /// </summary>
      public static string UseFixedMinimum { get => "@i_UseFixedMinimum"; }
      public static string FixedMinimumUsage { get => "@i_FixedMinimumUsage"; }
      /// <summary>
      /// UseHistoricalUsageRatchet, RatchetPriorPeriods and RatchetPercent each return their own
      /// literal.
      /// </summary>
      public static string UseHistoricalUsageRatchet { get => "@i_UseHistoricalUsageRatchet"; }
      public static string RatchetPriorPeriods { get => "@i_RatchetPriorPeriods"; }
      public static string RatchetPercent { get => "@i_RatchetPercent"; }
      public static string FilterTypeID { get => "@i_FilterTypeID"; }
      public static string FilterBy { get => "@i_FilterBy"; }
      public static string FilterText { get => "@i_FilterText"; }
      public static string SearchResultOptionID { get => "@i_SearchResultOptionID"; }
      public static string TopN { get => "@i_TopN"; }
      public static string AccountNo { get => "@i_AccountNo"; }
      public static string RegisterXml { get => "@i_RegisterXml"; }
      public static string IncludeExported { get => "@i_IncludeExported"; }
      public static string SoExportID { get => "@i_SOExportID"; }
      public static string ParcelNo { get => "@i_ParcelNo"; }
      public static string ServiceOrderCodeID { get => "@i_ServiceOrderCodeID"; }
      public static string ServiceOrderFee { get => "@i_ServiceOrderFee"; }
      public static string CanUseDefaultFee { get => "@i_CanUseDefaultFee"; }
      public static string ReadingsXml { get => "@i_ReadingsXml"; }
      public static string LocationNote { get => "@i_LocationNote"; }
      public static string InstallationNote { get => "@i_InstallationNote"; }
      /// <summary>
      /// RegisterCount, SupplementalTierCount, PaymentDetailCount and ServiceDependentBaseTierCount
      /// each pair with a "Has..." or "Include..." flag name, and each returns its own literal.
      /// </summary>
      public static string RegisterCount { get => "@i_RegisterCount"; }
      public static string HasSupplementalTiers { get => "@i_HasSupplementalTiers"; }
      public static string SupplementalTierCount { get => "@i_SupplementalTierCount"; }
      public static string IncludePaymentDetails { get => "@i_IncludePaymentDetails"; }
      public static string PaymentDetailCount { get => "@i_PaymentDetailCount"; }
      public static string HasServiceDependentBaseTiers { get => "@i_HasServiceDependentBaseTiers"; }
      public static string ServiceDependentBaseTierCount { get => "@i_ServiceDependentBaseTierCount"; }
      /// <summary>
      /// StartReadDate, StartRead and StartReadRowVersion pair with EndReadDate, EndRead and
      /// EndReadRowVersion; EndSituationCodeID and EndRegisterReadTypeID have no Start counterpart
      /// in this struct.
      /// </summary>
      public static string StartReadDate { get => "@i_StartReadDate"; }
      public static string StartRead { get => "@i_StartRead"; }
      public static string StartReadRowVersion { get => "@i_StartReadRowVersion"; }
      public static string EndRead { get => "@i_EndRead"; }
      public static string EndSituationCodeID { get => "@i_EndSituationCodeID"; }
      public static string EndRegisterReadTypeID { get => "@i_EndRegisterReadTypeID"; }
      public static string EndReadRowVersion { get => "@i_EndReadRowVersion"; }
      public static string UnbilledUsageRowVersion { get => "@i_UnbilledUsageRowVersion"; }
      /// <summary>
      /// DelWorkOrder keeps the short "Del" prefix in both name and text.
      /// </summary>
      public static string DelWorkOrder { get => "@i_DelWorkOrder"; }
      public static string WorkOrderID { get => "@i_WorkOrderID"; }
      public static string WorkOrderRowVersion { get => "@i_WorkOrderRowVersion"; }
      public static string WorkOrderDetailID { get => "@i_WorkOrderDetailID"; }
      public static string MeterID { get => "@i_MeterID"; }
      /// <summary>
      /// CurrentMeterRead, CurrentMeterReadTypeID and CurrentMeterReadDate are three distinct names
      /// sharing one stem.
      /// </summary>
      public static string CurrentMeterRead { get => "@i_CurrentMeterRead"; }
      public static string CurrentMeterReadTypeID { get => "@i_CurrentMeterReadTypeID"; }
      public static string CurrentMeterReadDate { get => "@i_CurrentMeterReadDate"; }
      public static string RouteSequence { get => "@i_RouteSequence"; }
      public static string LocationDetailNote { get => "@i_LocationDetailNote"; }
      public static string ECodeValue1 { get => "@i_ECodeValue1"; }
      public static string ECodeTypeID1 { get => "@i_ECodeTypeID1"; }
      public static string ECodeValue2 { get => "@i_ECodeValue2"; }
      public static string ECodeTypeID2 { get => "@i_ECodeTypeID2"; }
      public static string ECodeValue3 { get => "@i_ECodeValue3"; }
      public static string ECodeTypeID3 { get => "@i_ECodeTypeID3"; }
      public static string ECodeValue4 { get => "@i_ECodeValue4"; }
      public static string ECodeTypeID4 { get => "@i_ECodeTypeID4"; }
      public static string UseDials { get => "@i_UseDials"; }
      public static string SituationCode { get => "@i_SituationCode"; }
      public static string UtilizeAvailableRegisters { get => "@i_UtilizeAvailableRegisters"; }
      public static string FilterByBillGroup { get => "@i_FilterByBillGroup"; }
      public static string Where { get => "@i_Where"; }
      public static string BaseMultiplier { get => "@i_BaseMultiplier"; }
      /// <summary>
      /// Allowances and Apartments are plural names; AnnualAllowance and UseAllowance are different
      /// singular names.
      /// </summary>
      public static string Allowances { get => "@i_Allowances"; }
      public static string Apartments { get => "@i_Apartments"; }
      public static string UseDecimals { get => "@i_UseDecimals"; }
      public static string UseCustomerDatabase { get => "@i_UseCustomerDatabase"; }
      public static string HasContractCount { get => "@i_HasContractCount"; }
      public static string ContractCount { get => "@i_ContractCount"; }
      /// <summary>
      /// DateRangeInitial and DateRangeFinal pair by prefix; DateRangeMax and DateRangeMin are a
      /// second, separate pair with their own literals.
      /// </summary>
      public static string DateRangeInitial { get => "@i_DateRangeInitial"; }
      public static string DateRangeFinal { get => "@i_DateRangeFinal"; }
      public static string NewBatchID { get => "@i_NewBatchID"; }
      /// <summary>
      /// UseAccountBudgets, AccountBudgetsDemographicItemID and IncludeAccountLevelBudget use
      /// "Budgets" or "Budget" as written in each name.
      /// </summary>
      public static string UseAccountBudgets { get => "@i_UseAccountBudgets"; }
      public static string AccountBudgetsDemographicItemID { get => "@i_AccountBudgetsDemographicItemID"; }
      public static string IncludeAccountLevelBudget { get => "@i_IncludeAccountLevelBudget"; }
      public static string MessageTemplateCode { get => "@i_MessageTemplateCode"; }
      public static string MessageTemplateDescription { get => "@i_MessageTemplateDescription"; }
      public static string MessageText { get => "@i_MessageText"; }
      public static string IsOverrideTime { get => "@i_IsOverrideTime"; }
      public static string DailyStartTime { get => "@i_DailyStartTime"; }
      public static string DailyEndTime { get => "@i_DailyEndTime"; }
      public static string IsOverrideRetry { get => "@i_IsOverrideRetry"; }
      public static string MaxRetries { get => "@i_MaxRetries"; }
      public static string MinRetryDuration { get => "@i_MinRetryDuration"; }
      public static string MessageTemplateID { get => "@i_MessageTemplateID"; }
      /// <summary>
      /// AMSTypeID, AMSConfiguration and AMSExportTypeID share the uppercase "AMS" stem in both
      /// name and text.
      /// </summary>
      public static string AMSTypeID { get => "@i_AMSTypeID"; }
      public static string AMSConfiguration { get => "@i_AMSConfiguration"; }
      public static string IncludeEmail { get => "@i_IncludeEmail"; }
      public static string IncludeAllPhoneNo { get => "@i_IncludeAllPhoneNo"; }
      public static string AMSExportTypeID { get => "@i_AMSExportTypeID"; }
      /// <summary>
      /// ChargeDueBefore has no "s" after "Charge", unlike ChargesDueBefore; the two texts differ
      /// by that one letter.
      /// </summary>
      public static string ChargeDueBefore { get => "@i_ChargeDueBefore"; }
      public static string TranMasterDate { get => "@i_TranMasterDate"; }
      public static string DisconnectDate { get => "@i_DisconnectDate"; }
      /// <summary>
      /// This member returns exactly the same text as IncludeUnPosted, with uppercase "P", even
      /// though the member name uses lowercase "p".
      /// </summary>
      public static string IncludeUnposted { get => "@i_IncludeUnPosted"; }
      public static string TranMasterFromDate { get => "@i_TranMasterFromDate"; }
      /// <summary>
      /// BroadcastID and BroadcastDetailID pair with MsgSystemBroadcastID and
      /// MsgSystemBroadcastDetailID; all four texts are distinct.
      /// </summary>
      public static string BroadcastID { get => "@i_BroadcastID"; }
      public static string BroadcastDetailID { get => "@i_BroadcastDetailID"; }
      public static string Broadcast { get => "@i_Broadcast"; }
      public static string MsgSystemBroadcastID { get => "@i_MsgSystemBroadcastID"; }
      public static string MsgSystemBroadcastDetailID { get => "@i_MsgSystemBroadcastDetailID"; }
      public static string MessageLogTable { get => "@i_MessageLogTable"; }
      public static string BroadcastDescription { get => "@i_BroadcastDescription"; }
      public static string BroadcastStatusID { get => "@i_BroadcastStatusID"; }
      public static string Result { get => "@i_Result"; }
      public static string BroadcastDate { get => "@i_BroadcastDate"; }
      public static string Attempts { get => "@i_Attempts"; }
      public static string Seconds { get => "@i_Seconds"; }
      public static string PhoneNo { get => "@i_PhoneNo"; }
      public static string BroadcastDetailStatusID { get => "@i_BroadcastDetailStatusID"; }
      public static string BroadcastLimitOptions { get => "@i_BroadcastLimitOptions"; }
      public static string NsfID { get => "@i_NSFID"; }
      public static string NsfCode { get => "@i_NSFCode"; }
      public static string Nsf { get => "@i_NSF"; }
      public static string NsfCost { get => "@i_NSFCost"; }
      public static string NsfPercentage { get => "@i_NSFPercentage"; }
      public static string IsDefault { get => "@i_isDefault"; }
      public static string UseGLCodeFromCharge { get => "@i_UseGLCodeFromCharge"; }
      /// <summary>
      /// Five numbered tax IDs, TaxID1 through TaxID5, sit beside the unnumbered TaxID; each is a
      /// separate literal, and the digit is part of the text.
      /// </summary>
      public static string TaxID1 { get => "@i_TaxID1"; }
      public static string TaxID2 { get => "@i_TaxID2"; }
      public static string TaxID3 { get => "@i_TaxID3"; }
      public static string TaxID4 { get => "@i_TaxID4"; }
      public static string TaxID5 { get => "@i_TaxID5"; }
      public static string CcmID { get => "@i_CCMID"; }
      public static string PrimaryServiceLocationID { get => "@i_PrimaryServiceLocationID"; }
      public static string ActiveServicesOption { get => "@i_ActiveServicesOption"; }
      public static string RentalsOnly { get => "@i_RentalsOnly"; }
      public static string VariableID { get => "@i_VariableID"; }
      public static string VariableDetailID { get => "@i_VariableDetailID"; }
      /// <summary>
      /// EffectiveFrom and EffectiveTo pair by prefix; EffectiveDate is a third, separate name.
      /// </summary>
      public static string EffectiveFrom { get => "@i_EffectiveFrom"; }
      public static string EffectiveTo { get => "@i_EffectiveTo"; }
      public static string Value { get => "@i_Value"; }
      public static string AllocationTypeID { get => "@i_AllocationTypeID"; }
      public static string RateDetailID { get => "@i_RateDetailID"; }
      public static string RDTypeID { get => "@i_RDTypeID"; }
      public static string UnitVolume { get => "@i_UnitVolume"; }
      public static string CostPerUnit { get => "@i_CostPerUnit"; }
      public static string UnitCost { get => "@i_UnitCost"; }
      public static string VolumeAllocation { get => "@i_VolumeAllocation"; }
      public static string TierNo { get => "@i_TierNo"; }
      public static string AllocationDetailID { get => "@i_AllocationDetailID"; }
      public static string January { get => "@i_January"; }
      public static string February { get => "@i_February"; }
      public static string March { get => "@i_March"; }
      public static string April { get => "@i_April"; }
      public static string May { get => "@i_May"; }
      public static string June { get => "@i_June"; }
      public static string July { get => "@i_July"; }
      public static string August { get => "@i_August"; }
      public static string September { get => "@i_September"; }
      public static string October { get => "@i_October"; }
      public static string November { get => "@i_November"; }
      public static string December { get => "@i_December"; }
      public static string TierMultiplierExcluded { get => "@i_TierMultiplierExcluded"; }
      public static string AvgRangeMethodID { get => "@i_AvgRangeMethodID"; }
      public static string RoundIncrementID { get => "@i_RoundIncrementID"; }
      public static string RoundDirectionID { get => "@i_RoundDirectionID"; }
      public static string NoUsageOptionID { get => "@i_NoUsageOptionID"; }
      public static string FirstUsageOptionID { get => "@i_FirstUsageOptionID"; }
      public static string AvgCCMID { get => "@i_AvgCCMID"; }
      /// <summary>
      /// DateRangeMax and DateRangeMin put Max before Min in declaration order, but each member
      /// returns its own text and order of declaration has no effect on the values.
      /// </summary>
      public static string DateRangeMax { get => "@i_DateRangeMax"; }
      public static string DateRangeMin { get => "@i_DateRangeMin"; }
      public static string PriorMonths { get => "@i_PriorMonths"; }
      public static string AvgCostNone { get => "@i_AvgCostNone"; }
      public static string AvgPercentNone { get => "@i_AvgPercentNone"; }
      public static string RegularUsageOptionID { get => "@i_RegularUsageOptionID"; }
      public static string FinalUsageOptionID { get => "@i_FinalUsageOptionID"; }
      public static string AvgPercentFirst { get => "@i_AvgPercentFirst"; }
      public static string FormulaID { get => "@i_FormulaID"; }
      public static string DemographicItemID { get => "@i_DemographicItemID"; }
      public static string FormulaExpressionTypeID { get => "@i_FormulaExpressionTypeID"; }
      /// <summary>
      /// Operand1 and Operand2 carry their digit in the text; OperatorID is the third name of the
      /// set.
      /// </summary>
      public static string Operand1 { get => "@i_Operand1"; }
      public static string Operand2 { get => "@i_Operand2"; }
      public static string OperatorID { get => "@i_OperatorID"; }
      public static string PeriodDaysVariableID { get => "@i_PeriodDaysVariableID"; }
      /// <summary>
      /// The spelling here is "Suppliment", in both member name and text, while
      /// HasSupplementalTiers and SupplementalTierCount use "Supplement"; each text follows its own
      /// member's spelling.
      /// </summary>
      public static string SupplimentalRateID { get => "@i_SupplimentalRateID"; }
      public static string AltServiceID { get => "@i_AltServiceID"; }
      public static string UsageGLCodeID { get => "@i_UsageGLCodeID"; }
      public static string UsageCalcMethodID { get => "@i_UsageCalcMethodID"; }
      public static string IsStairStep { get => "@i_IsStairStep"; }
      public static string IsDailtyRate { get => "@i_IsDailtyRate"; }
      public static string IsDailyRate { get => "@i_IsDailyRate"; }
      public static string RateOverrideID { get => "@i_RateOverrideID"; }
      public static string UsageMaxCost { get => "@i_UsageMaxCost"; }
      public static string RoundToNearUnit { get => "@i_RoundToNearUnit"; }
      /// <summary>
      /// SLIPCodeID, SLIPTypeID and RateSLIPID keep the uppercase "SLIP" stem in their text.
      /// </summary>
      public static string SLIPCodeID { get => "@i_SLIPCodeID"; }
      public static string SLIPTypeID { get => "@i_SLIPTypeID"; }
      public static string RateSLIPID { get => "@i_RateSLIPID"; }
      public static string RateEstimateID { get => "@i_RateEstimateID"; }
      public static string EstimateOptionID { get => "@i_EstimateOptionID"; }
      public static string BillStatusID { get => "@i_BillStatusID"; }
      public static string DateFrom { get => "@i_DateFrom"; }
      public static string DateTo { get => "@i_DateTo"; }
      /// <summary>
      /// NoEstimateOptionID and NoEstimateFixedUsage pair with EstimateOptionID; each text matches
      /// its own member name.
      /// </summary>
      public static string NoEstimateOptionID { get => "@i_NoEstimateOptionID"; }
      public static string NoEstimateFixedUsage { get => "@i_NoEstimateFixedUsage"; }
      public static string RateTaxID { get => "@i_RateTaxID"; }
      public static string TaxID { get => "@i_TaxID"; }
      public static string TaxTypeID { get => "@i_TaxTypeID"; }
      public static string Tax { get => "@i_Tax"; }
      public static string InterfaceTypeID { get => "@i_InterfaceTypeID"; }
      public static string ApplicationName { get => "@i_ApplicationName"; }
      /// <summary>
      /// ServiceFromDate and ServiceToDate use "From"/"To" inside the name, and are separate from
      /// FromDate and DateFrom.
      /// </summary>
      public static string ServiceFromDate { get => "@i_ServiceFromDate"; }
      public static string ServiceToDate { get => "@i_ServiceToDate"; }
      /// <summary>
      /// UserPWD, like every member, supplies only a name string; the struct stores no value for
      /// it.
      /// </summary>
      public static string UserPWD { get => "@i_UserPWD"; }
      public static string UserNameFirst { get => "@i_UserNameFirst"; }
      public static string UserMI { get => "@i_UserMI"; }
      public static string UserNameLast { get => "@i_UserNameLast"; }
      public static string UserTypeID { get => "@i_UserTypeID"; }
      public static string UserEmail { get => "@i_UserEmail"; }
      /// <summary>
      /// WithPassword and PasswordCount are separate names; EbillPasswordTypeID is a third.
      /// </summary>
      public static string WithPassword { get => "@i_WithPassword"; }
      public static string PasswordCount { get => "@i_PasswordCount"; }
      public static string UserAccountID { get => "@i_UserAccountID"; }
      public static string MaxUsagePeriodDays { get => "@i_MaxUsagePeriodDays"; }
      public static string CheckDelete { get => "@i_CheckDelete"; }
      public static string SumValues { get => "@i_SumValues"; }
      public static string RelayServerID { get => "@i_RelayServerID"; }
      public static string IgnoreCertificateErrors { get => "@i_IgnoreCertificateErrors"; }
      public static string RelayServerURL { get => "@i_RelayServerURL"; }
      public static string PostbackEndpoint { get => "@i_PostbackEndpoint"; }
      public static string PostTransaction { get => "@i_PostTransaction"; }
      public static string CustomerLocationNoteID { get => "@i_CustomerLocationNoteID"; }
      public static string ACHID { get => "@i_ACHID"; }
      public static string CutoffTime { get => "@i_CutoffTime"; }
      public static string NewInventoryItemModelId { get => "@i_NewInventoryModelID"; }
      public static string IsInActive { get => "@i_IsInActive"; }
      public static string IsWaiting { get => "@i_IsWaiting"; }
      public static string IsNewCustomer { get => "@i_IsNewCustomer"; }
      public static string IsBankruptCustomer { get => "@i_IsBankruptCustomer"; }
      public static string IncludeContacts { get => "@i_IncludeContacts"; }
      public static string IncludeOwner { get => "@i_IncludeOwner"; }
      public static string IsAll { get => "@i_IsAll"; }
      public static string WillEmailBill { get => "@i_WillEmailBill"; }
      public static string BatchUser { get => "@i_BatchUser"; }
      public static string NoReadings { get => "@i_NoReadings"; }
      public static string DeleteAllExistingUnbilledUsage { get => "@i_DeleteAllExistingUnbilledUsage"; }
      public static string StatementID { get => "@i_StatementID"; }
      public static string SortOrder { get => "@i_SortOrder"; }
      /// <summary>
      /// AMRDirectConfiguration and AMRTypeID keep the uppercase "AMR" stem in both name and text.
      /// </summary>
      public static string AMRDirectConfiguration { get => "@i_AMRDirectConfiguration"; }
      public static string AMRTypeID { get => "@i_AMRTypeID"; }
      public static string ReportName { get => "@i_ReportName"; }
      public static string QueryName { get => "@i_QueryName"; }
      public static string SMSConfigurationID { get => "@i_SMSConfigurationID"; }
      public static string SMSConfigurationName { get => "@i_SMSConfigurationName"; }
      public static string SMSConfiguration { get => "@i_SMSConfiguration"; }
      public static string CompanySMSConfigurationID { get => "@i_CompanySMSConfigurationID"; }
      public static string SystemSettingID { get => "@i_SystemSettingID"; }
      public static string AddressesToInclude { get => "@i_AddressesToInclude"; }
      public static string UsedInBatchAddressCorrection { get => "@i_UsedInBatchAddressCorrection"; }
      public static string CustomerAdrsID { get => "@i_CustomerAdrsID"; }
      /// <summary>
      /// CustomerAdrs1 and CustomerAdrs2 use the short "Adrs" form; Address1 through Address4 use
      /// the long form, and the two sets return different texts.
      /// </summary>
      public static string CustomerAdrs1 { get => "@i_CustomerAdrs1"; }
      public static string CustomerAdrs2 { get => "@i_CustomerAdrs2"; }
      public static string City { get => "@i_City"; }
      public static string StateAbv { get => "@i_StateAbv"; }
      public static string CarrierRte { get => "@i_CarrierRte"; }
      public static string CountyName { get => "@i_CountyName"; }
      public static string ZipCode { get => "@i_ZipCode"; }
      public static string CountryAbv { get => "@i_CountryAbv"; }
      /// <summary>
      /// Address1 and Address2 continue with Address3 and Address4 further down; each digit is part
      /// of its literal.
      /// </summary>
      public static string Address1 { get => "@i_Address1"; }
      public static string Address2 { get => "@i_Address2"; }
      public static string ActiveOnly { get => "@i_ActiveOnly"; }
      public static string CustomersToInclude { get => "@i_CustomersToInclude"; }
      public static string MessagBatchID { get => "@i_MessageBatchID"; }
      public static string CreditBalance { get => "@i_CreditBalance"; }
      public static string ZeroBalance { get => "@i_ZeroBalance"; }
      public static string AutoPayment { get => "@i_AutoPayment"; }
      public static string IncludeEBill { get => "@i_IncludeEBill"; }
      public static string IncludeSuppressed { get => "@i_IncludeSuppressed"; }
      /// <summary>
      /// ServiceLocationID1 and ServiceLocationID2 carry their digit after "ID" in both name and
      /// text, unlike TaxID1, which puts it in the same place, but unlike ECodeValue1, which has no
      /// "ID" before the digit.
      /// </summary>
      public static string ServiceLocationID1 { get => "@i_ServiceLocationID1"; }
      public static string ServiceLocationID2 { get => "@i_ServiceLocationID2"; }
      public static string IsDailyAverage { get => "@i_IsDailyAverage"; }
      public static string IncludeCurrentUsage { get => "@i_IncludeCurrentUsage"; }
      public static string AverageAggregationOptionID { get => "@i_AverageAggregationOptionID"; }
      public static string CustomAveragingRoutine { get => "@i_CustomAveragingRoutine"; }
      public static string IgnoreZeroUsage { get => "@i_IgnoreZeroUsage"; }
      public static string MinUsage { get => "@i_MinUsage"; }
      public static string MaxUsage { get => "@i_MaxUsage"; }
      public static string MinBills { get => "@i_MinBills"; }
      public static string UsePrimaryServiceUsage { get => "@i_UsePrimaryServiceUsage"; }
      public static string ServiceOrderStatusID { get => "@i_ServiceOrderStatusID"; }
      public static string UserWalletItemID { get => "@i_UserWalletItemId"; }
      public static string SmsPhoneNumber { get => "@i_SmsPhoneNumber"; }
      public static string WebApiPath { get => "@i_WebApiPath"; }
      public static string RouteNo { get => "@i_RouteNo"; }
      public static string Route { get => "@i_Route"; }
      public static string CycleID { get => "@i_CycleID"; }
      public static string RouteIDsToCombine { get => "@i_RouteIDsToCombine"; }
      public static string UtilityID { get => "@i_UtilityID"; }
      public static string UtilityStatusID { get => "@i_UtilityStatusID"; }
      public static string IsExemptDiscount { get => "@i_IsExemptDiscount"; }
      public static string IsExemptPenalty { get => "@i_IsExemptPenalty"; }
      public static string IsExemptInterest { get => "@i_IsExemptInterest"; }
      public static string IsExemptShutoff { get => "@i_IsExemptShutoff"; }
      public static string IsExemptLien { get => "@i_IsExemptLien"; }
      public static string IsExemptNSF { get => "@i_IsExemptNSF"; }
      public static string IsExemptCollection { get => "@i_IsExemptCollection"; }
      public static string MaxCost { get => "@i_MaxCost"; }
      public static string IsBudgetBill { get => "@i_IsBudgetBill"; }
      public static string AmtOverride { get => "@i_AmtOverride"; }
      public static string MinUsagePenalty { get => "@i_MinUsagePenalty"; }
      public static string DateServiceOn { get => "@i_DateServiceOn"; }
      public static string IsAllocate { get => "@i_IsAllocate"; }
      public static string Services { get => "@i_Services"; }
      public static string UsageInfo { get => "@i_UsageInfo"; }
      /// <summary>
      /// EmailTemplateID, CompanyEbillEmailTemplateID and PropertyEbillEmailTemplateID are three
      /// distinct template names.
      /// </summary>
      public static string EmailTemplateID { get => "@i_EmailTemplateID"; }
      public static string CompanyEbillEmailTemplateID { get => "@i_CompanyEbillEmailTemplateID"; }
      public static string PropertyEbillEmailTemplateID { get => "@i_PropertyEbillEmailTemplateID"; }
      public static string Message { get => "@i_Message"; }
      public static string PropertyID { get => "@i_PropertyID"; }
      public static string PropertyCode { get => "@i_PropertyCode"; }
      public static string PropertyName { get => "@i_PropertyName"; }
      public static string IsOverrideEbill { get => "@i_IsOverrideEbill"; }
      public static string ContactName { get => "@i_ContactName"; }
      public static string Email { get => "@i_Email"; }
      public static string OnlineFinalBillFee { get => "@i_OnlineFinalBillFee"; }
      public static string PropertyLogo { get => "@i_PropertyLogo"; }
      public static string FaxNo { get => "@i_FaxNo"; }
      public static string CardGatewayID { get => "@i_CardGateWayID"; }
      public static string EcheckGatewayID { get => "@i_ECheckGateWayID"; }
      public static string IsRequireApproval { get => "@i_IsRequireApproval"; }
      public static string PropertyStmtDate { get => "@i_PropertyStmtDate"; }
      public static string IsBillOnly { get => "@i_IsBillOnly"; }
      public static string BillingURL { get => "@i_BillingURL"; }
      public static string IsOverridePayOff { get => "@i_isOverridePayoff"; }
      public static string PayOffPriorityID { get => "@i_PayOffPriorityID"; }
      public static string IsOverrideFeeDistribution { get => "@i_IsOverrideFeeDistribution"; }
      public static string CashOnlyAfter { get => "@i_CashOnlyAfter"; }
      public static string CashOnlyAfterDisconnects { get => "@i_CashOnlyAfterDisconnects"; }
      public static string PropertyRelayClientCredentialsID { get => "@i_PropertyRelayClientCredentialsID"; }
      public static string DoNotAcceptPayments { get => "@i_DoNotAcceptPayments"; }
      public static string DoNotAcceptChecks { get => "@i_NoChecks"; }
      public static string EbillTypeID { get => "@i_EbillTypeID"; }
      public static string EbillPasswordTypeID { get => "@i_EbillPasswordTypeID"; }
      public static string FileExchangeID { get => "@i_FileExchangeID"; }
      public static string FileExchangeName { get => "@i_FileExchangeName"; }
      public static string FileExchangeConfig { get => "@i_FileExchangeConfig"; }
      public static string FileExchangeTypeID { get => "@i_FileExchangeTypeID"; }
      public static string ScheduledBroadcastID { get => "@i_ScheduledBroadcastID"; }
      public static string ScheduledBroadcastName { get => "@i_ScheduledBroadcastName"; }
      public static string Accounts  { get => "@i_Accounts"; }
      public static string ExportType  { get => "@i_ExportType"; }
      public static string ProcessLimits  { get => "@i_ProcessLimits"; }
      public static string PrintColumns  { get => "@i_PrintColumns"; }
      public static string StoredProcedureID { get => "@i_StoredProcedureID"; }
      public static string EmailBill { get => "@i_EmailBill"; }
      public static string ContractStatusID { get => "@i_ContractStatusID"; }
      public static string Delimiter { get => "@i_Delimiter"; }
      public static string Lines { get => "@i_Lines"; }
      public static string IsResequence { get => "@i_IsResequence"; }
      public static string Client { get => "@i_Client"; }
      public static string IsUsed { get => "@i_IsUsed"; }
      public static string PreprocessorID { get => "@i_PreprocessorID"; }
      public static string Sequence { get => "@i_Sequence"; }
      /// <summary>
      /// RecordIdLengthValue and RecordIdLengthValidValues use lowercase "Id" in both name and
      /// text.
      /// </summary>
      public static string RecordIdLengthValue { get => "@i_RecordIdLengthValue"; }
      public static string RecordIdLengthValidValues { get => "@i_RecordIdLengthValidValues"; }
      public static string AutoFillMissingRange { get => "@i_AutoFillMissingRange"; }
      public static string AlwaysUseCarriageReturn { get => "@i_AlwaysUseCarriageReturn"; }
      public static string ConfigPreprocessorID { get => "@i_ConfigPreprocessorID"; }
      public static string ExportConfig { get => "@i_ExportConfig"; }
      public static string ImportConfig { get => "@i_ImportConfig"; }
      public static string ApplicationType { get => "@i_ApplicationType"; }
      /// <summary>
      /// FileConfigID, FileConfigFieldID, FileConfigContextID and FileConfigSectionID use uppercase
      /// "ID"; FileConfigIdFilter and FileConfigContextIdFilter use lowercase "Id".
      /// </summary>
      public static string FileConfigID { get => "@i_FileConfigID"; }
      public static string FileConfigFieldID { get => "@i_FileConfigFieldID"; }
      public static string FileConfigContextID { get => "@i_FileConfigContextID"; }
      public static string FileConfigIdFilter { get => "@i_FileConfigIdFilter"; }
      public static string FileConfig { get => "@i_FileConfig"; }
      public static string FileConfigTypeID { get => "@i_FileConfigTypeID"; }
      public static string FileConfigSection { get => "@i_FileConfigSection"; }
      public static string MappingName { get => "@i_MappingName"; }
      public static string ParentSectionID { get => "@i_ParentSectionID"; }
      public static string AvailableFileConfigFieldID { get => "@i_AvailableFileConfigFieldID"; }
      public static string FileConfigSectionID { get => "@i_FileConfigSectionID"; }
      /// <summary>
      /// StartPosition, EndPosition and Size are three independent names; no member combines them.
      /// </summary>
      public static string StartPosition { get => "@i_StartPosition"; }
      public static string EndPosition { get => "@i_EndPosition"; }
      public static string Size { get => "@i_Size"; }
      public static string Override { get => "@i_Override"; }
      public static string Filler { get => "@i_Filler"; }
      public static string Export { get => "@i_Export"; }
      public static string DateFormat { get => "@i_DateFormat"; }
      /// <summary>
      /// OverrideDataPattern and OverrideValue pair with Override; InvalidDataPattern and
      /// InvalidDataValue are a second, similarly shaped pair.
      /// </summary>
      public static string OverrideDataPattern { get => "@i_OverrideDataPattern"; }
      public static string OverrideValue { get => "@i_OverrideValue"; }
      public static string PadValue { get => "@i_PadValue"; }
      public static string PadDirection { get => "@i_PadDirection"; }
      public static string MatchValue { get => "@i_MatchValue"; }
      public static string MatchReplace { get => "@i_MatchReplace"; }
      public static string TransformInputType { get => "@i_TransformInputType"; }
      public static string TransformOutputType { get => "@i_TransformOutputType"; }
      public static string TransformOperator { get => "@i_TransformOperator"; }
      public static string TransformOperationType { get => "@i_TransformOperationType"; }
      public static string TransformOutputFormat { get => "@i_TransformOutputFormat"; }
      public static string ExpressionBase { get => "@i_ExpressionBase"; }
      public static string ExpressionField { get => "@i_ExpressionField"; }
      public static string FileConfigContextIdFilter { get => "@i_FileConfigContextIdFilter"; }
      /// <summary>
      /// ExportFileConfigID and ImportFileConfigID pair with ExportConfig and ImportConfig; all
      /// four texts differ.
      /// </summary>
      public static string ExportFileConfigID { get => "@i_ExportFileConfigID"; }
      public static string ImportFileConfigID { get => "@i_ImportFileConfigID"; }
      public static string Exclude { get => "@i_Exclude"; }
      public static string SplitDate { get => "@i_SplitDate"; }
      public static string EcodeType { get => "@i_EcodeType"; }
      public static string InvalidDataPattern { get => "@i_InvalidDataPattern"; }
      public static string InvalidDataValue { get => "@i_InvalidDataValue"; }
      public static string TrackingFieldName { get => "@i_TrackingFieldName"; }
      public static string TrackingTypeID { get => "@i_TrackingTypeID"; }
      public static string IsTrackingField { get => "@i_IsTrackingField"; }
      public static string DataTypeID { get => "@i_DataTypeID"; }
      public static string Formatter { get => "@i_Formatter"; }
      public static string CryptoProviderID { get => "@i_CryptoProviderID"; }
      public static string QuoteString { get => "@i_QuoteString"; }
      public static string AchOptionalTypeID { get => "@i_AchOptionalTypeID"; }
      public static string IsCommunity { get => "@i_IsCommunity"; }
      public static string DelqMasterID { get => "@i_DelqMasterID"; }
      public static string NoticeID { get => "@i_NoticeID"; }
      public static string ReportTypeID { get => "@i_ReportTypeID"; }
      public static string WillPopulateAddr { get => "@i_WillPopulateAddr"; }
      public static string BillZeroBaseServices { get => "@i_BillZeroBaseServices" ; }
      public static string RateCCMDID { get => "@i_rateccmid" ; }
      public static string SurchargeCCMID { get => "@i_surchargeccmid" ; }
      public static string RatePercent { get => "@i_ratepercent" ; }
      public static string RateCost { get => "@i_ratecost" ; }
      public static string ApplicationConditionID { get => "@i_applicationconditionid"; }
      public static string UsageExceeded { get => "@i_usageexceeded" ; }
      public static string ConsumptionCCMID { get => "@i_ConsumptionCCMID" ; }
      public static string UseConsumption { get => "@i_UseConsumption" ; }
      /// <summary>
      /// UdcRows uses "Udc" in both name and text, unlike the uppercase "UDC" members.
      /// </summary>
      public static string UdcRows { get => "@i_UdcRows" ; }
      public static string IsEnabled { get => "@i_IsEnabled" ; }
      public static string CommunicationTypeID { get => "@i_CommunicationTypeID" ; }
      public static string CommunicationActivityID { get => "@i_CommunicationActivityID" ; }
      public static string RemoveDefault { get => "@i_RemoveDefault" ; }
      public static string AddTempTemplate { get => "@i_AddAskEachTimeTemplate" ; }
      public static string BillPlanID { get => "@i_BillPlanID" ; }
      public static string UsePowerFactor { get => "@i_UsePowerFactor" ; }
      /// <summary>
      /// PowerTypeId1 and PowerTypeId2 use lowercase "Id", while ReadMeasurementTypeID1 and
      /// ReadMeasurementTypeID2 use "ID"; each text keeps its member's casing.
      /// </summary>
      public static string PowerTypeId1 { get => "@i_PowerTypeId1" ; }
      public static string ReadMeasurementTypeID1 { get => "@i_ReadMeasurementTypeID1" ; }
      public static string PowerTypeId2 { get => "@i_PowerTypeId2" ; }
      public static string ReadMeasurementTypeID2 { get => "@i_ReadMeasurementTypeID2" ; }
      public static string PowerFactor { get => "@i_PowerFactor" ; }
      public static string IsPosted { get => "@i_IsPosted" ; }
      public static string CustomerLastName { get => "@i_CustomerLastName" ; }
      public static string CustomerFirstName { get => "@i_CustomerFirstName" ; }
      public static string CustomerMInitial { get => "@i_CustomerMInitial" ; }
      public static string CustomerCity { get => "@i_CustomerCity" ; }
      public static string CustomerState { get => "@i_CustomerState" ; }
      public static string CustomerZip { get => "@i_CustomerZIP" ; }
      public static string CustomerPhoneNo { get => "@i_CustomerPhoneNo" ; }
      public static string CustomerEmailAdrs { get => "@i_CustomerEmailAdrs" ; }
      public static string CustomerCountry { get => "@i_CustomerCountry" ; }
      public static string ChargedTaxes { get => "@i_ChargedTaxes" ; }
      public static string CollectedTaxes { get => "@i_CollectedTaxes" ; }
      public static string LastFourAccountNo { get => "@i_LastFourAccountNo" ; }
      public static string LedgerMasterIdentifiers { get => "@i_LedgerMasterIdentifiers" ; }
      public static string DocumentID { get => "@i_DocumentID" ; }
      public static string RateInfoZendeRiaing { get => "@i_RateInfo" ; }
      public static string UtilityInfoZendeRiaing { get => "@i_UtilityInfo" ; }
      public static string RateDetailZendeRiaing { get => "@i_RateDetail" ; }
      public static string UnbilledUsageZendeRiaing { get => "@i_Usage" ; }
      public static string ItemsZendeRiaing { get => "@i_Items" ; }
      public static string ActualOnly { get => "@i_ActualOnly" ; }
      public static string VarianceID { get => "@i_VarianceID" ; }
      public static string HI { get => "@i_HI" ; }
      public static string LO { get => "@i_LO" ; }
      public static string VarianceComparisonID { get => "@i_VarianceComparisonID" ; }
      public static string ComparisonMonths { get => "@i_ComparisonMonths" ; }
      /// <summary>
      /// LowVarianceFactorID and LowVarianceComparisonID pair with VarianceFactorID and
      /// VarianceComparisonID; all four are separate literals.
      /// </summary>
      public static string LowVarianceFactorID { get => "@i_LowVarianceFactorID" ; }
      public static string LowVarianceComparisonID { get => "@i_LowVarianceComparisonID" ; }
      public static string LowMonths { get => "@i_LowMonths" ; }
      /// <summary>
      /// HighThreshold and LowThreshold return their own names; ThresholdAmount and HasThreshold
      /// are further separate strings.
      /// </summary>
      public static string HighThreshold { get => "@i_HighThreshold" ; }
      public static string LowThreshold { get => "@i_LowThreshold" ; }
      public static string RevenueClassID { get => "@i_RevenueClassID" ; }
      public static string VarianceFactorID { get => "@i_VarianceFactorID" ; }
      /// <summary>
      /// IncludeDeferredChargesInAutoPayAmount and IncludeOptionalDeferredChargesInAutoPayAmount
      /// differ only by "Optional" and return two distinct strings.
      /// </summary>
      public static string IncludeDeferredChargesInAutoPayAmount { get => "@i_IncludeDeferredChargesInAutoPayAmount" ; }
      public static string IncludeOptionalDeferredChargesInAutoPayAmount { get => "@i_IncludeOptionalDeferredChargesInAutoPayAmount" ; }
      public static string RemoveRecurringPaymentDetailsOnFinalBill { get => "@i_RemoveRecurringPaymentDetailsOnFinalBill" ; }
      public static string UseUnixEndOfLine { get => "@i_UseUnixEndOfLine" ; }
      public static string AnnualAllowance { get => "@i_AnnualAllowance" ; }
      public static string ReportListID { get => "@i_ReportListID" ; }
      public static string IsHighReadVariance { get => "@i_IsHighReadVariance" ; }
      public static string IsLowReadVariance { get => "@i_IsLowReadVariance" ; }
      public static string MaxDepositHoldingPerCustomer { get => "@i_MaxDepositHoldingPerCustomer" ; }
      public static string PreferredAmount { get => "@i_PreferredAmount" ; }
      public static string ContactType { get => "@i_ContactType" ; }
      public static string ContactTypeEntityID { get => "@i_ContactTypeEntityID" ; }
      public static string UseDefault { get => "@i_UseDefault" ; }
      public static string ContactTypeID { get => "@i_ContactTypeID" ; }
      public static string PersonIds { get => "@i_PersonIds" ; }
      public static string FirstName { get => "@i_FirstName" ; }
      public static string MiddleName { get => "@i_MiddleName" ; }
      public static string LastName { get => "@i_LastName" ; }
      public static string Suffix { get => "@i_Suffix" ; }
      public static string TitleID { get => "@i_TitleID" ; }
      public static string DOB { get => "@i_DOB" ; }
      /// <summary>
      /// SSN, Last4SSN and PersonSSN are three separate names; each member holds only a name
      /// literal.
      /// </summary>
      public static string SSN { get => "@i_SSN" ; }
      public static string Last4SSN { get => "@i_Last4SSN" ; }
      /// <summary>
      /// DLNo and DLStateID pair by stem; PersonDLNo, declared later, is a separate name.
      /// </summary>
      public static string DLNo { get => "@i_DLNo" ; }
      public static string DLStateID { get => "@i_DLStateID" ; }
      public static string AddressDescription { get => "@i_AddressDescription" ; }
      /// <summary>
      /// StreetNo, StreetName and StreetSuffix are distinct texts; Streets is a further, plural
      /// name.
      /// </summary>
      public static string StreetNo { get => "@i_StreetNo" ; }
      public static string StreetName { get => "@i_StreetName" ; }
      public static string StreetSuffix { get => "@i_StreetSuffix" ; }
      public static string CrossStreet { get => "@i_CrossStreet" ; }
      public static string CountryID { get => "@i_CountryID" ; }
      public static string StateID { get => "@i_StateID" ; }
      public static string CountyID { get => "@i_CountyID" ; }
      public static string Address3 { get => "@i_Address3" ; }
      public static string Address4 { get => "@i_Address4" ; }
      public static string CareOf { get => "@i_CareOf" ; }
      public static string AdrsTypeID { get => "@i_AdrsTypeID" ; }
      public static string KeyLine { get => "@i_KeyLine" ; }
      public static string Endorsement { get => "@i_Endorsement" ; }
      public static string SequenceNumber { get => "@i_SequenceNumber" ; }
      public static string DeliveryPointBarCode { get => "@i_DeliveryPointBarCode" ; }
      public static string CheckDigit { get => "@i_CheckDigit" ; }
      public static string BarCode { get => "@i_BarCode" ; }
      public static string IntelligentMailBarcode { get => "@i_IntelligentMailBarcode" ; }
      public static string IsPrimaryAddress { get => "@i_IsPrimaryAddress" ; }
      public static string PhoneID { get => "@i_PhoneID" ; }
      public static string PhoneExtension { get => "@i_PhoneExtension" ; }
      public static string PhoneDescription { get => "@i_PhoneDescription" ; }
      public static string IsPrimaryPhone { get => "@i_IsPrimaryPhone" ; }
      /// <summary>
      /// EmailAddress, EmailDescription, EmailTypeID and IsPrimaryEmail follow the same per-member
      /// pattern as the phone names above.
      /// </summary>
      public static string EmailAddress { get => "@i_EmailAddress" ; }
      public static string EmailDescription { get => "@i_EmailDescription" ; }
      public static string EmailTypeID { get => "@i_EmailTypeID" ; }
      public static string IsPrimaryEmail { get => "@i_IsPrimaryEmail" ; }
      public static string Variances { get => "@i_Variances" ; }
      public static string IsEmail { get => "@i_IsEmail" ; }
      public static string IncludedAccountsCount { get => "@i_IncludedAccountsCount" ; }
      public static string IncludedUtilitiesCount { get => "@i_IncludedUtilitiesCount" ; }
      public static string ProcessBillLogID { get => "@i_ProcessBillLogID" ; }
      public static string DateCompleted { get => "@i_DateCompleted" ; }
      public static string WillEmailOnShutOffPayment { get => "@i_WillEmailOnShutOffPayment" ; }
      public static string WillEmailOnAutoPaySignUp { get => "@i_WillEmailOnAutoPaySignUp" ; }
      /// <summary>
      /// GatewayTypeID uses lowercase "w" in "Gateway" in its text, unlike the "GateWay" used by
      /// CardGatewayID and EcheckGatewayID.
      /// </summary>
      public static string GatewayTypeID { get => "@i_GatewayTypeID"; }
      public static string IsAutomatic { get => "@i_IsAutomatic" ; }
      public static string RequestStatusID { get => "@i_RequestStatusID" ; }
      public static string RequestTypeID { get => "@i_RequestTypeID" ; }
      public static string ServiceRequestID { get => "@i_ServiceRequestID" ; }
      public static string ServiceRequestStatusID { get => "@i_ServiceRequestStatusID" ; }
      public static string DependentRowVersion { get => "@i_DependentRowVersion" ; }
      /// <summary>
      /// EmailAddrs uses the short "Addrs" form in both name and text and is a separate string from
      /// EmailAddress.
      /// </summary>
      public static string EmailAddrs { get => "@i_EmailAddrs" ; }
      public static string AgingPeriod { get => "@i_AgingPeriod" ; }
      public static string AgingDateBase { get => "@i_AgingDateBase" ; }
      /// <summary>
      /// IgnoreCreditBalance, IgnoreZeroBalance and IgnoreAutoPayment mirror CreditBalance,
      /// ZeroBalance and AutoPayment; all six texts are distinct.
      /// </summary>
      public static string IgnoreCreditBalance { get => "@i_IgnoreCreditBalance" ; }
      public static string IgnoreZeroBalance { get => "@i_IgnoreZeroBalance" ; }
      public static string IgnoreAutoPayment { get => "@i_IgnoreAutoPayment" ; }
      public static string AccountsTable { get => "@i_AccountsTable" ; }
      public static string ActualFieldID { get => "@i_ActualFieldID" ; }
      public static string AllowMiscStmtPostCreate { get => "@i_AllowMiscStmtPostCreate" ; }
      public static string DateComparisonID { get => "@i_DateComparisonID" ; }
      public static string ExcludeWhenDaysApartUnder { get => "@i_ExcludeWhenDaysApartUnder" ; }
      public static string ExcludeTransFromSameMonthYear { get => "@i_ExcludeTransFromSameMonthYear" ; }
      public static string AutoPost { get => "@i_AutoPost" ; }
      public static string BalanceTransferOptionsXML { get => "@i_BalanceTransferOptionsXML" ; }
      public static string OldCustomerID { get => "@i_OldCustomerID" ; }
      public static string OldLocationID { get => "@i_OldLocationID" ; }
      public static string NewCustomerID { get => "@i_NewCustomerID" ; }
      public static string NewLocationID { get => "@i_NewLocationID" ; }
      public static string AutoBatchECheckSeparate { get => "@i_AutoBatchECheckSeparate" ; }
      public static string RestrictPaymentsOnShutoffAcc { get => "@i_RestrictPaymentsOnShutoffAcc" ; }
      public static string StatusDate { get => "@i_StatusDate" ; }
      public static string VoiceConfigurationID { get => "@i_VoiceConfigurationID" ; }
      public static string VoiceConfigurationName { get => "@i_VoiceConfigurationName" ; }
      public static string VoiceConfiguration { get => "@i_VoiceConfiguration" ; }
      /// <summary>
      /// TrueUpBillOptionID, TrueUpFinalBillOptionID, TrueUpCommodityRateID and TrueUpRateOptionID
      /// share the "TrueUp" stem but are separate literals.
      /// </summary>
      public static string TrueUpBillOptionID { get => "@i_TrueUpBillOptionID" ; }
      public static string TrueUpFinalBillOptionID { get => "@i_TrueUpFinalBillOptionID" ; }
      public static string TrueUpCommodityRateID { get => "@i_TrueUpCommodityRateID" ; }
      public static string TrueUpRateOptionID { get => "@i_TrueUpRateOptionID" ; }
      public static string CompanyVoiceConfigurationID { get => "@i_CompanyVoiceConfigurationID" ; }
      public static string TranTypeID { get => "@i_TranTypeID"; }
      public static string TransIdentifier { get => "@i_TransIdentifier"; }
      public static string MiscTranRowVersion { get => "@i_MiscTranDetailVersion_No"; }
      public static string IsIncludeAllFinancial { get => "@i_IsIncludeAllFinancial"; }
      /// <summary>
      /// CustomerDisallowedPayMethodID and CorePayMethodID are separate from PayMethodID and
      /// PayMethodDetailID.
      /// </summary>
      public static string CustomerDisallowedPayMethodID { get => "@i_CustomerDisallowedPayMethodID"; }
      public static string CorePayMethodID { get => "@i_CorePayMethodID"; }

      //loc_ScheduledACH
      public static string ScheduledACHID { get => "@i_ScheduledACHID"; }
      /// <summary>
      /// LienFeeDate and DueBeforeDate return their own names; IsExemptLien is a separate name.
      /// </summary>
      public static string LienFeeDate { get => "@i_LienFeeDate"; }
      public static string DueBeforeDate { get => "@i_DueBeforeDate"; }
      public static string ScheduledAchID { get => "@i_ScheduledACHID"; }       // [spGetScheduledAch2PayExport] is passing @i_ScheduledAchID, where as table field is ScheduledACHID
      public static string ScheduledDate { get => "@i_ScheduledDate"; }
      /// <summary>
      /// Exported and DateExported return different strings; IncludeExported is a third name.
      /// </summary>
      public static string Exported { get => "@i_Exported"; }
      public static string DateExported { get => "@i_DateExported"; }
      public static string ConfigurationID { get => "@i_ConfigurationID"; }

      //wkf_WorkOrderConfiguration
      public static string AssociationRowVersion { get => "@i_AssociationRowVersion"; }
      public static string ConfigurationRowVersion { get => "@i_ConfigurationRowVersion"; }

      //WorkOrderProvider
      public static string WorkOrderProviderID { get => "@i_WorkOrderProviderID"; }
      public static string ProviderConfiguration { get => "@i_ProviderConfiguration"; }
      public static string ProxyID { get => "@i_ProxyID"; }

      //ServiceOrderProviderConfiguration
      public static string ServiceOrderProviderConfigurationID { get => "@i_ServiceOrderProviderConfigurationID"; }

      //Common Values
      public static string CurrentCustomerID { get => "@i_CurrentCustomerID"; }
      public static string SettingID { get => "@i_SettingID"; }
      public static string Identifiers { get => "@i_Identifiers"; }
      //bil_TransactionExport
      public static string IncludeNoCodeAdjustments { get => "@i_IncludeNoCodeAdjustments"; }
      /// <summary>
      /// AdjCodesDeclaration, AdjCodesSetStmt and AdjCodesFilterCondition complete one
      /// Declaration/SetStmt/FilterCondition triple with the "AdjCodes" prefix.
      /// </summary>
      public static string AdjCodesDeclaration { get => "@i_AdjCodesDeclaration"; }
      public static string AdjCodesSetStmt { get => "@i_AdjCodesSetStmt"; }
      public static string AdjCodesFilterCondition { get => "@i_AdjCodesFilterCondition"; }
      /// <summary>
      /// ProrateFirstID, ProrateNormalID and ProrateFinalID are three separate names; ProrateID is
      /// a fourth.
      /// </summary>
      public static string ProrateFirstID { get => "@i_ProrateFirstID"; }
      public static string ProrateNormalID { get => "@i_ProrateNormalID"; }
      public static string ProrateFinalID { get => "@i_ProrateFinalID"; }
      //biq_SoftwareUpdateConfiguration
      public static string PrintDuplicate { get => "@i_PrintDuplicate"; }

      //StatementLog
      public static string WaivedFee { get => "@i_WaivedFee"; }
      public static string ChargeDueAfter { get => "@i_ChargeDueAfter"; }
      public static string IsSendable { get => "@i_IsSendable"; }

      //bil_TransactionValidate
      public static string FromWriteOff { get => "@i_FromWriteOff"; }
      public static string Subject { get => "@i_Subject"; }
      public static string HideOldRateTiers { get => "@i_HideOldRateTiers"; }
      public static string IncludeTax { get => "@i_IncludeTax"; }
      /// <summary>
      /// PositiveBalance and NegativeBalance are a pair of separate names; BalanceOptions and the
      /// other Balance names are distinct strings.
      /// </summary>
      public static string PositiveBalance { get => "@i_PositiveBalance"; }
      public static string NegativeBalance { get => "@i_NegativeBalance"; }

      //bil_DepositCode
      public static string DepositCodeDeclaration { get => "@i_DepositCodeDeclaration" ; }
      /// <summary>
      /// DepositCodeSetStmt and DepositCodeFilterCondition complete the DepositCode triple started
      /// just above, separate from the shorter Deposit triple.
      /// </summary>
      public static string DepositCodeSetStmt { get => "@i_DepositCodeSetStmt" ; }
      public static string DepositCodeFilterCondition { get => "@i_DepositCodeFilterCondition"; }

      //Common
      public static string IncludeForAllProperties { get => "@i_IncludeForAllProperties"; }

      //loc_CustomerAPI
      public static string DraftCustomer { get => "@i_DraftCustomer"; }
      public static string TranStatDate { get => "@i_TranStatDate"; }
      public static string Direction { get => "@i_Direction"; }
      public static string Includes { get => "@i_Includes"; }
      public static string SearchType { get => "@i_SearchType"; }
      public static string PreferenceMatching { get => "@i_PreferenceMatching"; }

      //dbo.com_CommunicationPreferences
      public static string CommunicationPreferencesDeclaration { get => "@i_CommunicationPreferencesDeclaration"; }
      /// <summary>
      /// CommunicationPreferencesSetStmt and CommunicationPreferencesFilterCondition complete the
      /// CommunicationPreferences triple.
      /// </summary>
      public static string CommunicationPreferencesSetStmt { get => "@i_CommunicationPreferencesSetStmt"; }
      public static string CommunicationPreferencesFilterCondition { get => "@i_CommunicationPreferencesFilterCondition"; }

      //usr.util_UserReport.cs
      public static string TempID { get => "@i_TempID"; }
      public static string IncludeLocationNote { get => "@i_IncludeLocationNote"; }
      public static string ReportQueryID { get => "@i_ReportQueryID"; }
      public static string IsAvailable { get => "@i_IsAvailable"; }
      public static string UpdateCommunicationPreferences { get => "@i_UpdateCommunicationPreferences"; }

      //QBOConfiguration.cs
      public static string QBOConfigID { get => "@i_QBOConfigID"; }
      /// <summary>
      /// BaseURL, DiscoveryURL, AuthRedirectURL, AuthCallbackURL and AuthCodeURL use uppercase
      /// "URL" in both name and text, as do RelayServerURL and BillingURL.
      /// </summary>
      public static string BaseURL { get => "@i_BaseURL"; }
      public static string DiscoveryURL { get => "@i_DiscoveryURL"; }
      public static string AuthRedirectURL { get => "@i_AuthRedirectURL"; }
      public static string AuthCallbackURL { get => "@i_AuthCallbackURL"; }
      public static string AuthCodeURL { get => "@i_AuthCodeURL"; }
      public static string ClientID { get => "@i_ClientID"; }
      /// <summary>
      /// ClientSecret, RefreshToken and AccessToken are held here only as name literals; the struct
      /// contains no secret or token values.
      /// </summary>
      public static string ClientSecret { get => "@i_ClientSecret"; }
      public static string QBCompanyID { get => "@i_QBCompanyID"; }
      public static string RefreshToken { get => "@i_RefreshToken"; }
      public static string AccessToken { get => "@i_AccessToken"; }
      /// <summary>
      /// ApiVersion and MinorVersion return their own names and are distinct from CurrentVersion
      /// and TargetVersion.
      /// </summary>
      public static string ApiVersion { get => "@i_ApiVersion"; }
      public static string MinorVersion { get => "@i_MinorVersion"; }

      //sbl_ConvenienceFee.cs
      public static string ConvFeeID { get => "@i_ConvFeeID"; }
      public static string ConvDesc { get => "@i_ConvDesc"; }
      /// <summary>
      /// FeePercent, FixedAmount and MaximumAmount return their own names; MaximumAmount is not the
      /// same text as MaxAmount.
      /// </summary>
      public static string FeePercent { get => "@i_FeePercent"; }
      public static string FixedAmount { get => "@i_FixedAmount"; }
      public static string MaximumAmount { get => "@i_MaximumAmount"; }
      public static string IsAmountOverride { get => "@i_IsAmountOverride"; }
      public static string ConvCode { get => "@i_ConvCode"; }
      public static string ThresholdAmount { get => "@i_ThresholdAmount"; }
      public static string HasThreshold { get => "@i_HasThreshold"; }

      //sbl_AutoPay.cs
      public static string RecurringPaymentRowVersion { get => "@i_RecurringPaymentRowVersion"; }
      public static string TypeID { get => "@i_TypeID"; }
      public static string HostRouteID { get => "@i_HostRouteID"; }
      public static string HostRouteNo { get => "@i_HostRouteNo"; }
      public static string HostRouteDesc { get => "@i_HostRouteDesc"; }
      public static string NewRouteNo { get => "@i_NewRouteNo"; }
      public static string NewRouteDesc { get => "@i_NewRouteDesc"; }
      public static string SplitLocationNo { get => "@i_SplitLocationNo"; }
      public static string ReadSequenceVersionNo { get => "@i_ReadSequenceVersionNo"; }
      public static string NameOnAccount { get => "@i_NameOnAccount"; }

      //SYS.RPT_ReportArguments
      public static string AuditReportCategory { get => "@i_AuditReportCategory"; }

      //biq_DepositReport
      public static string IncludeWebUsers { get => "@i_IncludeWebUsers"; }

      //Common
      public static string ExcludeNoteForID { get => "@i_ExcludeNoteForID" ; }
      public static string ExcludePrintOnID { get => "@i_ExcludePrintOnID" ; }
    public static string TransferDeposit { get => "@i_TransferDeposit" ; }

    //wkf_TaskCommon
    public static string IsMassAdd { get => "@i_IsMassAdd"; }

    //SystemSetting
    public static string ServiceFeeThresholdTypeID { get => "@i_ServiceFeeThresholdTypeID"; }

    //Register / util_UserReport
    public static string UserReportID { get => "@i_UserReportID"; }

    //bil_StatementReport
    public static string Regions { get => "@i_Regions"; }
    /// <summary>
    /// Streets returns a plural name, separate from StreetName; IsSMS and IsRobocall are separate
    /// flag names.
    /// </summary>
    public static string Streets { get => "@i_Streets"; }
    public static string IsSMS { get => "@i_IsSMS"; }
    public static string IsRobocall { get => "@i_IsRobocall"; }

    //Software Update Operation
    public static string SoftwareUpdateConfigurationID { get => "@i_SoftwareUpdateConfigurationID"; }
    public static string SoftwareUpdateOperationID { get => "@i_SoftwareUpdateOperationID"; }
    /// <summary>
    /// HubKey0 through HubKey5 give six names numbered from 0, unlike the ECode members (1 to 4)
    /// and TaxID members (1 to 5), which start at 1.
    /// </summary>
    public static string HubKey0 { get => "@i_HubKey0"; }
    public static string HubKey1 { get => "@i_HubKey1"; }
    public static string HubKey2 { get => "@i_HubKey2"; }
    public static string HubKey3 { get => "@i_HubKey3"; }
    public static string HubKey4 { get => "@i_HubKey4"; }
    public static string HubKey5 { get => "@i_HubKey5"; }
    public static string ShowNextVersions { get => "@i_ShowNextVersions"; }
    public static string LinkedUserName { get => "@i_LinkedUserName"; }
    public static string LinkedOrgName { get => "@i_LinkedOrgName"; }
    public static string SoftwareUpdateOperationUserID { get => "@i_OpUser"; }
    public static string DocumentTypeID { get => "@i_DocumentTypeID"; }
    public static string FileName { get => "@i_Filename"; }

    //QBOConfiguration.cs
    public static string QBOProfileName { get => "@i_QBOProfileName"; }
    public static string QBOCompanyID { get => "@i_QBOCompanyID"; }

    //bil_TransferDebits
    public static string IsCustomerIncluded { get => "@i_IsCustomerIncluded"; }
    public static string IsLocationIncluded { get => "@i_IsLocationIncluded"; }
    //bil_ARAging
    public static string IsOptionalCustomer { get => "@i_IsOptionalCustomer"; }
    public static string AutoBatchShutoffTimeEcheck { get => "@i_AutoBatchShutOffTimeECheck"; }
    public static string TimeZoneECheck { get => "@i_TimeZoneECheck"; }
    /// <summary>
    /// AutoBatchShutOffTimeUTCOffsetECheck and AutoBatchShutOffTimeDSTOffsetECheck use the same
    /// casing in name and text, unlike AutoBatchShutoffTimeEcheck just above.
    /// </summary>
    public static string AutoBatchShutOffTimeUTCOffsetECheck { get => "@i_AutoBatchShutOffTimeUTCOffsetECheck"; }
    public static string AutoBatchShutOffTimeDSTOffsetECheck { get => "@i_AutoBatchShutOffTimeDSTOffsetECheck"; }
    //sbl_FutureCharges.cs
    public static string ApplyServices { get => "@i_ApplyServices"; }
    /// <summary>
    /// ApplyTranTypes and DateFilterType return their own names; DateFilterType differs from
    /// FilterType and RequestDateFilterID.
    /// </summary>
    public static string ApplyTranTypes { get => "@i_ApplyTranTypes"; }
    public static string DateFilterType { get => "@i_DateFilterType"; }

    //biq_Delegation.cs
    public static string UserScheduled { get => "@i_UserScheduled"; }

    //Software Update Schedule
    public static string CurrentVersion { get => "@i_CurrentVersion"; }
    /// <summary>
    /// TargetVersion pairs with CurrentVersion; ServerName and FullServer are separate strings.
    /// </summary>
    public static string TargetVersion { get => "@i_TargetVersion"; }
    public static string ServerName { get => "@i_ServerName"; }
    public static string FullServer { get => "@i_FullServer"; }
    public static string DatabaseRecoveryLevelID { get => "@i_DatabaseRecoveryLevelID"; }
    public static string SoftwareUpdateScheduleID { get => "@i_SoftwareUpdateScheduleID"; }

    //SystemSetting
    public static string IncludeDeleted { get => "@i_IncludeDeleted"; }

    //biq_InventoryWorkOrderAssignmentSummary.cs
    public static string IsFinal { get => "@i_IsFinal"; }
    /// <summary>
    /// IsCurrent and RequestDateFilterID return their own names; IsFinal, just above, is distinct
    /// from IsFinalBill.
    /// </summary>
    public static string IsCurrent { get => "@i_IsCurrent"; }
    public static string RequestDateFilterID { get => "@i_RequestDateFilterID"; }

    //InventoryWorkOrderTestData.cs
    public static string InventoryItemTestFieldsXml { get => "@i_InventoryItemTestFieldsXml"; }
    public static string TestingResultID { get => "@i_TestingResultID"; }
    public static string CustomFieldValueID { get => "@i_CustomFieldValueID"; }
    public static string InventoryItemTestingResultID { get => "@i_InventoryItemTestingResultID"; }
    public static string InventoryModelTestingID { get => "@i_InventoryModelTestingID"; }
    //bil_EsriExport
    public static string EsriConfigurationID { get => "@i_EsriConfigurationID"; }
    public static string EsriConfiguration { get => "@i_EsriConfiguration"; }
    public static string Next { get => "@i_Next"; }

    //InventoryItemTest
    public static string LimitToNoTestResult { get => "@i_LimitToNoTestResult"; }
    public static string IncludeNoTestResult { get => "@i_IncludeNoTestResult"; }
    /// <summary>
    /// PageNumber and PageSize return their own names and are separate from TopN and TopOption.
    /// </summary>
    public static string PageNumber { get => "@i_PageNumber"; }
    public static string PageSize { get => "@i_PageSize"; }
    //biq_PersonSearch
    public static string PersonSSN { get => "@i_PersonSSN"; }
    public static string PersonDLNo { get => "@i_PersonDLNo"; }

    // SWU Parameters
    /// <summary>
    /// Top Option for Showing Top N rows only.
    /// </summary>
    public static string TopOption = "@i_TopOption";
  }
}
  #endregion
