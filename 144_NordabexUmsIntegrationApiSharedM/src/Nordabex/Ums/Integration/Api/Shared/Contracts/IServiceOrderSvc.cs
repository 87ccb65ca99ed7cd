/*
 * Declares the WCF service contract for service-order work. It covers inventory item types,
 * models, registers and lookup codes, device and location searches, and recording installs, meter
 * readings, removals, changeouts and order updates. Routed lookups are HTTP GETs with arguments in
 * path segments, while routed writes are explicit POSTs that carry a request object. From
 * ListExternalServiceOrders onward, operations declare no WebGet or WebInvoke route at all. Every
 * operation that changes state returns ServiceActionResponse, and GetServiceOrderDetail returns
 * the same UpdateServiceOrderRequest shape that UpdateServiceOrder accepts.
 */
using Nordabex.Ums.Integration.Api.Shared.Models;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace Nordabex.Ums.Integration.Api.Shared.Contracts
{
    [WcfServicePath("serviceorderapi")]
    [ServiceContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public interface IServiceOrderSvc
    {
        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/inventoryitemtypes/")]
        IEnumerable<InventoryItemTypeInfo> ListInventoryItemTypes(int companyId);

        /// <summary>
        /// Needs both the inventory item type and the serial number in the path. The result is a
        /// collection, so one serial number may match several locations.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/locations/devices/search/{inventoryItemTypeId}/{serialNo}/")]
        IEnumerable<LocationDeviceSearchResult> FindLocationByDevice(int companyId, int inventoryItemTypeId, string serialNo);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/serviceordercodes/")]
        IEnumerable<ServiceOrderCodeInfo> ListServiceOrderCodes(int companyId);

        /// <summary>
        /// Has the literal "locations" where other routes put {companyId}, so no company id is
        /// passed. A GET here binds installationId, while POSTs under the same prefix go to
        /// ReadMeter or InstallDevices.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "companies/locations/installations/{installationId}/")]
        IEnumerable<InstallationInfo> GetInstalledDeviceInfo(int installationId);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/inventorymodels/")]
        IEnumerable<InventoryModelInfo> ListInventoryModelsByCompanyId(int companyId);

        /// <summary>
        /// The by-type model routes put a fixed "inventorymodels" or "inventorymetermodels" segment
        /// after companies and pass only the item type id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "companies/inventorymodels/search/{inventoryItemTypeId}/")]
        IEnumerable<InventoryModelInfo> ListInventoryModelsByTypeId(int inventoryItemTypeId);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/inventorymetermodels/")]
        IEnumerable<InventoryModelInfo> ListInventoryMeterModelsByCompanyId(int companyId);

        [OperationContract]
        [WebGet(UriTemplate = "companies/inventorymetermodels/search/{inventoryItemTypeId}/")]
        IEnumerable<InventoryModelInfo> ListInventoryMeterModelsByTypeId(int inventoryItemTypeId);

        [OperationContract]
        [WebGet(UriTemplate = "companies/inventorymetermodels/{inventoryMeterModelId}/registers/")]
        IEnumerable<InventoryMeterModelRegisterInfo> ListInventoryMeterModelRegistersByModelId(int inventoryMeterModelId);

        /// <summary>
        /// companyId binds from the path segment and request is deserialized from the POST body.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "companies/{companyId}/inventory/item", Method = "POST")]
        ServiceActionResponse AddDeviceToInventory(int companyId, DeviceAddRequest request);

        [OperationContract]
        [WebGet(UriTemplate = "readtypes/")]
        IEnumerable<ReadTypeInfo> ListReadTypes();

        [OperationContract]
        [WebGet(UriTemplate = "hazardlevels/")]
        IEnumerable<HazardLevelInfo> ListHazardLevels();

        [OperationContract]
        [WebGet(UriTemplate = "isolationconditions/")]
        IEnumerable<IsolationConditionInfo> ListIsolationConditions();

        /// <summary>
        /// Follows the same three-route pattern as the common service searches, widening with
        /// wildcard and record-limit segments. It is scoped by location and service ids ahead of
        /// the filter.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/inventory/search/{locationId}/{serviceId}/{filterType}/{filterText}/")]
        IEnumerable<InventoryItemInfo> FindAvailableDevices(int companyId, int locationId, int serviceId, DeviceSearchOption filterType, string filterText);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/inventory/search/{locationId}/{serviceId}/{filterType}/{filterText}/{wildcardOption}/")]
        IEnumerable<InventoryItemInfo> FindAvailableDevices2(int companyId, int locationId, int serviceId, DeviceSearchOption filterType, string filterText, WildcardOption wildcardOption);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/inventory/search/{locationId}/{serviceId}/{filterType}/{filterText}/{wildcardOption}/{noOfRecordsToReturn}/")]
        IEnumerable<InventoryItemInfo> FindAvailableDevices3(int companyId, int locationId, int serviceId, DeviceSearchOption filterType, string filterText, WildcardOption wildcardOption, long noOfRecordsToReturn);

        [OperationContract]
        [WebGet(UriTemplate = "companies/inventory/items/{inventoryItemId}/registers/")]
        IEnumerable<InventoryItemRegisterInfo> ListInventoryItemRegistersByItemId(int inventoryItemId);

        /// <summary>
        /// ReadMeter and InstallDevices share the installations prefix with the GET route above.
        /// The POST method and the extra registerreadings segment keep the three apart.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "companies/locations/installations/registerreadings/", Method = "POST")]
        ServiceActionResponse ReadMeter(ReadMeterRequest request);

        [OperationContract]
        [WebInvoke(UriTemplate = "companies/locations/installations/", Method = "POST")]
        ServiceActionResponse InstallDevices(InstallDeviceRequest request);

        /// <summary>
        /// Has no URI template, like every operation below it. It filters with a ServiceOrderFilter
        /// plus text and a ServiceOrderProcess, bounded by two scheduled dates.
        /// </summary>
        [OperationContract]
        IEnumerable<ExternalServiceOrderExportInfo> ListExternalServiceOrders(int companyID, System.DateTime fromDateScheduled, System.DateTime toDateScheduled, ServiceOrderFilter filterType, string filterText, bool includeExported, ServiceOrderProcess genProcess);

        /// <summary>
        /// Both fee operations take the identical CreateServiceOrderFeeRequest, so only the
        /// operation invoked tells them apart.
        /// </summary>
        [OperationContract]
        ServiceActionResponse CreateExternalServiceOrderFee(CreateServiceOrderFeeRequest request);

        [OperationContract]
        ServiceActionResponse CreateExternalServiceOrderDefaultFee(CreateServiceOrderFeeRequest request);

        [OperationContract]
        ServiceActionResponse UpdateParcelNoForLocation(ChangeLocationParcelNoRequest request);

        [OperationContract]
        IEnumerable<InventoryLocationInfo> ListInstallationsByLocationId(int Id);

        [OperationContract]
        IEnumerable<DispositionInfo> ListDispositions();

        [OperationContract]
        IEnumerable<RemovalReasonInfo> ListRemovalReasonsByCompanyId(int Id);

        [OperationContract]
        ServiceActionResponse RemoveDevice(RemoveDeviceRequest request);

        [OperationContract]
        ServiceActionResponse ChangeoutDevice(ChangeoutDeviceRequest request);

        /// <summary>
        /// Filters with ServiceOrderList rather than ServiceOrderFilter, so this listing offers a
        /// different set of filter fields from ListExternalServiceOrders.
        /// </summary>
        [OperationContract]
        IEnumerable<ServiceOrderInfo> ListServiceOrderInfo(int companyID, System.DateTime startDate, System.DateTime endDate, ServiceOrderList filterType, string filterText);

        [OperationContract]
        ServiceActionResponse UpdateServiceOrder(UpdateServiceOrderRequest request);

        [OperationContract]
        ServiceActionResponse UpdateServiceOrderExportStatus(UpdateServiceOrderExportStatusRequest request);

        /// <summary>
        /// Returns the type UpdateServiceOrder accepts, so a fetched order can be edited and passed
        /// straight back.
        /// </summary>
        [OperationContract]
        UpdateServiceOrderRequest GetServiceOrderDetail(int serviceOrderId);
    }
}
