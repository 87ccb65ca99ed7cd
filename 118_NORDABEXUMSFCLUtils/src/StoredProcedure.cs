/*
 * Maps C# member names to the exact names of SQL Server stored procedures. Calling code can then
 * refer to a procedure through a compile-checked member instead of repeating the literal name
 * wherever it is needed. Every member of the struct is static and either returns or holds a fixed
 * string. The properties share no state and need no order of access. Most values use the two-part
 * form [dbo].[name], which SQL Server resolves to the object in the dbo schema whatever the
 * caller's default schema is. The string decides which database object is used, so it must keep
 * the database's spelling, while the property name is free.
 */
namespace NORDABEX.UMS.FCL.Utils
{
    /// <summary>
    /// Declares only static members, so a StoredProcedure value carries no data. C# does not allow
    /// static members to be reached through an instance, so the names are always read through the
    /// type, as in StoredProcedure.BillingProcessUpd, even though the struct still has its implicit
    /// parameterless constructor.
    /// </summary>
    public struct StoredProcedure
    {
        /// <summary>
        /// Expression-bodied static property: each get evaluates a string literal, which the
        /// runtime interns, so repeated reads give the same string object without allocating.
        /// Unlike a const, the value is not copied into assemblies that use it, so an edit here
        /// takes effect once this assembly is rebuilt. The procedure part is lowercase while the
        /// property is Pascal case; SQL Server compares identifiers by the database collation, so
        /// under a case-sensitive collation only the exact casing matches.
        /// </summary>
        public static string BillingProcessUpd => "[dbo].[cusip_billingprocess_upd]";

        /// <summary>
        /// PostTransactionUpd and PostTransactionRd further down share the stem
        /// cusip_PostTransaction and differ only by suffix, so they name two separate database
        /// objects; nothing at compile time distinguishes picking one for the other.
        /// </summary>
        public static string PostTransactionUpd => "[dbo].[cusip_PostTransaction_upd]";

        /// <summary>
        /// The suffix here is _Persist with a capital P, while entries such as AutoPaymentPersist
        /// use _persist; both resolve under a case-insensitive collation, so keep each string
        /// exactly as the database object is named rather than normalizing the casing.
        /// </summary>
        public static string CreateDelinquencyPersist => "[dbo].[cusip_CreateDelinquency_Persist]";

        public static string WorkOrderPersist => "[dbo].[cusip_WorkOrder_Persist]";

        public static string CloseWorkOrderUpd => "[dbo].[cusip_CloseWorkOrder_upd]";

        public static string ExternalTaxableTransactionPersist => "[dbo].[cusip_ExternalTaxableTransaction_Persist]";

        /// <summary>
        /// The entries from here through AdpListTransactionsToVoid keep the Adp prefix in both
        /// property and procedure name, except GeoCodePersist and AdjustmentTransactionPersist,
        /// whose procedure names carry no such prefix.
        /// </summary>
        public static string AdpGeoCodeAddressList => "[dbo].[cusip_AdpGeoCodeAddressList_rd]";

        public static string GeoCodePersist => "[dbo].[cusip_GeoCode_Persist]";

        /// <summary>
        /// AdpListTaxableTransactionsForTranMaster and AdpListTaxableTransactions are distinct
        /// procedures that differ by the ForTranMaster qualifier, and the adjustment entries below
        /// repeat the same pairing, so match the qualifier as well as the stem when choosing one.
        /// </summary>
        public static string AdpListTaxableTransactionsForTranMaster => "[dbo].[cusip_AdpListTaxableTransactionsForTranMaster_rd]";

        public static string AdpCreateTaxTransactionPersist => "[dbo].[cusip_AdpCreateTaxTransaction_Persist]";

        public static string AdpListTaxableTransactions => "[dbo].[cusip_AdpListTaxableTransactions_rd]";

        public static string AdjustmentTransactionPersist => "[dbo].[cusip_AdjustmentTransaction_Persist]";

        public static string AdpListTaxableAdjustmentsForTranMaster => "[dbo].[cusip_AdpListTaxableAdjustmentsForTranMaster_rd]";

        public static string AdpListTaxableAdjustments => "[dbo].[cusip_AdpListTaxableAdjustments_rd]";

        public static string AdpListTransactionsToVoid => "[dbo].[cusip_AdpListTransactionsToVoid_rd]";

        public static string PaymentTransferPersist => "[dbo].[cusip_PaymentTransfer_Persist]";

        public static string WorkOrderShutoffPersist => "[dbo].[cusip_workorder_shutoff_persist]";

        /// <summary>
        /// Uses _Fetch as its suffix instead of the _rd carried by most names in this struct; a
        /// scan for _rd entries will not turn this one up.
        /// </summary>
        public static string CustomersTransactionFetch => "[dbo].[cusip_CustomersTransaction_Fetch]";

        /// <summary>
        /// The property has no suffix but the procedure ends in _upd; ExportAccounting follows the
        /// same pattern and Community does the same with _rd, so the property name alone does not
        /// show which suffix the procedure carries.
        /// </summary>
        public static string SetDefaultAccountingPackage => "[dbo].[cusip_SetDefaultAccountingPackage_upd]";

        public static string GetCYMAAccountingInterfaceData => "[dbo].[cusip_GetCYMAAccountingInterfaceData_rd]";

        public static string CYMAConfiguration => "[dbo].[cusip_CYMAConfiguration_rd]";

        public static string CYMAConfigurationUpd => "[dbo].[cusip_CYMAConfiguration_upd]";

        public static string ExportAccounting => "[dbo].[cusip_ExportAccounting_upd]";

        public static string Community => "[dbo].[cusip_Community_rd]";

        public static string GetCommunityListRd => "[dbo].[cusip_GetCommunityList_rd]";

        /// <summary>
        /// The procedure name mixes separators and casing, Payment_limit, while the property joins
        /// the words as PaymentLimit; only the string names the database object, so the property
        /// spelling has no bearing on which procedure is found.
        /// </summary>
        public static string PaymentLimitRd => "[dbo].[cusip_Payment_limit_rd]";

        public static string AutoPaymentPersist => "[dbo].[cusip_AutoPayment_persist]";

        public static string GetLocationNo => "[dbo].[cusip_GetLocationNo_rd]";

        public static string ReportListRd => "[dbo].[cusip_ReportList_rd]";

        public static string ListReportTypesRd => "[dbo].[cusip_ListReportTypes_rd]";

        public static string UMSGatewayAuthorizationsRd => "[dbo].[cusip_UMSGatewayAuthorizations_rd]";

        public static string DepositCodePersist => "[dbo].[cusip_DepositCode_Persist]";

        public static string ListDepositDetailsRd => "[dbo].[cusip_ListDepositDetails_rd]";

        /// <summary>
        /// The procedure name begins with Get, cusip_GetDepositCodeDetails_rd, which the property
        /// leaves out; a search for the procedure name lands here and not on a property named after
        /// it.
        /// </summary>
        public static string DepositCodeDetailsRd => "[dbo].[cusip_GetDepositCodeDetails_rd]";

        public static string PrePopulateDepositCodeRd => "[dbo].[cusip_PrePopulateDepositCode_rd]";

        /// <summary>
        /// Lowercase deposit_del, while DepositMasterDestroy below ends in _destroy; both _del and
        /// _destroy appear across this struct, and entries with each suffix are different
        /// procedures that are not interchangeable.
        /// </summary>
        public static string DepositDel => "[dbo].[cusip_deposit_del]";

        public static string ListDepositMastersRd => "[dbo].[cusip_ListDepositMasters_rd]";

        public static string PrePopulateDepositMasterRd => "[dbo].[cusip_PrePopulateDepositMaster_rd]";

        public static string DepositMasterPersist => "[dbo].[cusip_DepositMaster_persist]";

        public static string DepositMasterDestroy => "[dbo].[cusip_DepositMaster_destroy]";

        public static string ListDepositTranMasterTypesToPostRd => "[dbo].[cusip_ListDepositTranMasterTypesToPost_rd]";

        /// <summary>
        /// The property capitalizes the pieces of get_br_params, while the procedure keeps the
        /// underscores and lowercase; its Upd ending matches the procedure's _upd even though the
        /// name starts with get.
        /// </summary>
        public static string GetBrParamsUpd => "[dbo].[cusip_get_br_params_upd]";

        /// <summary>
        /// Points at cusip_Action, with no suffix. Read as StoredProcedure.Action, the qualified
        /// name keeps it apart from the System.Action delegate type in calling code.
        /// </summary>
        public static string Action => "[dbo].[cusip_Action]";

        public static string ListBatchesRd => "[dbo].[cusip_ListBatches_rd]";

        public static string GetUserListRd => "[dbo].[cusip_GetUserList_rd]";

        public static string ReviewUnPostedTransactionsRd => "[dbo].[cusip_ReviewUnPostedTransactions_rd]";

        public static string PostTransactionRd => "[dbo].[cusip_PostTransaction_rd]";

        /// <summary>
        /// ProcessErrorRecordsRd and ProcessDepositErrorRecordsRd below differ only by the Deposit
        /// word and name separate procedures; ProcessDepositLimitsRd and
        /// ProcessDepositTransactionUpd share that Deposit prefix too, so choose by the full
        /// string.
        /// </summary>
        public static string ProcessErrorRecordsRd => "[dbo].[cusip_ProcessErrorRecords_rd]";
        public static string ProcessDepositLimitsRd => "[dbo].[cusip_ProcessDepositLimits_rd]";
        public static string ProcessDepositTransactionUpd => "[dbo].[cusip_ProcessDepositTransaction_upd]";
        public static string ProcessDepositErrorRecordsRd => "[dbo].[cusip_ProcessDepositErrorRecords_rd]";
        public static string ListMonthsRd => "[dbo].[cusip_ListMonths_rd]";
        public static string ListDepositTypesRd => "[dbo].[cusip_ListDepositTypes_rd]";
        public static string GetDepositMasterDetailsRd => "[dbo].[cusip_GetDepositMasterDetails_rd]";

        public static string CreateDepositChargePersist => "[dbo].[cusip_CreateDepositCharge_Persist]";
        public static string CreateDepositAdjustmentPersist => "[dbo].[cusip_CreateDepositAdjustment_Persist]";
        public static string VoidDepositPersist => "[dbo].[cusip_VoidDeposit_Persist]";
        public static string TransferDepositPersist => "[dbo].[cusip_TransferDeposit_Persist]";
        public static string ReviewCalculationDel => "[dbo].[cusip_ReviewCalculation_del]";

        public static string ListDepositTranMasterTypesRd => "[dbo].[cusip_ListDepositTranMasterTypes_rd]";

        /// <summary>
        /// This Rd and Upd pair share one stem; RegisterInstallationUsageOverrideImportUpd further
        /// down adds an _Import segment before _upd, which makes it a third, separate procedure.
        /// </summary>
        public static string RegisterInstallationUsageOverrideRd => "[dbo].[cusip_RegisterInstallationUsageOverride_rd]";

        public static string RegisterInstallationUsageOverrideUpd => "[dbo].[cusip_RegisterInstallationUsageOverride_upd]";

        public static string PortalRegistrationOptionRd => "[dbo].[cusip_PortalRegistrationOption_rd]";

        public static string CompanyPortalConfigRd => "[dbo].[cusip_CompanyPortalConfig_rd]";

        public static string CompanyPortalConfigUpd => "[dbo].[cusip_CompanyPortalConfig_upd]";

        public static string ServiceLocationItemUpd => "[dbo].[cusip_ServiceLocationItem_upd]";

        /// <summary>
        /// The property says Update but the procedure ends in _persist; the string decides the
        /// target object, so renaming the property alone leaves the called procedure unchanged.
        /// </summary>
        public static string MassServiceLocationItemUpdate => "[dbo].[cusip_MassServiceLocationItemUpdate_persist]";

        public static string ServiceLocationItemRd => "[dbo].[cusip_ServiceLocationItem_rd]";

        public static string ServiceLocationExistingItemRd => "[dbo].[cusip_ServiceLocationExistingItem_rd]";

        public static string MFItemRd => "[dbo].[cusip_MFItem_rd]";

        public static string ServiceLocationItemDel => "[dbo].[cusip_ServiceLocationItem_del]";

        public static string FinalDepositApplicationRd => "[dbo].[cusip_FinalDepositApplication_rd]";

