/*
 * Declares the WCF operations clients call for meter, transmitter and remote models and inventory,
 * for installing, reading, removing and changing out meters, and for listing, exporting and
 * charging fees on external service orders. Operations take plain values such as company IDs,
 * serial numbers and user IDs, and most answer with a ModelCollection of shared models or a
 * ServiceResult. Because the contract extends IWorkOrderInterface and ISharedService, an
 * implementing service must also provide their operations, and all of them are exposed together
 * under the path that the WcfServicePath attribute names.
 */
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Shared;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.ServiceModel;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// The namespace becomes the XML namespace of every message in this contract, so changing it
    /// stops clients built against the current value from matching.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath(UmsServicePath.WorkOrderInterface)]
    public interface IWorkOrderInterface2 : IWorkOrderInterface, ISharedService
    {
        /// <summary>
        /// WCF matches operations by name and maps each parameter name to a message element, so
        /// renaming a method or a parameter changes the wire contract.
        /// </summary>
        [OperationContract]
        ModelCollection<MeterModel> ListMeterModels(int companyID, string locationNo, string serviceName);

        [OperationContract]
        ModelCollection<Meter> FindAvailableMeters(int companyID, string serviceName, string locationNo, byte filterTypeID, string filterText, byte wildcardOptionID, long noOfRecordsToReturn);

        [OperationContract]
        ServiceResult InstallMeterAtLocation(int companyID, string locationNo, string serviceName, string serialNo, decimal meterRead, DateTime meterReadDate, int routeSequence, int userIDNo, string detailNote, string meterNote, string transmitterNo, string transmitterNote, string remoteNo, string remoteNote);

        [OperationContract]
        ServiceResult RemoveMeterFromLocation(string serialNo, decimal meterRead, DateTime meterReadDate, int userIDNo, bool removeAttachedDevices);

        [OperationContract]
        ModelCollection<ReadType> ListReadTypes();

        /// <summary>
        /// The spelling dateRecieved is part of the message as it stands, and
        /// AddTransmitterToInventory and AddRemoteToInventory use the same spelling.
        /// </summary>
        [OperationContract]
        ServiceResult AddMeterToInventory(int companyID, string modelNo, string serialNo, decimal adjustmentNo, DateTime dateRecieved, int readTypeID, string manufacturerNo, int userIDNo);

        [OperationContract]
        ServiceResult ReadMeter(string serialNo, decimal meterRead, DateTime meterReadDate, int userIDNo);

        [OperationContract]
        ServiceResult MeterChangeOut(DateTime changeOutDate, string oldMeterSerialNo, decimal finalMeterRead, string newMeterSerialNo, decimal initialMeterRead, int userIDNo, int outgoingNoteTypeID, string outgoingMeterNote, int incomingNoteTypeID, string incomingMeterNote, bool changeTransmitter, string newTransmitterNo, bool changeRemote, string newRemoteNo);

        /// <summary>
        /// This is the only operation here that returns a single model rather than a
        /// ModelCollection or a ServiceResult.
        /// </summary>
        [OperationContract]
        LocationDetailMeter GetLocationMeterInfo(int locationDetailMeterID);

        [OperationContract]
        ServiceResult ChangeDeviceSerialNo(int inventoryItemTypeID, string oldSerialNo, string newSerialNo, int userIDNo);

        [OperationContract]
        ModelCollection<ExternalSOExport> ListExternalServiceOrders(int companyID, DateTime fromDateScheduled, DateTime toDateScheduled, byte filterTypeID, string filterText, bool includeExported, WOGenProcess genProcess);

        [OperationContract]
        ModelCollection<WorkOrderCode> ListServiceOrderCodes(int companyID);

        /// <summary>
        /// soExportID is a long, while every other ID parameter in this contract is an int.
        /// </summary>
        [OperationContract]
        ServiceResult UpdateServiceOrderExportStatus(long soExportID, int userIDNo);

        [OperationContract]
        ServiceResult CreateExternalServiceOrderFee(int companyID, string accountNo, string locationNo, DateTime feeDate, string serviceName, string serviceOrderCode, decimal serviceOrderFee, int userIDNo);

        [OperationContract]
        ModelCollection<TranModel> ListTransmitterModels(int companyID, string serviceName);

        [OperationContract]
        ModelCollection<Transmitter> FindAvailableTransmitters(int companyID, string serviceName, byte filterTypeID, string filterText, byte wildcardOptionID, long noOfRecordsToReturn);

        [OperationContract]
        ServiceResult AddTransmitterToInventory(int companyID, string modelNo, string serialNo, decimal frequency, DateTime dateRecieved, string transponder, int userIDNo);

        [OperationContract]
        ModelCollection<NoteType> ListMeterNoteTypes();

        [OperationContract]
        ServiceResult UpdateParcelNoForLocation(int companyID, string locationNo, string parcelNo, int userIDNo);

        /// <summary>
        /// Its parameters match CreateExternalServiceOrderFee exactly, so WCF tells the two apart
        /// only by operation name.
        /// </summary>
        [OperationContract]
        ServiceResult CreateExternalServiceOrderDefaultFee(int companyID, string accountNo, string locationNo, DateTime feeDate, string serviceName, string serviceOrderCode, decimal serviceOrderFee, int userIDNo);

        [OperationContract]
        ModelCollection<Remote> FindAvailableRemotes(int companyID, string serviceName, byte filterTypeID, string filterText, byte wildcardOptionID, long noOfRecordsToReturn);

        [OperationContract]
        ModelCollection<RemoteModel> ListRemoteModels(int companyID, string serviceName);

        [OperationContract]
        ServiceResult AddRemoteToInventory(int companyID, string modelNo, string serialNo, DateTime dateRecieved, int userIDNo);
    }
}
