/*
 * Declares the inventory service contract that a WCF host exposes and clients call through a
 * channel, covering item types, setup, meter sizes, read measurement types, manufacturers, models,
 * items, locations, register use, installation history, UDCs, model reassignment, AMR and unbilled
 * usage. Every method carries OperationContract, so each one is a separate remote call with no
 * state shared between calls on the interface itself. The signatures fix the shape of the
 * messages, so every parameter and return type must stay serializable. Renaming an operation, or
 * changing the type of a parameter or result, changes the contract that host and clients must both
 * agree on.
 */
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;



using System.ServiceModel;
using System.ServiceModel.Channels;

using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;


namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// The explicit Namespace becomes the XML namespace of the contract's messages, so host and
    /// clients must use the same string, and changing it breaks existing clients even when no
    /// method changes.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("inventory")]
    public interface IInventory
    {
        #region Inventory Type

        /// <summary>
        /// WCF keys operations by name within a contract, so an overload of any name here needs its
        /// own OperationContract Name, or the contract fails to load.
        /// </summary>
        [OperationContract]
        ModelCollection<InventoryItemType> ListInventoryItemTypes(int companyID);

        [OperationContract]
        InventoryItemType GetInventoryItemType(int companyID, int inventoryItemTypeID);

        /// <summary>
        /// This returns void, unlike PersistMeterSize, and the argument is serialized on the way
        /// in. Over a channel, nothing the service sets on inventoryItemType reaches the caller's
        /// object, so the caller must read it back through GetInventoryItemType.
        /// </summary>
        [OperationContract]
        void PersistInventoryItemType(InventoryItemType inventoryItemType, User user);

        [OperationContract]
        void DeleteInventoryItemType(InventoryItemType inventoryItemType);

        #endregion

        #region Setup Inventory

        /// <summary>
        /// All limits for the population arrive in the one options object rather than as separate
        /// parameters, so a new limit can be added to SetupInventoryLimitOption without changing
        /// this signature.
        /// </summary>
        [OperationContract]
        ModelCollection<InventoryItem> PopulateSetupInventoryItems(SetupInventoryLimitOption options);

        /// <summary>
        /// This takes no company, user or item argument, so its result cannot depend on any value
        /// the caller passes.
        /// </summary>
        [OperationContract]
        SetupInventoryPrerequisiteWrapper PrePopulateSetupInventory();

        #endregion // Setup Inventory

        #region Meter size

        [OperationContract]
        ModelCollection<MeterSize> ListMeterSizes(int companyID);

        /// <summary>
        /// Only the meterSizeID is passed here, with no companyID as ListMeterSizes takes, so the
        /// company scoping of a single lookup rests with the service.
        /// </summary>
        [OperationContract]
        MeterSize GetMeterSize(int meterSizeID);

        /// <summary>
        /// This returns an int, while PersistInventoryItemType returns nothing. Callers that rely
        /// on the number must take it from this return value, because changes to the serialized
        /// meterSize argument are not sent back.
        /// </summary>
        [OperationContract]
        int PersistMeterSize(MeterSize meterSize, User user);

        [OperationContract]
        void DeleteMeterSize(MeterSize meterSize);

        #endregion // Meter size

        #region Read measurement type

        [OperationContract]
        ModelCollection<ReadMeasurementType> ListReadMeasurementTypes(int companyID);

        [OperationContract]
        ReadMeasurementType GetReadMeasurementType(int readMeasurementTypeID);

        [OperationContract]
        int PersistReadMeasurementType(ReadMeasurementType readMeasurementType, User user);

        [OperationContract]
        void DeleteReadMeasurementType(ReadMeasurementType readMeasurementType);

        /// <summary>
        /// Like PrePopulateSetupInventory, this takes no arguments, so every caller gets a result
        /// that does not depend on what it passes.
        /// </summary>
        [OperationContract]
        ReadMeasurementTypePrerequisiteWrapper PrePopulateReadMeasurementType();

        #endregion // Read measurement type

        #region Manufacturer

        [OperationContract]
        ModelCollection<Manufacturer> ListManufacturers(int companyID);

        [OperationContract]
        int PersistManufacturer(Manufacturer manufacturer, User user);

        [OperationContract]
        void DeleteManufacturer(Manufacturer manufacturer);

        #endregion // Manufacturer

        #region Inventory Model

        [OperationContract]
        ModelCollection<InventoryModel> ListInventoryModelsForCompany(int companyID);

        [OperationContract]
        ModelCollection<InventoryModel> ListInventoryModelsForCompanyLight(int companyID);

        /// <summary>
        /// This takes the same companyID as ListInventoryModelsForCompanyLight, plus an activeOnly
        /// flag that the caller sets for each call.
        /// </summary>
        [OperationContract]
        ModelCollection<InventoryModel> ListFilteredInventoryModelsForCompanyLight(int companyID, bool activeOnly);

        [OperationContract]
        ModelCollection<InventoryModel> ListForInventoryItemType(int inventoryItemTypeID);

        [OperationContract]
        InventoryItem GetInventoryItem(int inventoryItemID);

        [OperationContract]
        InventoryItem GetBlankInventoryItemForItemType(int inventoryItemTypeID);

        [OperationContract]
        ModelCollection<ReadType> ListReadTypes();

        /// <summary>
        /// Over a channel the caller gets a new deserialized InventoryItem back, and the object it
        /// sent is not updated. It should carry on with the returned item so that it keeps any
        /// values the service set.
        /// </summary>
        [OperationContract]
        InventoryItem SaveInventoryItem(InventoryItem inventoryItem, int userAltered);

        /// <summary>
        /// This is the batch form of SaveInventoryItem and returns a new collection, so callers
        /// should replace their list with the result rather than keep the one they sent.
        /// </summary>
        [OperationContract]
        ModelCollection<InventoryItem> SaveInventoryItems(ModelCollection<InventoryItem> items, int userAltered);

        [OperationContract]
        ModelCollection<ServiceTypeModel> ListServiceTypes();

        [OperationContract]
        ModelCollection<AssemblyType> ListAssemblyTypes();

        [OperationContract]
        ModelCollection<TestingSchedule> ListTestingSchedules();

        [OperationContract]
        ModelCollection<MeasureUnit> ListMeasureUnits();

        [OperationContract]
        ModelCollection<AdjustmentType> ListAdjustmentTypes();

        [OperationContract]
        InventoryModel SaveInventoryModel(InventoryModel inventoryModel, int userAltered);

        [OperationContract]
        void DeleteInventoryMeterModelRegister(InventoryMeterModelRegister modelRegister);

        [OperationContract]
        void DeleteInventoryModel(InventoryModel inventoryModel);

        #endregion

        #region Inventory Item

        [OperationContract]
        ModelCollection<Disposition> ListDispositions();

        [OperationContract]
        void DeleteInventoryItemNote(InventoryItemNote note);

        /// <summary>
        /// The default of 0 is a C# call-site value. Callers compiled against this interface that
        /// omit companyId send 0, but service metadata does not carry C# defaults, so proxies
        /// generated from it must pass the value explicitly.
        /// </summary>
        [OperationContract]
        void SaveInventoryItemNotes(
            List<InventoryItemNote> notesToAddEdit,
            List<InventoryItemNote> notesToDelete,
            int userAltered,
            int companyId = 0);

        /// <summary>
        /// The declared result is Object, so the contract does not say which type comes back, and
        /// callers must cast it. companyId defaults to 0 in the same way as in
        /// SaveInventoryItemNotes.
        /// </summary>
        [OperationContract]
        Object SaveInventoryItemNote(
            InventoryItemNote note,
            int userAltered,
            int companyId = 0);

        [OperationContract]
        void DeleteInventoryItemUDC(InventoryItemUDC udc);

        /// <summary>
        /// Like SaveInventoryItemNote, this returns Object, so callers must know the runtime type
        /// to use the result.
        /// </summary>
        [OperationContract]
        Object SaveInventoryItemUDC(InventoryItemUDC udc, int userAltered);

        [OperationContract]
        void DeleteInventoryItem(InventoryItem inventoryItem, Boolean deleteDescendants, int userAltered);

        #endregion

        #region Inventory Location

        /// <summary>
        /// The key here is a location ID, not an inventory location ID, so one call can return
        /// several InventoryLocation records.
        /// </summary>
        [OperationContract]
        ModelCollection<InventoryLocation> ListInventoryLocations(int locationID);

        [OperationContract]
        InventoryLocation SaveInventoryLocation(InventoryLocation inventoryLocation, int userAltered);

        [OperationContract]
        void DeleteInventoryLocation(InventoryLocation inventoryLocation, int userAltered);

        #endregion

        #region Utilize Registers

        [OperationContract]
        ModelCollection<RegisterUtilization> ListRegisterUtilizations(int serviceLocationID);

        [OperationContract]
        ModelCollection<RegisterUtilization> ListRegisterUtilizationsForLocation(int locationID);

        [OperationContract]
        ModelCollection<MeterOp> ListMeterOps();

        [OperationContract]
        void SaveRegisterUtilizations(ModelCollection<RegisterUtilization> registerUtilizations, int userAltered);

        [OperationContract]
        void UtilizeForeignRegisters(int serviceLocationID, int inventoryItemID, int userAltered);

        [OperationContract]
        void SetServiceLocationPrimaryInstallation(int installationID, int serviceLocationID, int userAltered);

        #endregion //Utilize Registers

        #region Inventory History
        [OperationContract]
        ModelCollection<ServiceLocationPrimaryInstallation> ListPrimaryInstallations(int locationID);

        [OperationContract]
        ModelCollection<Installation> ListInstallations(int locationID);

        [OperationContract]
        ModelCollection<InstallationHistory> ListInstallationHistory(int inventoryLocationID);

        [OperationContract]
        RegisterInstallationUsageOverride GetRegisterInstallationUsageOverride(int registerInstallationUsageOverrideID);

        [OperationContract]
        ModelCollection<RegisterInstallationUsageOverride> ListRegisterInstallationUsageOverrides(int locationID, bool isArchived);

        [OperationContract]
        ModelCollection<Service> ListServiceForRegisterInstallation(int registerInstallationID);

        [OperationContract]
        RegisterInstallationUsageOverride SaveRegisterInstallationUsageOverride(RegisterInstallationUsageOverride registerInstallationUsageOverride, int userAltered);

        [OperationContract]
        ModelCollection<RegisterInstallationUsageOverride> SaveRegisterInstallationUsageOverrides(ModelCollection<RegisterInstallationUsageOverride> models, int userAltered);

        [OperationContract]
        List<string> ImportRegisterInstallationUsageOverrides(ModelCollection<RegisterInstallationUsageOverrideImportData> usageOverrides, int userAltered);

        [OperationContract]
        ModelCollection<InventoryItemHistory> ListInventoryItemHistoryForLocation(int locationID);

        /// <summary>
        /// Lookup is by serial number alone, while CheckSerialNumberUsed and
        /// GetInventoryItemBySerial also take a company ID, so this call is not scoped to one
        /// company by its signature.
        /// </summary>
        [OperationContract]
        ModelCollection<InventoryItemHistory> ListInventoryItemHistoryForSerialNo(string serialNo);

        [OperationContract]
        ModelCollection<InventoryItemNote> ListInventoryItemNotes(int locationID);

        [OperationContract]
        InventoryItemNote GetInventoryItemNote(int inventoryItemNoteID);

        [OperationContract]
        InventoryItemUDC GetInventoryItemUDC(int inventoryItemUDCID);

        [OperationContract]
        ModelCollection<InventoryItemUDC> ListInventoryItemUDCs(int locationID);

        [OperationContract]
        ModelCollection<InventoryItemUDC> ListInventoryItemUDCsByInventoryItem(int inventoryItemID);

        [OperationContract]
        void InstallItem(InstallItem installInfo);

        /// <summary>
        /// The result is a string rather than a bool, so callers must interpret its content instead
        /// of testing it as true or false.
        /// </summary>
        [OperationContract]
        string CheckSerialNumberUsed(string serialNo, int companyID);

        [OperationContract]
        void RemoveItem(RemoveItem removalInfo);

        [OperationContract]
        void ChangeoutItem(ChangeoutItem changeoutInfo);

        [OperationContract]
        ModelCollection<RegisterInstallation> ListRegisterInstallations(int locationID);

        [OperationContract]
        ReadSequence GetReadSequenceForInstallation(int installationID);

        #endregion

        #region UDC

        /// <summary>
        /// Inside namespace NORDABEX.UMS.Interfaces, the name Shared is resolved by searching the
        /// enclosing namespaces. This qualified name therefore binds to the same
        /// NORDABEX.UMS.Shared.Models.ModelCollection as the unqualified uses elsewhere.
        /// </summary>
        [OperationContract]
        Shared.Models.ModelCollection<string> ListCaptions(int companyID, int udcTypeID);

        [OperationContract]
        Shared.Models.ModelCollection<string> ListValuesForCaption(string caption, int udcTypeID);

        [OperationContract]
        ModelCollection<UDC> ListMandatoryDefaultUDCs(int companyID);

        #endregion // UDC

        #region Model Reassignment

        [OperationContract]
        InventoryModel GetInventoryModel(int inventoryModelID);

        [OperationContract]
        ModelCollection<InventoryModel> ListInventoryModelsForInventoryItem(int inventoryItemID);

        [OperationContract]
        InventoryItem SetInventoryModel(InventoryItem item, int userAltered);

        #endregion

        #region AMR
        /// <summary>
        /// The configuration travels as an XML string, so the compiler cannot check its content,
        /// and a badly formed configuration can only fail on the service side. rowVersion is passed
        /// as a raw byte array alongside it.
        /// </summary>
        [OperationContract]
        void SaveAMRDirectConfiguration(AmrDirectProvider provider, int companyID, string xmlConfig, int userAltered, byte[] rowVersion);

        /// <summary>
        /// Each flag is a nullable bool, so a caller can send null as well as true or false for
        /// each of the three. ListAmrTypesAsModels takes the same three flags but returns typed
        /// models instead of an untyped DataTable.
        /// </summary>
        [OperationContract]
        DataTable ListAMRTypes(bool? isImport, bool? isExport, bool? isDirect);

        [OperationContract]
        AmrDirectConfiguration ReadAMRDirectConfiguration(AmrDirectProvider provider, int companyID);

        #endregion

        #region Unbilled Usage

        [OperationContract]
        ModelCollection<SimpleUnbilledUsageServiceLocation> ListUnbilledUsageServiceLocations(int serviceLocationID);

        #endregion

        #region AMR Settings

        /// <summary>
        /// This takes the same three nullable flags as ListAMRTypes, so callers that move from the
        /// DataTable form keep the same arguments.
        /// </summary>
        [OperationContract]
        ModelCollection<AmrType> ListAmrTypesAsModels(bool? isImport, bool? isExport, bool? isDirect);

        [OperationContract]
        AmrType GetAmrType(int amrTypeID);

        [OperationContract]
        void SaveAmrType(AmrType amrType, int userAltered);

        #endregion AMR Settings

        #region Manage Unbilled Usage

        /// <summary>
        /// Like ListCaptions, the partly qualified type name resolves from NORDABEX.UMS, giving
        /// NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage.
        /// </summary>
        [OperationContract]
        Shared.Models.Inventory.ManageUnbilledUsage.ManageUnbilledUsageInfo GetManageUnbilledUsageInfo(int locationId);

        [OperationContract]
        void SaveRegisterReads(ModelCollection<RegisterRead> registerReads, int userAltered);

        #endregion

        /// <summary>
        /// This operation sits outside every region but is still part of the contract, because
        /// OperationContract, not the region, is what exposes it.
        /// </summary>
        [OperationContract]
        InventoryItem GetInventoryItemBySerial(string serialNo, int companyId);


    }
}