        public static string ListDepositApplicationMethodsRd => "[dbo].[cusip_ListDepositApplicationMethods_rd]";

        public static string FinalBillInfoPersist => "[dbo].[cusip_FinalBillInfo_Persist]";

        public static string GetLimitsforRefundChecksRd => "[dbo].[cusip_GetLimitsforRefundChecks_rd]";

        public static string RefundCheckPersist => "[dbo].[cusip_RefundCheck_Persist]";

        public static string GetUnPostedChargeTransactionRd => "[dbo].[cusip_GetUnPostedChargeTransaction_rd]";

        /// <summary>
        /// Points at cusip_Adjustment_upd, without the Item word the property adds, so looking for
        /// AdjustmentItem in the database will not find this procedure.
        /// </summary>
        public static string AdjustmentItemUpd => "[dbo].[cusip_Adjustment_upd]";

        /// <summary>
        /// GetAdjReasonID and GetAdjustmentReasonRd further down resolve to cusip_GetAdjReasonID_rd
        /// and cusip_GetAdjustmentReason_rd, two different objects despite their similar property
        /// names.
        /// </summary>
        public static string GetAdjReasonID => "[dbo].[cusip_GetAdjReasonID_rd]";

        public static string ListInventoryItemTypesRd => "[dbo].[cusip_ListInventoryItemTypes_rd]";
        public static string GetInventoryItemTypeDetailsRd => "[dbo].[cusip_GetInventoryItemTypeDetails_rd]";

        /// <summary>
        /// Persist and Destroy pair for the InventoryItemType stem; the destroy entry spells its
        /// suffix _Destroy with a capital D, unlike the lowercase _destroy used by entries such as
        /// DepositMasterDestroy.
        /// </summary>
        public static string InventoryItemTypePersist => "[dbo].[cusip_InventoryItemType_Persist]";

        public static string InventoryItemTypeDestroy => "[dbo].[cusip_InventoryItemType_Destroy]";

        public static string ListInventoryItemTypeDetailsRd => "[dbo].[cusip_ListInventoryItemTypeDetails_rd]";

        public static string PrePopulateCustomFieldDetailsRd => "[dbo].[cusip_PrePopulateCustomFieldDetails_rd]";

        public static string ListCustomFieldTablesDetailedRd => "[dbo].[cusip_ListCustomFieldTablesDetailed_rd]";

        public static string CustomFieldTableFieldsPersist => "[dbo].[cusip_CustomFieldTableFields_Persist]";

        public static string GetCustomFieldTableDetailsRd => "[dbo].[cusip_GetCustomFieldTableDetails_rd]";

        public static string ListMeterSizesRd => "[dbo].[cusip_ListMeterSizes_rd]";
        public static string GetMeterSizeDetailsRd => "[dbo].[cusip_GetMeterSizeDetails_rd]";

        public static string MeterSizeUpd => "[dbo].[cusip_MeterSize_upd]";

        public static string MeterSizeDel => "[dbo].[cusip_MeterSize_del]";
        public static string ListReadMeasurementTypesRd => "[dbo].[cusip_ListReadMeasurementTypes_rd]";
        public static string GetReadMeasurementTypeDetailsRd => "[dbo].[cusip_GetReadMeasurementTypeDetails_rd]";

        public static string ReadMeasurementTypeUpd => "[dbo].[cusip_ReadMeasurementType_upd]";

        public static string ReadMeasurementTypeDel => "[dbo].[cusip_ReadMeasurementType_del]";

        public static string PrePopulateReadMeasurementTypeRd => "[dbo].[cusip_PrePopulateReadMeasurementType_rd]";

        public static string GetManufacturersRd => "[dbo].[cusip_GetManufacturers_rd]";

        public static string ManufacturerUpd => "[dbo].[cusip_Manufacturer_upd]";

        public static string ManufacturerDel => "[dbo].[cusip_Manufacturer_del]";

        public static string ListConstantsByTypeRd => "[dbo].[cusip_ListConstantsByType_rd]";

        public static string PopulateSetupInventoryModelsRd => "[dbo].[cusip_PopulateSetupInventoryModels_rd]";
        public static string PopulateSetupInventoryItemsRd => "[dbo].[cusip_PopulateSetupInventoryItems_rd]";

        /// <summary>
        /// Entries from InventoryModelRd down to CompositeItemTemplateRd all end in _rd. The _upd
        /// entries follow, with NoteRd and NoteTypeRd placed among them, and the run closes with
        /// entries ending in _del.
        /// </summary>
        public static string InventoryModelRd => "[dbo].[cusip_InventoryModel_rd]";
        public static string InventoryItemRd => "[dbo].[cusip_InventoryItem_rd]";
        public static string InventoryItemMeterRegisterRd => "[dbo].[cusip_InventoryItemMeterRegister_rd]";
        public static string InventoryMeterModelRegisterRd => "[dbo].[cusip_InventoryMeterModelRegister_rd]";
        public static string AdjustmentTypeRd => "[dbo].[cusip_AdjustmentType_rd]";
        public static string InventoryMeterModelRd => "[dbo].[cusip_InventoryMeterModel_rd]";
        public static string MeasureUnitRd => "[dbo].[cusip_MeasureUnit_rd]";
        public static string MeasureUnitTypeRd => "[dbo].[cusip_MeasureUnitType_rd]";
        public static string ReadTypeRd => "[dbo].[cusip_ReadType_rd]";
        public static string NotePrintOnRd => "[dbo].[cusip_NotePrintOn_rd]";
        public static string PriorityRd => "[dbo].[cusip_Priority_rd]";
        public static string InventoryItemNoteRd => "[dbo].[cusip_InventoryItemNote_rd]";
        public static string InventoryItemStatusRd => "[dbo].[cusip_InventoryItemStatus_rd]";
        public static string DispositionRd => "[dbo].[cusip_Disposition_rd]";
        public static string InventoryItemTransmitterRd => "[dbo].[cusip_InventoryItemTransmitter_rd]";
        public static string InventoryTransmitterModelRd => "[dbo].[cusip_InventoryTransmitterModel_rd]";
        public static string InventoryItemBackflowRd => "[dbo].[cusip_InventoryItemBackflow_rd]";
        public static string InventoryBackflowModelRd => "[dbo].[cusip_InventoryBackflowModel_rd]";
        public static string AssemblyTypeRd => "[dbo].[cusip_AssemblyType_rd]";
        public static string TestingScheduleRd => "[dbo].[cusip_TestingSchedule_rd]";
        public static string InventoryItemTypeRd => "[dbo].[cusip_InventoryItemType_rd]";
        public static string CompositeItemTemplateRd => "[dbo].[cusip_CompositeItemTemplate_rd]";
        public static string InventoryItemUpd => "[dbo].[cusip_InventoryItem_upd]";
        public static string InventoryItemMeterRegisterUpd => "[dbo].[cusip_InventoryItemMeterRegister_upd]";
        public static string InventoryItemBackflowUpd => "[dbo].[cusip_InventoryItemBackflow_upd]";
        /// <summary>
        /// The property is spelled InventoryItemTranmitterUpd while the procedure is
        /// cusip_InventoryItemTransmitter_upd; code must reference the property as it is spelled
        /// here, and the string holds the name the database knows.
        /// </summary>
        public static string InventoryItemTranmitterUpd => "[dbo].[cusip_InventoryItemTransmitter_upd]";
        public static string InventoryItemNoteUpd => "[dbo].[cusip_InventoryItemNote_upd]";
        public static string InventoryItemUDCUpd => "[dbo].[cusip_InventoryItemUDC_upd]";
        public static string NoteUpd => "[dbo].[cusip_Note_upd]";
        public static string NoteRd => "[dbo].[cusip_Note_rd]";
        public static string NoteTypeRd => "[dbo].[cusip_NoteType_rd]";
        /// <summary>
        /// The only property in this run that ends in neither Upd nor Rd, though its procedure ends
        /// in _upd like its neighbours.
        /// </summary>
        public static string ChangeInventoryItemStatusIfNeeded => "[dbo].[cusip_ChangeInventoryItemStatusIfNeeded_upd]";
        public static string InventoryModelUpd => "[dbo].[cusip_InventoryModel_upd]";
        public static string InventoryBackflowModelUpd => "[dbo].[cusip_InventoryBackflowModel_upd]";
        public static string InventoryTransmitterModelUpd => "[dbo].[cusip_InventoryTransmitterModel_upd]";
        public static string InventoryMeterModelUpd => "[dbo].[cusip_InventoryMeterModel_upd]";
        public static string InventoryMeterModelRegisterUpd => "[dbo].[cusip_InventoryMeterModelRegister_upd]";
        public static string InventoryMeterModelRegisterDel => "[dbo].[cusip_InventoryMeterModelRegister_del]";
        /// <summary>
        /// InventoryModelDel here and InventoryModelDestroy further down point at
        /// cusip_InventoryModel_del and cusip_InventoryModel_Destroy, two separate procedures on
        /// the same stem.
        /// </summary>
        public static string InventoryModelDel => "[dbo].[cusip_InventoryModel_del]";
        public static string InventoryTransmitterModelDel => "[dbo].[cusip_InventoryTransmitterModel_del]";
        public static string InventoryBackflowModelDel => "[dbo].[cusip_InventoryBackflowModel_del]";
        public static string InventoryMeterModelDel => "[dbo].[cusip_InventoryMeterModel_del]";
        public static string InventoryItemNoteDel => "[dbo].[cusip_InventoryItemNote_del]";
        public static string InventoryItemUDCDel => "[dbo].[cusip_InventoryItemUDC_del]";
        public static string NoteDel => "[dbo].[cusip_Note_del]";

        public static string GetRateUsageMeasurementTypeDetailsRd => "[dbo].[cusip_GetRateUsageMeasurementTypeDetails_rd]";

        public static string RateUsageMeasurementTypePersist => "[dbo].[cusip_RateUsageMeasurementType_persist]";

        public static string MultipleAccountsOnePaymentRd => "[dbo].[cusip_MultipleAccountsOnePayment_rd]";

        /// <summary>
        /// The _rpt suffix appears on a handful of entries, such as this one, NewCustomersRpt and
        /// AgedReceivablesRpt, and the property mirrors it with Rpt.
        /// </summary>
        public static string PaymentReceiptRpt => "[dbo].[cusip_PaymentReceipt_rpt]";

        /// <summary>
        /// The property writes UnPosted with a capital P, while the procedure is
        /// cusip_UnpostedPayments_rd; under a case-sensitive collation only the lowercase p in the
        /// string matches.
        /// </summary>
        public static string UnPostedPaymentsRd => "[dbo].[cusip_UnpostedPayments_rd]";

        public static string StatementProcessUpd => "[dbo].[cusip_StatementProcess_upd]";

        public static string RegisterUtilizationRd => "[dbo].[cusip_RegisterUtilization_rd]";

        public static string RateBaseUpd => "[dbo].[cusip_RateBase_upd]";
        public static string ReadingPersist => "[dbo].[cusip_Reading_Persist]";

        public static string RegisterInstallationRd => "[dbo].[cusip_RegisterInstallation_rd]";

        /// <summary>
        /// The property is singular and has no Rd ending, while the procedure is plural,
        /// cusip_ServicesForRegisterInstallation_rd.
        /// </summary>
        public static string ServiceForRegisterInstallation => "[dbo].[cusip_ServicesForRegisterInstallation_rd]";

        public static string ResequenceMeterUpd => "[dbo].[cusip_ResequenceMeter_upd]";
        public static string InstallationRd => "[dbo].[cusip_Installation_rd]";
        public static string InventoryLocationRd => "[dbo].[cusip_InventoryLocation_rd]";
        public static string MeterOpRd => "[dbo].[cusip_MeterOp_rd]";
        public static string ServiceLocationPrimaryInstallationRd => "[dbo].[cusip_ServiceLocationPrimaryInstallation_rd]";
        public static string GetServiceOrderTemplatesRd => "[dbo].[cusip_GetServiceOrderTemplates_rd]";

        public static string ListServiceOrderCategoryRd => "[dbo].[cusip_ListServiceOrderCategory_rd]";

        public static string ListServiceOrderWorkersRd => "[dbo].[cusip_ListServiceOrderWorkers_rd]";

        public static string ListServiceOrderCodesRd => "[dbo].[cusip_ListServiceOrderCodes_rd]";

        public static string LocationServiceListRd => "[dbo].[cusip_LocationServiceList_rd]";

        public static string PrePopulateServiceOrderRd => "[dbo].[cusip_PrePopulateServiceOrder_rd]";

        public static string CalculateTaxOnServiceOrderRd => "[dbo].[cusip_CalculateTaxOnServiceOrder_rd]";

        public static string ListServiceOrderTaskInventoryItemsRd => "[dbo].[cusip_ListServiceOrderTaskInventoryItems_rd]";
        public static string InventoryLocationUpd => "[dbo].[cusip_InventoryLocation_upd]";
        public static string InstallationUpd => "[dbo].[cusip_Installation_upd]";
        public static string RegisterInstallationUpd => "[dbo].[cusip_RegisterInstallation_upd]";
        public static string RegisterUtilizationPersist => "[dbo].[cusip_RegisterUtilization_Persist]";
        public static string InstallationHistoryRd => "[dbo].[cusip_InstallationHistory_rd]";
        /// <summary>
        /// The _ins suffix appears here and on a few other entries, such as InventoryItemHistoryIns
        /// and TestingResultDetailIns; these are distinct from the _upd and _persist procedures on
        /// similar stems.
        /// </summary>
        public static string InstallationHistoryIns => "[dbo].[cusip_InstallationHistory_ins]";
        public static string ReadSequenceRd => "[dbo].[cusip_ReadSequence_rd]";
        public static string ReadSequenceUpd => "[dbo].[cusip_ReadSequence_upd]";
        public static string ReadSequenceDel => "[dbo].[cusip_ReadSequence_del]";
        public static string SetAsPrimaryInstallationPersist => "[dbo].[cusip_SetAsPrimaryInstallation_persist]";
        public static string InventoryLocationDel => "[dbo].[cusip_InventoryLocation_del]";
        public static string RegisterUtilizationDel => "[dbo].[cusip_RegisterUtilization_del]";

        /// <summary>
        /// Hazard level and isolation condition each follow the _rd, _upd, _del pattern, with
        /// matching Rd, Upd and Del property endings.
        /// </summary>
        public static string HazardLevelRd => "[dbo].[cusip_HazardLevel_rd]";
        public static string HazardLevelUpd => "[dbo].[cusip_HazardLevel_upd]";
        public static string HazardLevelDel => "[dbo].[cusip_HazardLevel_del]";

        public static string IsolationConditionRd => "[dbo].[cusip_IsolationCondition_rd]";

        public static string IsolationConditionUpd => "[dbo].[cusip_IsolationCondition_upd]";

        public static string IsolationConditionDel => "[dbo].[cusip_IsolationCondition_del]";

        public static string GetUtilityForFinalBillRd => "[dbo].[cusip_GetUtilityForFinalBill_rd]";

        public static string ListBackflowTestingResultsForDeviceRd => "[dbo].[cusip_ListBackflowTestingResultsForDevice_rd]";

        public static string ListBackflowTestingResultsRd => "[dbo].[cusip_ListBackflowTestingResults_rd]";

        public static string ListGenericTestingResultsRd => "[dbo].[cusip_ListGenericTestingResults_rd]";

        /// <summary>
        /// The property flattens the procedure's _Import_upd into ImportUpd; the Import segment is
        /// the only thing that separates it from RegisterInstallationUsageOverrideUpd, which names
        /// cusip_RegisterInstallationUsageOverride_upd.
        /// </summary>
        public static string RegisterInstallationUsageOverrideImportUpd => "[dbo].[cusip_RegisterInstallationUsageOverride_Import_upd]";
        public static string FetchServiceOrderRd => "[dbo].[cusip_FetchServiceOrder_rd]";

        public static string FetchServiceOrderFromTemplateRd => "[dbo].[cusip_FetchServiceOrderFromTemplate_rd]";
        public static string ServiceOrderPersist => "[dbo].[cusip_ServiceOrder_Persist]";

        public static string InventoryItemHistoryRd => "[dbo].[cusip_InventoryItemHistory_rd]";

        public static string InventoryItemHistorySerialNoRd => "[dbo].[cusip_InventoryItemHistorySerialNo_rd]";
        public static string InventoryItemHistoryIns => "[dbo].[cusip_InventoryItemHistory_ins]";
        public static string InventoryItemHistoryTypeRd => "[dbo].[cusip_InventoryItemHistoryType_rd]";
        public static string InventoryItemHistoryTypeIns => "[dbo].[cusip_InventoryItemHistoryType_ins]";
        public static string InstallItemPersist => "[dbo].[cusip_InstallItem_persist]";
        public static string RemoveItemPersist => "[dbo].[cusip_RemoveItem_persist]";
        public static string ChangeoutItemPersist => "[dbo].[cusip_ChangeoutItem_persist]";
        public static string RemovalReasonRd => "[dbo].[cusip_RemovalReason_rd]";
        public static string RemovalReasonUpd => "[dbo].[cusip_RemovalReason_upd]";

        public static string GetRateUsageDetailRd => "[dbo].[cusip_GetRateUsageDetail_rd]";

        public static string GetRateTierMultiplierDetailRd => "[dbo].[cusip_GetRateTierMultiplierDetail_rd]";

        public static string PrePopulateRateAdvancedTierOptionsRd => "[dbo].[cusip_PrePopulateRateAdvancedTierOptions_rd]";

        public static string RateTierMultiplierPersist => "[dbo].[cusip_RateTierMultiplier_Persist]";

        public static string InventoryItemUDCRd => "[dbo].[cusip_InventoryItemUDC_rd]";

        /// <summary>
        /// UDCRd points at cusip_UDCInventory_rd, while InventoryItemUDCRd above points at
        /// cusip_InventoryItemUDC_rd; the short property name leaves out the Inventory word that
        /// the procedure carries.
        /// </summary>
        public static string UDCRd => "[dbo].[cusip_UDCInventory_rd]";

        public static string EstimateRegisterInstallationUsageByDateRd => "[dbo].[cusip_EstimateRegisterInstallationUsageByDate_rd]";

        public static string EstimateRegisterInstallationUsageByMinAllowanceRd => "[dbo].[cusip_EstimateRegisterInstallationUsageByMinAllowance_rd]";

        public static string GetRateUsageMinimumDetailRd => "[dbo].[cusip_GetRateUsageMinimumDetail_rd]";

        public static string RateUsageMinimumPersist => "[dbo].[cusip_RateUsageMinimum_Persist]";

        public static string UsageBilledDetailsRd => "[dbo].[cusip_UsageBilledDetails_rd]";

        public static string GetChartsDetailsRd => "[dbo].[cusip_GetChartsDetails_rd]";

        public static string InventoryModelDestroy => "[dbo].[cusip_InventoryModel_Destroy]";

        /// <summary>
        /// This procedure name starts with cusiwp_ rather than the cusip_ used by most entries, as
        /// does SetWebReportUpd; the string must match that prefix exactly for the server to find
        /// the object.
        /// </summary>
        public static string WebGetCompanyListRd => "[dbo].[cusiwp_GetCompanyList_rd]";

        public static string GetCompanyDetailsBasicRd => "[dbo].[cusip_GetCompanyDetailsBasic_rd]";

        public static string ListActiveUsersForCompanyRd => "[dbo].[cusip_ListActiveUsersForCompany_rd]";

        public static string GetUserInfoRd => "[dbo].[cusip_GetUserInfo_rd]";

        public static string ListBillableServicesRd => "[dbo].[cusip_ListBillableServices_rd]";

        public static string LocationSearchRd => "[dbo].[cusip_LocationSearch_rd]";

        public static string LocationDeviceSearchRd => "[dbo].[cusip_LocationDeviceSearch_rd]";

        public static string CustomerSearchRd => "[dbo].[cusip_CustomerSearch_rd]";

        public static string GetLocationAddressInfo => "[dbo].[cusip_GetLocationAddressInfo_rd]";

        public static string GetLocationCustomerInfoRd => "[dbo].[cusip_GetLocationCustomerInfo_rd]";
        public static string GetCustomerLocationInfoRd => "[dbo].[cusip_GetCustomerLocationInfo_rd]";
        public static string GetInstalledDeviceInfoRd => "[dbo].[cusip_GetInstalledDeviceInfo_rd]";

        public static string ListInventoryModelsRd => "[dbo].[cusip_ListInventoryModels_rd]";

        public static string ListInventoryMeterModelsRd => "[dbo].[cusip_ListInventoryMeterModels_rd]";

        /// <summary>
        /// The property writes Id where the procedure writes ID; both casings resolve under a
        /// case-insensitive collation, but the string keeps the database spelling.
        /// ListInventoryItemMeterRegistersByItemIdRd follows the same pattern.
        /// </summary>
        public static string ListInventoryMeterModelRegistersByModelIdRd => "[dbo].[cusip_ListInventoryMeterModelRegistersByModelID_rd]";
        public static string AddDeviceToInventoryPersist => "[dbo].[cusip_AddDeviceToInventory_Persist]";

        public static string ListReadTypesRd => "[dbo].[cusip_ListReadTypes_rd]";

        public static string InventoryDeviceSearchRd => "[dbo].[cusip_InventoryDeviceSearch_rd]";

        public static string ListInventoryItemMeterRegistersByItemIdRd => "[dbo].[cusip_ListInventoryItemMeterRegistersByItemID_rd]";

        /// <summary>
        /// ListExternalServiceOrdersToExportRd and ExternalSOExportStatusUpd are separate
        /// procedures; the second keeps the SO form in both its property and its procedure name.
        /// </summary>
        public static string ListExternalServiceOrdersToExportRd => "[dbo].[cusip_ListExternalServiceOrdersToExport_rd]";

        public static string ExternalSOExportStatusUpd => "[dbo].[cusip_ExternalSOExportStatus_upd]";

        public static string LocationParcelNoUpd => "[dbo].[cusip_LocationParcelNo_upd]";

        public static string ExternalServiceOrderFeePersist => "[dbo].[cusip_ExternalServiceOrderFee_Persist]";

        public static string ExternalReadingsPersist => "[dbo].[cusip_ExternalReadings_Persist]";

        public static string InstallItemAtLocationPersist => "[dbo].[cusip_InstallItemAtLocation_Persist]";

        public static string CompanyStatementServiceConfigRd => "[dbo].[cusip_CompanyStatementServiceConfig_rd]";

        public static string CompanyStatementConfigRd => "[dbo].[cusip_CompanyStatementConfig_rd]";

        public static string ListInstallationsByLocationIdRd => "[dbo].[cusip_ListInstallationsByLocationId_rd]";

        public static string ListDispositionRd => "[dbo].[cusip_ListDisposition_rd]";

        public static string ListRemovalReasonRd => "[dbo].[cusip_ListRemovalReason_rd]";

        public static string RemoveItemFromLocationPersist => "[dbo].[cusip_RemoveItemFromLocation_Persist]";

        public static string ChangeoutItemAtLocationPersist => "[dbo].[cusip_ChangeoutItemAtLocation_Persist]";

        public static string ReloadMeterReadingForRegisterRd => "[dbo].[cusip_ReloadMeterReadingForRegister_rd]";

        /// <summary>
        /// The procedure writes AMR in capitals, cusip_ImportAMR_persist, while the property uses
        /// Amr; ExportAmrRd further down has the same difference.
        /// </summary>
        public static string ImportAmrPersist => "[dbo].[cusip_ImportAMR_persist]";

        public static string ChangeServiceLocationRateUpd => "[dbo].[cusip_ChangeServiceLocationRate_upd]";

        public static string UsageBasedRateChangerRuleRd => "[dbo].[cusip_UsageBasedRateChangerRule_rd]";

        public static string UsageBasedRateChangeRd => "[dbo].[cusip_UsageBasedRateChange_rd]";

        /// <summary>
        /// Unlike most entries, this value has the bracketed procedure name but no [dbo]. schema
        /// part, so SQL Server looks in the caller's default schema first and then in dbo. The
        /// procedure name also ends IfNotExist_persist, while the property says IfNotExists.
        /// </summary>
        public static string SetDefaultPrimaryInstallationsIfNotExists => "[cusip_SetDefaultPrimaryInstallationsIfNotExist_persist]";

        public static string InventoryItemMeterRegisterLimitsRd => "[dbo].[cusip_InventoryItemMeterRegister_Limits_rd]";

        public static string RegisterReadPersist => "[dbo].[cusip_RegisterRead_Persist]";

        /// <summary>
        /// The suffix is written _Rd with a capital R here; the property's Rd ending is unaffected,
        /// and the string should keep the database's own casing.
        /// </summary>
        public static string HasUnpostedTransactionsWithinPostingDateRangeRd => "[dbo].[cusip_HasUnpostedTransactionsWithinPostingDateRange_Rd]";

        public static string CompanyPostDateRangeUpd => "[dbo].[cusip_CompanyPostDateRange_upd]";

        public static string ChangeBatchForUnpostedPaymentUpd => "[dbo].[cusip_ChangeBatchForUnpostedPayment_upd]";

        public static string CheckBatchForUnpostedPaymentRd => "[dbo].[cusip_CheckBatchForUnpostedPayment_rd]";

        /// <summary>
        /// From here through ReconcileBudgetUpdateUpd the values carry neither brackets nor a
        /// schema. Brackets are needed only for identifiers with spaces or reserved words, which
        /// these names lack. Without dbo, the server resolves each name against the caller's
        /// default schema before dbo.
        /// </summary>
        public static string GetBudgetBillCalcTypeRd => "cusip_GetBudgetBillCalcType_rd";
        public static string ReviewBudgetRd => "cusip_ReviewBudget_rd";
        public static string GetBudgetDataRd => "cusip_GetBudgetData_rd";
        /// <summary>
        /// ReconcileBudgetUpd, UpdateReconciledBudgetUpd, ReconcileBudgetDel and
        /// ReconcileBudgetUpdateUpd are four separate procedures whose names differ by small word
        /// changes, so match the whole string rather than the stem.
        /// </summary>
        public static string ReconcileBudgetUpd => "cusip_ReconcileBudget_upd";

        public static string UpdateReconciledBudgetUpd => "cusip_UpdateReconciledBudget_upd";

        public static string ReconcileBudgetDel => "cusip_ReconcileBudget_del";

        public static string ReconcileBudgetUpdateUpd => "cusip_ReconcileBudgetUpdate_upd";

        /// <summary>
        /// MessageTemplateMergeFieldsRd here, and
        /// MessageTemplateMergeFieldsForCommunicationActivityRd and
        /// MessageTemplateMergeFieldCommActivityInfoRd later, all name different procedures even
        /// though they share the merge-field stem.
        /// </summary>
        public static string MessageTemplateMergeFieldsRd => "[dbo].[cusip_MessageTemplateMergeFields_rd]";

        public static string MessageTemplateUpd => "[dbo].[cusip_MessageTemplate_upd]";

        public static string AssocCommMessageTemplateUpd => "[dbo].[cusip_AssocCommMessageTemplate_upd]";

        public static string IvrTechConfigurationRd => "[dbo].[cusip_IvrTechConfiguration_rd]";

        public static string ListActiveUmsUsersRd => "[dbo].[cusip_ListActiveUmsUsers_rd]";

        /// <summary>
        /// The procedure writes AMS in capitals, cusip_AMSConfiguration_persist, while the
        /// properties in this group write Ams; AmsRd, AmsHistoryRd and GetAmsProvidersRd have the
        /// same difference.
        /// </summary>
        public static string AmsConfigurationPersist => "[dbo].[cusip_AMSConfiguration_persist]";

        public static string AmsRd => "[dbo].[cusip_AMS_rd]";

        public static string AmsHistoryRd => "[dbo].[cusip_AMSHistory_rd]";

        public static string GetAmsProvidersRd => "[dbo].[cusip_GetAMSProviders_rd]";

        public static string GetCompanyCallerIdRd => "[dbo].[cusip_GetCompanyCallerID_rd]";

        public static string MessageTemplateRd => "[dbo].[cusip_MessageTemplate_rd]";

        public static string CommunicationPreferenceMessageTemplateRd => "[dbo].[cusip_CommunicationPreferenceMessageTemplate_rd]";

        /// <summary>
        /// Broadcast and BroadcastDetail each have an _rd and a _persist procedure;
        /// BroadcastDetailByMessageBatchRd later adds another _rd on the detail stem, and
        /// ScheduledBroadcast has its own read, delete and persist entries.
        /// </summary>
        public static string BroadcastDetailRd => "[dbo].[cusip_BroadcastDetail_rd]";

        public static string BroadcastRd => "[dbo].[cusip_Broadcast_rd]";

        public static string BroadcastPersist => "[dbo].[cusip_Broadcast_persist]";

        public static string BroadcastDetailPersist => "[dbo].[cusip_BroadcastDetail_persist]";

        /// <summary>
        /// CheckSerialNumberUsed and GetAccountLevelBudgetHistory carry no suffix on the property,
        /// though their procedures end in _rd. GetAccountLevelBudgetHistory also points at
        /// cusip_AccountBudgetHistory_rd, a shorter name without Get or Level.
        /// </summary>
        public static string CheckSerialNumberUsed => "[dbo].[cusip_CheckSerialNumberUsed_rd]";
        public static string ListStreetNamesRd => "[dbo].[cusip_ListStreetNames_rd]";
        public static string GetAccountLevelBudgetHistory => "[dbo].[cusip_AccountBudgetHistory_rd]";
        public static string ListRegionsRd => "[dbo].[cusip_ListRegions_rd]";
        /// <summary>
        /// The property writes NsfNsfTaxUpd for cusip_NSF_NSFTax_upd; the procedure keeps the
        /// capitals and the underscore between the two parts.
        /// </summary>
        public static string NsfNsfTaxUpd => "[dbo].[cusip_NSF_NSFTax_upd]";
        public static string ReviewTransactionsForReversalRd => "[dbo].[cusip_ReviewTransactionsForReversal_rd]";

        /// <summary>
        /// The property uses Transactions, plural, and no Rd ending, while the procedure is
        /// cusip_ReviewTransactionForMiscellaneousWizard_rd with Transaction singular, unlike
        /// ReviewTransactionsForReversalRd just above.
        /// </summary>
        public static string ReviewTransactionsForMiscellaneousWizard => "[dbo].[cusip_ReviewTransactionForMiscellaneousWizard_rd]";
        public static string TransactionReversalPersist => "[dbo].[cusip_TransactionReversal_Persist]";

        public static string ServiceLocationRd => "[dbo].[cusip_ServiceLocation_rd]";
        public static string PaymentAuthorizationsRd => "[dbo].[cusip_PaymentAuthorizations_rd]";
        public static string RelayServerRd => "[dbo].[cusip_RelayServer_rd]";

        /// <summary>
        /// Points at cusip_ListServiceOrder_rd; the Info word appears only in the property.
        /// </summary>
        public static string ListServiceOrderInfo => "[dbo].[cusip_ListServiceOrder_rd]";

        /// <summary>
        /// FormulaVariableDel, VariableDel and VariableDetailDel are three different procedures on
        /// three stems, and the same holds for their Upd counterparts, so the prefix picks the
        /// target.
        /// </summary>
        public static string FormulaVariableDel => "[dbo].[cusip_FormulaVariable_del]";

        public static string FormulaVariableUpd => "[dbo].[cusip_FormulaVariable_upd]";

        public static string GetVariableDetailsRd => "[dbo].[cusip_GetVariableDetails_rd]";

        public static string VariableDetailDel => "[dbo].[cusip_VariableDetail_del]";

        public static string VariableDetailUpd => "[dbo].[cusip_VariableDetail_upd]";

        /// <summary>
        /// Rate, RateDetail, RateAvg, RateUsage, RateSLIP, RateEstimate and RateTax each have their
        /// own procedures; RateDetailDel further down completes the detail stem with _del.
        /// </summary>
        public static string RateUpd => "[dbo].[cusip_Rate_upd]";
        public static string RateRd => "[dbo].[cusip_Rate_rd]";

        public static string RateDetailRd => "[dbo].[cusip_RateDetail_rd]";

        public static string RateDetailUpd => "[dbo].[cusip_RateDetail_upd]";

        public static string RateAvgUpd => "[dbo].[cusip_RateAvg_upd]";

        public static string GetFormulaVariablesRd => "[dbo].[cusip_GetFormulaVariables_rd]";

        public static string VariableUpd => "[dbo].[cusip_Variable_upd]";
        public static string VariableDel => "[dbo].[cusip_Variable_del]";

        public static string GetVariableRd => "[dbo].[cusip_GetVariable_rd]";

        public static string FormulaDemographicItemUpd => "[dbo].[cusip_FormulaDemographicItem_upd]";

        public static string FormulaDemographicItemDel => "[dbo].[cusip_FormulaDemographicItem_del]";

        public static string FormulaRd => "[dbo].[cusip_Formula_rd]";

        public static string FormulaUpd => "[dbo].[cusip_Formula_upd]";

        public static string FormulaDel => "[dbo].[cusip_Formula_del]";

        public static string GetFormulaDemographicItemRd => "[dbo].[cusip_GetFormulaDemographicItem_rd]";

        public static string FormulaItemPersist => "[dbo].[cusip_FormulaItem_Persist]";

        /// <summary>
        /// FormulaItemForFormulaDestroy ends in _Destroy with a capital D, while its stem differs
        /// from FormulaItemPersist and FormulaItemRd by the ForFormula segment.
        /// </summary>
        public static string FormulaItemForFormulaDestroy => "[dbo].[cusip_FormulaItemForFormula_Destroy]";

        public static string FormulaItemRd => "[dbo].[cusip_FormulaItem_rd]";

        public static string RateDetailDel => "[dbo].[cusip_RateDetail_del]";

        public static string RateUsageUpd => "[dbo].[cusip_RateUsage_upd]";

        public static string BillDateRd => "[dbo].[cusip_BillDate_rd]";

        public static string UsageCalcMethodRd => "[dbo].[cusip_UsageCalcMethod_rd]";

        public static string ProrateRd => "[dbo].[cusip_Prorate_rd]";

        public static string GetRootFormulaExpressionRd => "[dbo].[cusip_GetRootFormulaExpression_rd]";

        public static string DiscountRd => "[dbo].[cusip_Discount_rd]";

        public static string SLIPRd => "[dbo].[cusip_SLIP_rd]";

        public static string RateSLIPRd => "[dbo].[cusip_RateSLIP_rd]";

        public static string RateSLIPUpd => "[dbo].[cusip_RateSLIP_upd]";

        public static string RateEstimateRd => "[dbo].[cusip_RateEstimate_rd]";

        public static string EstimateOptionRd => "[dbo].[cusip_EstimateOption_rd]";

        public static string NoUsageOptionRd => "[dbo].[cusip_NoUsageOption_rd]";

        public static string RateEstimateUpd => "[dbo].[cusip_RateEstimate_upd]";

        public static string NoEstimateOptionRd => "[dbo].[cusip_NoEstimateOption_rd]";

        public static string RateTaxUpd => "[dbo].[cusip_RateTax_upd]";

        public static string RateTaxRd => "[dbo].[cusip_RateTax_rd]";

        public static string TaxCodeRd => "[dbo].[cusip_TaxCode_rd]";

        public static string OnlineCreditReviewExportRd => "[dbo].[cusip_OnlineCreditReviewExport_rd]";
        public static string ExternalInterfaceConfigurationRd => "[dbo].[cusip_ExternalInterfaceConfiguration_rd]";

        public static string NewCustomersRpt => "[dbo].[cusip_NewCustomers_rpt]";

        public static string UserUpd => "[dbo].[cusip_User_upd]";

        public static string UserPwdUpd => "[dbo].[cusip_UserPwd_upd]";

        public static string CheckPasswordRepeatRd => "[dbo].[cusip_CheckPasswordRepeat_rd]";

        /// <summary>
        /// The property ends in a capital RD and points at
        /// cusip_ListLocationsByCustomerAssociation_rd, a name that shares little with the
        /// property, so trace it by its string.
        /// </summary>
        public static string LocationAsocRD => "[dbo].[cusip_ListLocationsByCustomerAssociation_rd]";

        public static string UsageSplitterUpd => "[dbo].[cusip_UsageSplitter_upd]";

        public static string LocationDel => "[dbo].[cusip_Location_del]";
        public static string CustomerDel => "[dbo].[cusip_Customer_del]";

        public static string GetLocationBasicInfoRd => "[dbo].[cusip_GetLocationBasicInfo_rd]";
        public static string GetCustomerBasicInfoRd => "[dbo].[cusip_GetCustomerBasicInfo_rd]";
        public static string GetAccountsThatWentFromShutoffToCurrentRd => "[dbo].[cusip_GetAccountsThatWentFromShutoffToCurrent_rd]";

        public static string CustomerNoteDestroy => "[dbo].[cusip_CustomerNote_destroy]";

        public static string GetServiceOrderStatusRd => "[dbo].[cusip_GetServiceOrderStatus_rd]";

        /// <summary>
        /// InstallationPersist here and InstallationUpd earlier point at cusip_Installation_Persist
        /// and cusip_Installation_upd, separate procedures on one stem; RelayServerPersist and
        /// RelayServerRd pair the same way.
        /// </summary>
        public static string InstallationPersist => "[dbo].[cusip_Installation_Persist]";

        public static string RelayServerPersist => "[dbo].[cusip_RelayServer_Persist]";

        public static string ListInventoryModelsByInventoryItemRd => "[dbo].[cusip_ListInventoryModelsByInventoryItem_rd]";

        public static string InventoryItemModelUpdate => "[dbo].[cusip_InventoryItemModelUpdate_upd]";

        public static string CustomerContactEmailListRpt => "[dbo].[cusip_CustomerContactEmailList_rpt]";

        /// <summary>
        /// Has no suffix on either side: the procedure is cusip_HasUnpostedPayment, unlike the
        /// suffixed names around it.
        /// </summary>
        public static string HasUnpostedPayment => "[dbo].[cusip_HasUnpostedPayment]";

        public static string ExpiringRecurringCreditCardsRd => "[dbo].[cusip_ExpiringRecurringCreditCards_rd]";
        public static string ExportAmrRd => "[dbo].[cusip_ExportAMR_rd]";

        public static string AMRDirectConfigurationPersist => "[dbo].[cusip_AMRDirectConfiguration_persist]";

        /// <summary>
        /// AmrTypeRd points at cusip_AMRType_rd, while AmrTypeUpd further down points at
        /// cusip_AmrType_upd; the two strings differ in case for the same stem, which matters only
        /// under a case-sensitive collation.
        /// </summary>
        public static string AmrTypeRd => "[dbo].[cusip_AMRType_rd]";

        public static string AMRDirectConfigurationRd => "[dbo].[cusip_AMRDirectConfiguration_rd]";
        public static string EmailNoteRd => "[dbo].[cusip_EmailNote_rd]";
        public static string SetWebReportUpd => "[dbo].[cusiwp_SetWebReport_upd]";

        /// <summary>
        /// SMSConfiguration and CompanySMSConfiguration each have read, write and delete entries.
        /// The write is _persist for the first and _upd for the second, so a sibling's suffix does
        /// not predict this one's.
        /// </summary>
        public static string SMSConfigurationRd => "[dbo].[cusip_SMSConfiguration_rd]";

        public static string SMSConfigurationPersist => "[dbo].[cusip_SMSConfiguration_persist]";

        public static string SMSConfigurationDel => "[dbo].[cusip_SMSConfiguration_del]";

        public static string CompanySMSConfigurationRd => "[dbo].[cusip_CompanySMSConfiguration_rd]";

        public static string CompanySMSConfigurationUpd => "[dbo].[cusip_CompanySMSConfiguration_upd]";

        public static string CompanySMSConfigurationDel => "[dbo].[cusip_CompanySMSConfiguration_del]";

        public static string SystemSettingRd => "[dbo].[cusip_SystemSetting_rd]";
        /// <summary>
        /// Address correction has separate customer and contact _Persist procedures, next to
        /// CassBatchAddressRd, which is the only _rd among these three.
        /// </summary>
        public static string CassBatchAddressRd => "[dbo].[cusip_CassBatchAddress_rd]";
        public static string CustomerAddressCorrectionPersist => "[dbo].[cusip_CustomerAddressCorrection_Persist]";
        public static string ContactAddressCorrectionPersist => "[dbo].[cusip_ContactAddressCorrection_Persist]";

        public static string GetAdjustmentReasonRd => "[dbo].[cusip_GetAdjustmentReason_rd]";
        public static string GetAdjustmentReasonListRd => "[dbo].[cusip_GetAdjustmentReasonList_rd]";
        public static string AchEmailNoticeListRd => "[dbo].[cusip_AchEmailNoticeList_rd]";

        /// <summary>
        /// MessagBatchPersist and MessagBatchIDRd are spelled without the e that appears in the
        /// procedures cusip_MessageBatch_persist and cusip_MessageBatchID_rd; calling code must use
        /// the property spelling as it stands.
        /// </summary>
        public static string MessagBatchPersist => "[dbo].[cusip_MessageBatch_persist]";
        public static string MessagBatchIDRd => "[dbo].[cusip_MessageBatchID_rd]";
        public static string BroadcastDetailByMessageBatchRd => "[dbo].[cusip_BroadcastDetailByMessageBatch_rd]";
        public static string InventoryListRpt => "[dbo].[cusip_InventoryList_rpt]";
        /// <summary>
        /// InventoryListPrepopulate has no Rd ending, though its procedure ends in _rd;
        /// MiscDetailReportPrepopulate below has the same difference.
        /// </summary>
        public static string InventoryListPrepopulate => "[dbo].[cusip_InventoryListPrepopulate_rd]";

        public static string GetMFIDetail => "[dbo].[cusip_GetMFIDetail_rd]";

        public static string GetMFItem => "[dbo].[cusip_GetMFItem_rd]";

        public static string UnbilledUsageServiceLocationRd => "[dbo].[cusip_UnbilledUsageServiceLocation_rd]";
        public static string RemoveRegisterUtilizationsWhereNoCurrentCustomerDel => "[dbo].[cusip_RemoveRegisterUtilizationsWhereNoCurrentCustomer_del]";
        public static string UserDefinedCodeRd => "[dbo].[cusip_UserDefinedCode_rd]";
        public static string UsageByBasinUserDefinedCodeRd => "[dbo].[cusip_UsageByBasinUserDefinedCode_rd]";
        public static string UsageByBasinAddInRpt => "[dbo].[cusip_UsageByBasinAddIn_rpt]";
        public static string PreviewLedgerEntriesRd => "[dbo].[cusip_PreviewLedgerEntries_rd]";
        public static string MiscDetailReportPrepopulate => "[dbo].[cusip_MiscDetailReportPrepopulate_rd]";
        public static string ListAverageAggregationOptionsRd => "[dbo].[cusip_ListAverageAggregationOptions_rd]";
        public static string UserWalletItemRd => "[dbo].[cusip_UserWalletItem_rd]";

        public static string GetSmsUtilityInfo => "[dbo].[cusip_GetSmsUtilityInfo_rd]";
        public static string RouteRd => "[dbo].[cusip_Route_rd]";
        /// <summary>
        /// CombineRoutesPersist uses the plural Routes, while SplitRoutePersist further down uses
        /// the singular, in both property and procedure name.
        /// </summary>
        public static string CombineRoutesPersist => "[dbo].[cusip_CombineRoutes_persist]";

        public static string GetReadSequenceRd => "[dbo].[cusip_GetReadSequence_rd]";

        public static string UtilityRd => "[dbo].[cusip_Utility_rd]";

        public static string ListUtilitiesRd => "[dbo].[cusip_ListUtilities_rd]";

        public static string UtilityPersist => "[dbo].[cusip_Utility_Persist]";

        /// <summary>
        /// UtilTaxExemptionsRd reads with the plural Exemptions, while the update and delete use
        /// the shorter UtilTaxExempt stem, so the three entries do not share one name.
        /// </summary>
        public static string UtilTaxExemptionsRd => "[dbo].[cusip_UtilTaxExemptions_rd]";

        public static string UtilTaxExemptUpd => "[dbo].[cusip_UtilTaxExempt_upd]";

        public static string UtilTaxExemptDel => "[dbo].[cusip_UtilTaxExempt_del]";

        public static string GetRateFlatDetailRd => "[dbo].[cusip_GetRateFlatDetail_rd]";

        public static string ManageUnbilledUsageInfoRd => "[dbo].[cusip_ManageUnbilledUsageInfo_rd]";

        public static string GetContactsRd => "[dbo].[cusip_GetContacts_rd]";

        public static string AdditionalUsageInfoRd => "[dbo].[cusip_AdditionalUsageInfo_rd]";

        public static string OperationsSummarySortOrderRd => "[dbo].[cusip_OperationsSummarySortOrder_rd]";

        /// <summary>
        /// EmailTemplate, CompanyEbillEmailTemplate and PropertyEbillEmailTemplate each have an _rd
        /// and an _upd procedure; the prefix picks which one is used.
        /// </summary>
        public static string EmailTemplateRd => "[dbo].[cusip_EmailTemplate_rd]";

        public static string EmailTemplateUpd => "[dbo].[cusip_EmailTemplate_upd]";
        public static string CompanyEbillEmailTemplateRd => "[dbo].[cusip_CompanyEbillEmailTemplate_rd]";

        public static string CompanyEbillEmailTemplateUpd => "[dbo].[cusip_CompanyEbillEmailTemplate_upd]";

        public static string PropertyEbillEmailTemplateRd => "[dbo].[cusip_PropertyEbillEmailTemplate_rd]";

        public static string PropertyEbillEmailTemplateUpd => "[dbo].[cusip_PropertyEbillEmailTemplate_upd]";

        /// <summary>
        /// FileExchange has _rd, _del and _persist procedures, and FileExchangeTypeRd further down
        /// reads from a separate type stem.
        /// </summary>
        public static string FileExchangeRd => "[dbo].[cusip_FileExchange_rd]";

        public static string FileExchangeDel => "[dbo].[cusip_FileExchange_del]";

        public static string FileExchangePersist => "[dbo].[cusip_FileExchange_persist]";

        public static string ScheduledBroadcastRd => "[dbo].[cusip_ScheduledBroadcast_rd]";

        public static string ScheduledBroadcastDel => "[dbo].[cusip_ScheduledBroadcast_del]";
        public static string ScheduledBroadcastPersist => "[dbo].[cusip_ScheduledBroadcast_persist]";

        public static string FileExchangeTypeRd => "[dbo].[cusip_FileExchangeType_rd]";

        public static string SqlStoredProceduresRd => "[dbo].[cusip_SqlStoredProcedures_rd]";

        public static string StoredProcedureParamsRd => "[dbo].[cusip_StoredProcedureParams_rd]";

        public static string BillsToPostRd => "[dbo].[cusip_BillsToPost_rd]";

        public static string CompanyEbillOptionPersist => "[dbo].[cusip_CompanyEbillOption_persist]";

        public static string ServiceLocationContractStatusRd => "[dbo].[cusip_ServiceLocationContractStatus_rd]";

        public static string GetUtilityContractRd => "[dbo].[cusip_GetUtilityContract_rd]";

        /// <summary>
        /// The property keeps the underscores of cusip_FileConfigContext_IsActive_upd, while most
        /// other properties drop them.
        /// </summary>
        public static string FileConfigContext_IsActive_Upd => "[dbo].[cusip_FileConfigContext_IsActive_upd]";

        public static string AmrTypeUpd => "[dbo].[cusip_AmrType_upd]";

        // FILE CONFIG
        public static string FileConfigRd => "[dbo].[cusip_FileConfig_rd]";
        /// <summary>
        /// The entries between the FILE CONFIG markers cover file configs, sections, fields and
        /// contexts. Removal uses _destroy for FileConfig itself but _del for sections, fields and
        /// context associations.
        /// </summary>
        public static string FileConfigSectionRd => "[dbo].[cusip_FileConfigSection_rd]";
        public static string FileConfigFieldRd => "[dbo].[cusip_FileConfigField_rd]";
        public static string AssocFileConfigContextRd => "[dbo].[cusip_AssocFileConfigContext_rd]";
        public static string FileConfigContextRd => "[dbo].[cusip_FileConfigContext_rd]";
        public static string AvailableFileConfigFieldContextRd => "[dbo].[cusip_AvailableFileConfigFieldContext_rd]";
        public static string FileConfigUpd => "[dbo].[cusip_FileConfig_upd]";
        public static string FileConfigSectionUpd => "[dbo].[cusip_FileConfigSection_upd]";
        public static string FileConfigFieldUpd => "[dbo].[cusip_FileConfigField_upd]";
        public static string AssocFileConfigContextUpd => "[dbo].[cusip_AssocFileConfigContext_upd]";
        public static string AssocFileConfigContextDel => "[dbo].[cusip_AssocFileConfigContext_del]";
        public static string AvailableFileConfigFieldRd => "[dbo].[cusip_AvailableFileConfigField_rd]";
        public static string FileConfigDestroy => "[dbo].[cusip_FileConfig_destroy]";
        public static string FileConfigTypeRd => "[dbo].[cusip_FileConfigType_rd]";
        public static string FileConfigSectionDel => "[dbo].[cusip_FileConfigSection_del]";
        public static string FileConfigFieldDel => "[dbo].[cusip_FileConfigField_del]";
        /// <summary>
        /// Points at cusip_FileConfig_Enable_upd, with an underscore that the property leaves out,
        /// unlike FileConfigContext_IsActive_Upd above, which keeps them.
        /// </summary>
        public static string FileConfigEnableUpd => "[dbo].[cusip_FileConfig_Enable_upd]";

        public static string AmrFileConfigUpd => "[dbo].[cusip_AmrFileConfig_upd]";

        public static string AmrFileConfigRd => "[dbo].[cusip_AmrFileConfig_rd]";

        // END FILE CONFIG

        public static string ConfigPreprocessorUpd => "[dbo].[cusip_ConfigPreprocessor_upd]";
        /// <summary>
        /// ConfigPreprocessorListRd and PreprocessorListRd differ only by the Config prefix and
        /// name different procedures.
        /// </summary>
        public static string ConfigPreprocessorListRd => "[dbo].[cusip_ConfigPreprocessorList_rd]";
        public static string PreprocessorListRd => "[dbo].[cusip_PreprocessorList_rd]";
        public static string ConfigPreprocessorDel => "[dbo].[cusip_ConfigPreprocessor_del]";

        public static string TrackingTypeRd => "[dbo].[cusip_TrackingType_rd]";
        public static string DataTypeRd => "[dbo].[cusip_DataType_rd]";

        public static string CryptoProviderRd => "[dbo].[cusip_CryptoProvider_rd]";

        public static string SystemSettingDel => "[dbo].[cusip_SystemSetting_del]";
        public static string GetPortalReportInfoRd => "[dbo].[cusip_GetPortalReportInfo_rd]";

        public static string GetCustomerDetailsRd => "[dbo].[cusip_GetCustomerDetails_rd]";

        /// <summary>
        /// The procedure name is spelled cusip_RateSurchageDetail_rd, without the r in the
        /// property's Surcharge; the string must keep matching the database object's name for the
        /// lookup to succeed.
        /// </summary>
        public static string RateSurchargeDetailRd => "[dbo].[cusip_RateSurchageDetail_rd]";


        public static string PhoneTypeUpd => "[dbo].[cusip_PhoneType_upd]";

        public static string PhoneTypeDel => "[dbo].[cusip_PhoneType_del]";

        /// <summary>
        /// Points at cusip_GetPhoneTypes_rd, with Get and a plural, while the update and delete
        /// above use the singular cusip_PhoneType stem.
        /// </summary>
        public static string PhoneTypeRd => "[dbo].[cusip_GetPhoneTypes_rd]";

        public static string GetGeneralLedgerExportDataRd => "[dbo].[cusip_GetGeneralLedgerExportData_rd]";

        public static string IsNoPaymentsRd => "[dbo].[cusip_IsNoPayments_rd]";

        public static string GetRateDetailsForRateChangeRd => "[dbo].[cusip_GetRateDetailsForRateChange_rd]";

        /// <summary>
        /// Communication preferences come in three parallel sets, customer, company and contact,
        /// each with a Get..._rd read and an ..._upd procedure on the matching stem.
        /// </summary>
        public static string GetCustomerCommunicationPreferencesRd => "[dbo].[cusip_GetCustomerCommunicationPreferences_rd]";
        public static string GetCompanyCommunicationPreferencesRd => "[dbo].[cusip_GetCompanyCommunicationPreferences_rd]";
        public static string GetContactCommunicationPreferencesRd => "[dbo].[cusip_GetContactCommunicationPreferences_rd]";
        public static string CustomerCommunicationPreferenceUpd => "[dbo].[cusip_CustomerCommunicationPreference_upd]";
        public static string CompanyCommunicationPreferenceUpd => "[dbo].[cusip_CompanyCommunicationPreference_upd]";
        public static string ContactCommunicationPreferenceUpd => "[dbo].[cusip_ContactCommunicationPreference_upd]";
        public static string GetCommunicationActivityRd => "[dbo].[cusip_GetCommunicationActivity_rd]";
        public static string GetCommunicationTypeRd => "[dbo].[cusip_GetCommunicationType_rd]";
        public static string ListCommunicationActivityRd => "[dbo].[cusip_ListCommunicationActivity_rd]";
        public static string ListCommunicationTypeRd => "[dbo].[cusip_ListCommunicationType_rd]";
        public static string BillToXmlRd => "[dbo].[cusip_BillToXml_rd]";

        public static string PrintStatementsUpd => "[dbo].[cusip_PrintStatements_upd]";
        public static string StatementLetterPrintUpd => "[dbo].[cusip_StatementLetterPrint_upd]";

        public static string EvaluateBillPlanExceptionsRd => "[dbo].[cusip_EvaluateBillPlanExceptions_rd]";

        /// <summary>
        /// The property ends GetIdRd, while the procedure is cusip_InventoryItem_GetID_rd, with an
        /// underscore and a capital ID.
        /// </summary>
        public static string InventoryItemGetIdRd => "[dbo].[cusip_InventoryItem_GetID_rd]";

        public static string PowerTypeRd => "[dbo].[cusip_PowerType_rd]";

        public static string LaserficheConfigurationRd => "[dbo].[cusip_LaserficheConfiguration_rd]";

        /// <summary>
        /// Lowercase cusip_customer_persist, unlike cusip_Customer_del for CustomerDel; the casing
        /// matters only under a case-sensitive collation.
        /// </summary>
        public static string CustomerPersist => "[dbo].[cusip_customer_persist]";

        public static string SolvaViaPropertyManagementUpd => "[dbo].[cusip_SolvaViaPropertyManagement_upd]";

        /// <summary>
        /// Points at cusip_Document_get, one of the few procedures with a _get suffix instead of
        /// _rd.
        /// </summary>
        public static string DocumentGet => "[dbo].[cusip_Document_get]";

        public static string CheckForAMRDuplicates => "[dbo].[cusip_CheckForAMRDuplicates_rd]";

        public static string IsSmsSubscribed => "[dbo].[cusip_IsSmsSubscribed_rd]";

        public static string IsCommunicationTypeCommunicationPreferenceRd => "[dbo].[cusip_IsCommunicationTypeCommunicationPreference_rd]";

        /// <summary>
        /// Points at cusip_ConsumptionRate_Calculation_rd; the property leaves out both the
        /// underscore and the Rd ending.
        /// </summary>
        public static string ConsumptionRateCalculation => "[dbo].[cusip_ConsumptionRate_Calculation_rd]";

        /// <summary>
        /// Variance has list, factor list, comparison list, single read, update and delete
        /// procedures, each on its own name.
        /// </summary>
        public static string ListVarianceRd => "[dbo].[cusip_ListVariance_rd]";

        public static string ListVarianceFactorRd => "[dbo].[cusip_ListVarianceFactor_rd]";

        public static string ListVarianceComparisonRd => "[dbo].[cusip_ListVarianceComparison_rd]";

        public static string GetVarianceRd => "[dbo].[cusip_GetVariance_rd]";

        public static string VarianceUpd => "[dbo].[cusip_Variance_upd]";

        public static string VarianceDel => "[dbo].[cusip_Variance_del]";

        public static string GetMessageTemplateFromCommPref => "[dbo].[cusip_GetMessageTemplateFromCommPref_rd]";

        public static string BatchRd => "[dbo].[cusip_Batch_rd]";

        public static string BatchDetailsRd => "[dbo].[cusip_BatchDetails_rd]";

        public static string GetBatchPaymentInformationRd => "[dbo].[cusip_GetBatchPaymentInformation_rd]";

        public static string MadwPreviewRd => "[dbo].[cusip_MadwPreview_rd]";

        /// <summary>
        /// GetContactTypesRd and ContactTypeRd point at cusip_GetContactTypes_rd and
        /// cusip_ContactType_rd, two different _rd procedures on the contact type stem that are not
        /// interchangeable.
        /// </summary>
        public static string GetContactTypesRd => "[dbo].[cusip_GetContactTypes_rd]";

        public static string ContactTypeRd => "[dbo].[cusip_ContactType_rd]";

        public static string ContactTypeDefaultCommPrefRd => "[dbo].[cusip_ContactTypeDefaultCommPref_rd]";

        public static string ContactTypeUpd => "[dbo].[cusip_ContactType_upd]";

        public static string ContactTypeDel => "[dbo].[cusip_ContactType_del]";

        public static string ContactTypeDefaultCommPrefUpd => "[dbo].[cusip_ContactTypeDefaultCommPref_upd]";

        public static string ContactRd => "[dbo].[cusip_Contact_rd]";
        public static string PersonRd => "[dbo].[cusip_Person_rd]";
        public static string AddressRd => "[dbo].[cusip_Address_rd]";
        public static string PhoneRd => "[dbo].[cusip_Phone_rd]";
        public static string EmailRd => "[dbo].[cusip_Email_rd]";

        /// <summary>
        /// ContactUpd and PersonUpd use _upd, while the person address, phone and email writes
        /// below use _persist.
        /// </summary>
        public static string ContactUpd => "[dbo].[cusip_Contact_upd]";

        public static string PersonUpd => "[dbo].[cusip_Person_upd]";

        public static string PersonAddressPersist => "[dbo].[cusip_PersonAddress_persist]";

        public static string PersonPhonePersist => "[dbo].[cusip_PersonPhone_persist]";

        public static string PersonEmailAddressPersist => "[dbo].[cusip_PersonEmailAddress_persist]";

        public static string ContactTypeEntityRd => "[dbo].[cusip_ContactTypeEntity_rd]";

        public static string CommunityVariancePersist => "[dbo].[cusip_CommunityVariance_Persist]";
        public static string ListCommunityVarianceRd => "[dbo].[cusip_ListCommunityVariance_rd]";

        public static string GetContactForCommunication => "[dbo].[cusip_GetContactForCommunication_rd]";

        public static string GetCustomerForCommunication => "[dbo].[cusip_GetCustomerForCommunication_rd]";


        public static string GetDelinquencyTransaction => "[dbo].[cusip_GetDelinquencyTransaction_rd]";

        public static string GatewayReconciliationSettingsPersist => "[dbo].[cusip_GatewayReconciliationSettings_persist]";
        public static string GatewayReconciliationSettingsRd => "[dbo].[cusip_GatewayReconciliationSettings_rd]";
        public static string AllCustomerNamesRd => "[dbo].[cusip_AllCustomerNames_rd]";
        public static string AnnualOverageAddinRd => "[dbo].[cusip_AnnualOverageAddIn_rd]";
        public static string ReportList_WithoutCategoryRd => "[dbo].[cusip_ReportList_WithoutCategory_rd]";
        /// <summary>
        /// ProcessBillLog has two _upd procedures with a segment after the stem, SetIncludedCounts
        /// and SetDateCompleted, and one _rd; the properties drop those underscores.
        /// </summary>
        public static string ProcessBillLogSetIncludedCountsUpd => "[dbo].[cusip_ProcessBillLog_SetIncludedCounts_upd]";

        public static string ProcessBillLogSetDateCompletedUpd => "[dbo].[cusip_ProcessBillLog_SetDateCompleted_upd]";

        public static string ProcessBillLogRd => "[dbo].[cusip_ProcessBillLog_rd]";

        /// <summary>
        /// The procedure has no suffix either: it is cusip_GetPropertyValues.
        /// </summary>
        public static string GetPropertyValues => "[dbo].[cusip_GetPropertyValues]";

        public static string GetNotifiedUsers => "[dbo].[cusip_GetNotifiedUsers_rd]";

        /// <summary>
        /// Points at cusip_UserCommunicationPreference_persist; the procedure name has no
        /// Notification word, so search by the string when tracing calls.
        /// </summary>
        public static string UserNotificationPersist => "[dbo].[cusip_UserCommunicationPreference_persist]";

        public static string GetGatewayByPayMaster => "[dbo].[cusip_GetGatewayByPayMaster_rd]";

        public static string CommActivityAvailabilityUpd => "[dbo].[cusip_CommActivityAvailability_upd]";

        public static string GetAutomaticCommActivity => "[dbo].[cusip_GetAutomaticCommActivity_rd]";

        public static string ListServiceRequestsRd => "[dbo].[cusip_ListServiceRequests_rd]";

        public static string ListServiceRequestStatusesRd => "[dbo].[cusip_ListServiceRequestStatuses_rd]";

        public static string ListServiceRequestTypesRd => "[dbo].[cusip_ListServiceRequestTypes_rd]";

        public static string UpdateServiceRequestStatusUpd => "[dbo].[cusip_UpdateServiceRequestStatus_upd]";

        public static string ProcessServiceRequestPersist => "[dbo].[cusip_ProcessServiceRequest_Persist]";

        public static string NewCustomerRequestUpd => "[dbo].[cusip_NewCustomerRequest_upd]";

        public static string InfoForCommunicationStatement => "[dbo].[cusip_InfoForCommunicationStatement_rd]";

        /// <summary>
        /// The property ends with ID, but the procedure is cusip_GetEBillType_rd without it.
        /// </summary>
        public static string GetEBillTypeID => "[dbo].[cusip_GetEBillType_rd]";

        public static string GetAccountForTestCommunication => "[dbo].[cusip_GetAccountForTestCommunication_rd]";

        public static string StatementInfoRd => "[dbo].[cusip_StatementInfo_rd]";

        public static string BatchTotalsRd => "[dbo].[cusip_BatchTotals_rd]";
        
        public static string BackdatedTransactionsRpt => "[dbo].[cusip_BackdatedTransactions_rpt]";

        public static string GetCustomersForTwilioImportRd => "[dbo].[cusip_GetCustomersForTwilioImport_rd]";
        public static string SMSSubscriptionUpd => "[dbo].[cusip_SMSSubscription_upd]";

        /// <summary>
        /// Breaks the cusip_ pattern: the procedure is spPopulateDefaultCommMessageTemplate, still
        /// qualified with dbo.
        /// </summary>
        public static string PopulateDefaultCommMessageTemplate => "[dbo].[spPopulateDefaultCommMessageTemplate]";

        public static string CustomerArrangementRd => "[dbo].[cusip_CustomerArrangement_rd]";

        public static string IsCustomerWebAccountCreationDisabled => "[dbo].[cusip_IsCustomerWebAccountCreationDisabled_rd]";
        public static string ToggleCustomerWebAccountCreationDisabled => "[dbo].[cusip_ToggleCustomerWebAccountCreationDisabled_upd]";

        public static string LocationFromPayMasterRd => "[dbo].[cusip_LocationFromPayMaster_rd]";

        /// <summary>
        /// VoiceConfiguration uses _rd, _persist and _del, while CompanyVoiceConfiguration below
        /// uses _rd, _upd and _del; the same split appears in the SMS configuration entries.
        /// </summary>
        public static string VoiceConfigurationRd => "[dbo].[cusip_VoiceConfiguration_rd]";

        public static string VoiceConfigurationPersist => "[dbo].[cusip_VoiceConfiguration_persist]";

        public static string AccountPaymentHistoryRd => "[dbo].[cusip_AccountPaymentHistory_rd]";

        public static string GetFinalDepositApplyService => "[dbo].[cusip_GetFinalDepositApplyService_rd]";

        public static string CompanyVoiceConfigurationRd => "[dbo].[cusip_CompanyVoiceConfiguration_rd]";

        public static string CompanyVoiceConfigurationUpd => "[dbo].[cusip_CompanyVoiceConfiguration_upd]";

        public static string CompanyVoiceConfigurationDel => "[dbo].[cusip_CompanyVoiceConfiguration_del]";

        public static string VoiceConfigurationDel => "[dbo].[cusip_VoiceConfiguration_del]";

        /// <summary>
        /// No Rd ending on the property, though the procedure ends in _rd; the net metering entries
        /// that follow use Rd, Persist and Del with matching suffixes.
        /// </summary>
        public static string PopulateTrueUpOptions => "[dbo].[cusip_PopulateTrueUpOptions_rd]";

        public static string NetMeteringOptionPersist => "[dbo].[cusip_NetMeteringOption_persist]";

        public static string NetMeteringOptionRd => "[dbo].[cusip_NetMeteringOption_rd]";

        public static string NetMeteringOptionDel => "[dbo].[cusip_NetMeteringOption_del]";

        public static string ListReadMeasurementTypesByRateRd => "[dbo].[cusip_ListReadMeasurementTypesByRate_rd]";

        public static string CheckAskEachTimeByActivity => "[dbo].[cusip_CheckAskEachTimeByActivity_rd]";

        public static string GetPayMethodListRd => "[dbo].[cusip_GetPayMethodList_rd]";

        public static string WizardMiscellaneousCreditPersist => "[dbo].[cusip_WizardMiscellaneousCredit_persist]";

        public static string ListPaymentRd => "[dbo].[cusip_ListPayment_rd]";

        public static string OwnerOptionRd => "[dbo].[cusip_OwnerOption_rd]";

        public static string FinalBillActionRd => "[dbo].[cusip_FinalBillAction_rd]";

        public static string GetFinalBillCustomerRd => "[dbo].[cusip_GetFinalBillCustomer_rd]";

        public static string GetLocationOwnerRd => "[dbo].[cusip_GetLocationOwner_rd]";

        public static string GetCustomerDisallowedPaymentMethodsRd => "[dbo].[cusip_GetCustomerDisallowedPaymentMethods_rd]";

        public static string DisallowedPaymentMethodsUpd => "[dbo].[cusip_DisallowedPaymentMethods_upd]";

        /// <summary>
        /// DisallowedPaymentMethodsUpd and DisallowedPaymentMethodsExistingUpd differ only by the
        /// Existing segment and point at separate procedures.
        /// </summary>
        public static string DisallowedPaymentMethodsExistingUpd => "[dbo].[cusip_DisallowedPaymentMethodsExisting_upd]";

        public static string ScheduledACHRd => "[dbo].[cusip_ScheduledACH_rd]";

        public static string ScheduledACHDel => "[dbo].[cusip_ScheduledACH_del]";

        /// <summary>
        /// The property name is shorter than the procedure, "cusip_BradedorManualLienFee_upd".
        /// </summary>
        public static string DrabeRioUpd => "[dbo].[cusip_BradedorManualLienFee_upd]";
        /// <summary>
        /// The scheduled ACH entries mix Ach and ACH in both properties and procedures, not always
        /// in the same way; for example, GetScheduledAchRd points at cusip_GetScheduledACH_rd and
        /// ExportScheduledAchUpd at cusip_ExportScheduledACH_upd.
        /// </summary>
        public static string GetScheduledAchForReprocessRd => "[dbo].[cusip_GetScheduledAchForReprocess_rd]";

        public static string ExportScheduledAchUpd => "[dbo].[cusip_ExportScheduledACH_upd]";

        public static string GetScheduledAchRd => "[dbo].[cusip_GetScheduledACH_rd]";
        public static string ScheduledAchExportRd => "[dbo].[cusip_ScheduledACHExport_rd]";

        public static string MandatoryCommunicationPreferenceUpd => "[dbo].[cusip_MandatoryCustomerCommunicationPreference_upd]";
        /// <summary>
        /// The contact version keeps Contact in both names, while
        /// MandatoryCommunicationPreferenceUpd just above points at
        /// cusip_MandatoryCustomerCommunicationPreference_upd although its property leaves out
        /// Customer.
        /// </summary>
        public static string MandatoryContactCommunicationPreferenceUpd => "[dbo].[cusip_MandatoryContactCommunicationPreference_upd]";

        public static string GetBaseServiceOrderConfigurations => "[dbo].[cusip_GetBaseServiceOrderConfigurations_rd]";
        public static string GetCompanyServiceOrderConfigurations => "[dbo].[cusip_GetCompanyServiceOrderConfigurations_rd]";
        public static string GetServiceOrderConfiguration => "[dbo].[cusip_GetServiceOrderConfiguration_rd]";
        public static string SaveCompanyServiceOrderConfigurationAssociation => "[dbo].[cusip_SaveCompanyServiceOrderConfigurationAssociation_upd]";

        /// <summary>
        /// WorkOrderProviderConfigUpd and ServiceOrderProviderConfigurationDel use different stems,
        /// WorkOrderProviderConfig and ServiceOrderProviderConfiguration, so they are not an update
        /// and delete on the same name.
        /// </summary>
        public static string WorkOrderProviderConfigUpd => "[dbo].[cusip_WorkOrderProviderConfig_upd]";

        public static string ServiceOrderProviderConfigurationDel => "[dbo].[cusip_ServiceOrderProviderConfiguration_del]";

        public static string GetCustomerForWOSync => "[dbo].[cusip_GetCustomerForWOSync_rd]";

        /// <summary>
        /// Starts with Get but points at cusip_ScheduledACHBatch_upd, a procedure with the _upd
        /// suffix; go by the string, not the Get prefix.
        /// </summary>
        public static string GetScheduledACHBatch => "[dbo].[cusip_ScheduledACHBatch_upd]";

        /// <summary>
        /// GetCustomerVal and GetCustomerValues point at cusip_GetCustomerVal_rd and
        /// cusip_GetCustomerValues_rd, two different procedures. GetCustomerDetail and
        /// GetCustomerDetailsRd are also separate.
        /// </summary>
        public static string GetCustomerVal => "[dbo].[cusip_GetCustomerVal_rd]";

        public static string GetMessageCenter => "[dbo].[cusip_GetMessageCenter_rd]";

        public static string GetCustomerValues => "[dbo].[cusip_GetCustomerValues_rd]";

        public static string GetCustomerDetail => "[dbo].[cusip_GetCustomerDetail_rd]";

        public static string GetCustomerWithAddress => "[dbo].[cusip_GetCustomerWithAddress_rd]";

        public static string GetLocationsForCustomerRd => "[dbo].[cusip_GetLocationsForCustomer_rd]";

        /// <summary>
        /// RecurringItemProratesUpd and RecurringItemProratesDel share one stem and differ only in
        /// the _upd and _del suffix.
        /// </summary>
        public static string RecurringItemProratesUpd => "[dbo].[cusip_RecurringItemProrates_upd]";

        public static string RecurringItemProratesDel => "[dbo].[cusip_RecurringItemProrates_del]";

        public static string AgedReceivablesRpt => "[dbo].[cusip_AgedReceivables_rpt]";

        public static string GetUtilityInfoRd => "[dbo].[cusip_GetUtilityInfo_rd]";

        public static string NavigateThroughCustomer => "[dbo].[cusip_NavigateThroughCustomer]";

        public static string CommunicationPreferencesReportPrepopulateRd => "[dbo].[cusip_CommunicationPreferencesReportPrepopulate_rd]";

        /// <summary>
        /// TemperaturesForDateRange, TemperatureAverageForDateRange and TemperatureDetails have no
        /// Rd ending on the property, though each procedure ends in _rd.
        /// </summary>
        public static string TemperaturesForDateRange => "[dbo].[cusip_TemperaturesForDateRange_rd]";

        public static string TemperatureAverageForDateRange => "[dbo].[cusip_TemperatureAverageForDateRange_rd]";

        public static string TemperatureDetails => "[dbo].[cusip_TemperatureDetails_rd]";

        /// <summary>
        /// GetCustomerIdRd and GetLocationIdRd write Id, while their procedures end in ID_rd.
        /// </summary>
        public static string GetCustomerIdRd => "[dbo].[cusip_GetCustomerID_rd]";

        public static string GetLocationIdRd => "[dbo].[cusip_GetLocationID_rd]";

        public static string TranMasterPersist => "[dbo].[cusip_TranMaster_Persist]";

        public static string MiscTranPersist => "[dbo].[cusip_MiscTran_Persist]";

        /// <summary>
        /// Points at cusip_ContactsExist, a name with neither Get nor a suffix.
        /// </summary>
        public static string GetContactsExist => "[dbo].[cusip_ContactsExist]";

        /// <summary>
        /// The property writes Filename, while the procedure is cusip_LegacyGetReportSPFileName_rd
        /// with FileName. GetUserDefaultReportSPFilenameRd later drops Legacy from the property,
        /// though its procedure keeps it.
        /// </summary>
        public static string LegacyGetReportSPFilenameRd => "[dbo].[cusip_LegacyGetReportSPFileName_rd]";

        public static string LegacyGetReportQueryRd => "[dbo].[cusip_LegacyGetReportQuery_rd]";

        public static string GetGLAccountsRd => "[dbo].[cusip_GetGLAccounts_rd]";

        public static string GetAccPackageDetailsRd => "[dbo].[cusip_GetAccPackageDetails_rd]";

        public static string ListServices => "[dbo].[cusip_ListServices_rd]";

        public static string InventoryItemMandatoryDefaultRd => "[dbo].[cusip_InventoryItemMandatoryDefault_rd]";

        /// <summary>
        /// The procedures write QBO in capitals while these properties write Qbo;
        /// DeleteQBOConfiguration further down uses capitals in both and points at
        /// cusip_QBOConfig_del.
        /// </summary>
        public static string QboConfigRd => "[dbo].[cusip_QBOConfig_rd]";

        public static string QboDefaultConfigRd => "[dbo].[cusip_QBODefaultConfig_rd]";

        public static string QboConfigPersist => "[dbo].[cusip_QBOConfig_persist]";

        public static string RefreshQboTokenUpd => "[dbo].[cusip_RefreshQBOToken_upd]";

        /// <summary>
        /// The convenience fee entries spell ConvenienceFee out, except ConvFeeTaxUpd, whose
        /// procedure is cusip_ConvFee_Tax_upd; ConvenienceFeeDestroy uses _destroy.
        /// </summary>
        public static string ConvenienceFeeForPayMethodRd => "[dbo].[cusip_ConvenienceFeeForPayMethod_rd]";

        public static string ConvenienceFeeDetailsRd => "[dbo].[cusip_ConvenienceFeeDetails_rd]";

        public static string ConvenienceFeesRd => "[dbo].[cusip_ConvenienceFees_rd]";

        public static string PayMethodsForConvenienceFeesRd => "[dbo].[cusip_PayMethodsForConvenienceFees_rd]";

        public static string ServiceApplyOrderForConvenienceFeeRd => "[dbo].[cusip_ServiceApplyOrderForConvenienceFee_rd]";

        public static string ConvFeeTaxUpd => "[dbo].[cusip_ConvFee_Tax_upd]";

        public static string ConvenienceFeeDestroy => "[dbo].[cusip_ConvenienceFee_destroy]";

        public static string MessageTemplateMergeFieldCommActivityInfoRd => "[dbo].[cusip_MessageTemplateMergeFieldCommActivityInfo_rd]";

        public static string MessageTemplateMergeFieldsForCommunicationActivityRd => "[dbo].[cusip_MessageTemplateMergeFieldsForCommunicationActivity_rd]";

        /// <summary>
        /// Points at cusip_CompanyPayMethods_rd; the Get prefix exists only in the property, the
        /// reverse of PhoneTypeRd, where only the procedure has it.
        /// </summary>
        public static string GetCompanyPayMethods => "[dbo].[cusip_CompanyPayMethods_rd]";

        public static string GetTranToRefundRd => "[dbo].[cusip_GetTranToRefund_rd]";
        
        public static string SplitRoutePersist => "[dbo].[cusip_SplitRoute_persist]";

        public static string OwnerToLocationContactRd => "[dbo].[cusip_OwnerToLocationContact_rd]";

        public static string OwnerToLocationContactUpd => "[dbo].[cusip_OwnerToLocationContact_upd]";

        public static string ReinstateBadDebtRd => "[dbo].[cusip_ReinstateBadDebt_rd]";

        public static string AuditHistoryReportPrepopulateRd => "[dbo].[cusip_AuditHistoryReportPrepopulate_rd]";

        /// <summary>
        /// GetNoteType and GetNotePrintOn point at cusip_GetNoteType_rd and
        /// cusip_GetNotePrintOn_rd. These are separate from NoteTypeRd and NotePrintOnRd earlier,
        /// whose procedures have no Get.
        /// </summary>
        public static string GetNoteType => "[dbo].[cusip_GetNoteType_rd]";

        public static string GetNotePrintOn => "[dbo].[cusip_GetNotePrintOn_rd]";
        
        public static string GetUserDefaultReportSPFilenameRd => "[dbo].[cusip_LegacyGetUserDefaultReportSPFileName_rd]";

        /// <summary>
        /// The procedure spells its stem ServiceFeeThresholdCaclulationType, with the letters
        /// ordered differently from the property's Calculation; the string must keep matching the
        /// database object.
        /// </summary>
        public static string ServiceFeeThresholdCalculationTypeRd => "[dbo].[cusip_ServiceFeeThresholdCaclulationType_rd]";

        /// <summary>
        /// Points at cusip_GetUserReports_rd, with Get and a plural, while the delete and update
        /// below use the singular cusip_UserReport stem.
        /// </summary>
        public static string UserReportRd => "[dbo].[cusip_GetUserReports_rd]";

        public static string UserReportDel => "[dbo].[cusip_UserReport_del]";

        public static string UserReportUpd => "[dbo].[cusip_UserReport_upd]";

        /// <summary>
        /// The software update configuration properties use Get, Save, Create and Delete, which map
        /// to the suffixes _rd, _upd, _ins and _destroy. The schedule entries further down map
        /// Delete to _del instead.
        /// </summary>
        public static string GetSoftwareUpdateConfigurationOrDefault => "[dbo].[cusip_GetSoftwareUpdateConfigurationOrDefault_rd]";

        public static string GetSoftwareUpdateHistory => "[dbo].[cusip_GetSoftwareUpdateHistory_rd]";

        public static string SaveSoftwareUpdateConfiguration => "[dbo].[cusip_SoftwareUpdateConfiguration_upd]";

        public static string SaveSoftwareUpdateConfigHubIdentity => "[dbo].[cusip_SoftwareUpdateConfiguration_HubIdentity_upd]";

        public static string CreateSoftwareUpdateHistory => "[dbo].[cusip_SoftwareUpdateHistory_ins]";

        public static string DeleteSoftwareUpdateConfiguration => "[dbo].[cusip_SoftwareUpdateConfiguration_destroy]";

        public static string GetAccountNotes => "[dbo].[cusip_AccountNotes_rd]";

        public static string NoteAttachmentPersist => "[dbo].[cusip_NoteAttachment_Persist]";

        public static string NoteAttachmentDestroy => "[dbo].[cusip_NoteAttachment_destroy]";

        public static string GetCustServiceLocation => "[dbo].[cusip_GetCustServiceLocation_rd]";

        public static string GetWaitingUtilitiesForLocation => "[dbo].[cusip_GetWaitingUtilitiesForLocation_rd]";

        public static string GetLocationServices => "[dbo].[cusip_GetLocationServices_rd]";

        public static string GetLocationServiceForAdd => "[dbo].[cusip_GetLocationServiceForAdd_rd]";

        public static string GetInactiveServiceLocation => "[dbo].[cusip_GetInactiveServiceLocation_rd]";

        public static string GetUtilityServiceLocationRd => "[dbo].[cusip_GetUtilityServiceLocation_rd]";

        public static string GetReportListForTypeRd => "[dbo].[cusip_GetReportListForType_rd]";

        public static string GetReportQueryFileNameRd => "[dbo].[cusip_GetReportQueryFileName_rd]";

        public static string DeleteQBOConfiguration => "[dbo].[cusip_QBOConfig_del]";

        public static string ContractPaymentHistoryRpt => "[dbo].[cusip_ContractPaymentHistory_rpt]";

        public static string AccountHistoryRd => "[dbo].[cusip_AccountHistory_rd]";

        public static string GetUtilityBillDateRd => "[dbo].[cusip_GetUtilityBillDate_rd]";

        public static string GetServiceOnNonMeteredRd => "[dbo].[cusip_GetServiceOnNonMetered_rd]";

        public static string GetUtilityFlatRateRd => "[dbo].[cusip_GetUtilityFlatRate_rd]";

        public static string MassAddUDCInfoRd => "[dbo].[cusip_MassAddUDCInfo_rd]";

        public static string PaymentArrangementsReportPrepopulateRd => "[dbo].[cusip_PaymentArrangementsReportPrepopulate_rd]";

        public static string GetNormalUMSUsers => "[dbo].[cusip_GetNormalUMSUsers_rd]";

        public static string GetIsFinalizedUtilityForCustomerLocationRd => "[dbo].[cusip_GetIsFinalizedUtilityForCustomerLocation_rd]";

        public static string CreateSoftwareUpdateSchedule => "[dbo].[cusip_SoftwareUpdateSchedule_ins]";

        public static string DeleteSoftwareUpdateSchedule => "[dbo].[cusip_SoftwareUpdateSchedule_del]";

        public static string GetSoftwareUpdateSchedules => "[dbo].[cusip_SoftwareUpdateSchedules_rd]";

        public static string GetDatabaseRecoveryLevels => "[dbo].[cusip_GetDatabaseRecoveryLevels_rd]";

        /// <summary>
        /// Points at cusip_ListServiceDateFilterOptions_rd; the property says Types where the
        /// procedure says Options.
        /// </summary>
        public static string ListServiceDateFilterTypesRd => "[dbo].[cusip_ListServiceDateFilterOptions_rd]";

        /// <summary>
        /// TestingResultDetailIns points at cusip_TestingResultDetails_ins, with a plural the
        /// property lacks; InventoryModelTesting below has _rd, _upd and _del entries on one stem.
        /// </summary>
        public static string DeviceTestingResultPersist => "[dbo].[cusip_DeviceTestingResult_Persist]";

        public static string TestingResultDetailIns => "[dbo].[cusip_TestingResultDetails_ins]";

        public static string InventoryModelTestingRd => "[dbo].[cusip_InventoryModelTesting_rd]";

        public static string InventoryModelTestingUpd => "[dbo].[cusip_InventoryModelTesting_upd]";

        public static string InventoryModelTestingDel => "[dbo].[cusip_InventoryModelTesting_del]";

        public static string DeviceTestingScheduleReportPrepopulateRd => "[dbo].[cusip_DeviceTestingScheduleReportPrepopulate_rd]";

        public static string DeviceTestingHistoryReportPrepopulateRd => "[dbo].[cusip_DeviceTestingHistoryReportPrepopulate_rd]";

        public static string EsriConfigUpd => "[dbo].[cusip_EsriConfig_upd]";
        public static string EsriConfigRd => "[dbo].[cusip_EsriConfig_rd]";
        public static string EsriConfigDel => "[dbo].[cusip_EsriConfig_del]";

        /// <summary>
        /// GetRoutesRd points at cusip_GetRoutes_rd, separate from RouteRd, which names
        /// cusip_Route_rd.
        /// </summary>
        public static string GetRoutesRd => "[dbo].[cusip_GetRoutes_rd]";

        public static string GetPaymentListRd => "[dbo].[cusip_GetPaymentList_rd]";

        /// <summary>
        /// Points at cusip_CustomerSsnDlno_exists; the property adds Or, drops the trailing o and
        /// puts Exists at the end without a suffix marker.
        /// </summary>
        public static string CustomerSsnOrDlnExists => "[dbo].[cusip_CustomerSsnDlno_exists]";

        public static string GetGenericSetting => "[dbo].[cusip_GetGenericSetting_rd]";

        public static string GetServiceUtilityDetail => "[dbo].[cusip_GetServiceUtilityDetail_rd]";

        public static string GetServiceLocationDetail => "[dbo].[cusip_GetServiceLocationDetail_rd]";

        public static string GetLocationMFIItemDetail => "[dbo].[cusip_GetLocationMFIItemDetail_rd]";

        public static string GetConsumptionUtilization => "[dbo].[cusip_GetConsumptionUtilization_rd]";

        public static string GetDraftSECCodes => "[dbo].[cusip_GetDraftSECCodes_rd]";

        public static string GetPayMasterIDForTransactionID => "[dbo].[cusip_GetPayMasterIDForTransactionID_rd]";

        public static string PaymentsByIdentifierRd => "[dbo].[cusip_PaymentsByIdentifier_rd]";

        /// <summary>
        /// Declared with = instead of =&gt;, this is a public static field rather than a property.
        /// The string is assigned once during type initialization, and because the field is not
        /// readonly, code can assign it a new value that later reads will see.
        /// </summary>
        public static string InventoryItemTestingResultDestroy = "[dbo].[cusip_InventoryItemTestingResult_destroy]";
    }
}
