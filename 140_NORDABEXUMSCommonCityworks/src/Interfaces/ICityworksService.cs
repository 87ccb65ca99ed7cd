/*
 * Declares the WCF contract through which clients use the Cityworks integration: reading users,
 * employees, problem leafs, selection codes and errors; reading, saving and deleting requests; and
 * running request batches built from external service orders. Every operation is an
 * OperationContract with CityworksFault as its declared fault, so failures meant for clients are
 * raised as typed faults. The batch operations work as a group: ProcessRequestBatch returns an
 * int, and the completion-percentage and processed-batch operations each take an int process id.
 */
using System;
using System.Collections.Generic;
using NORDABEX.UMS.Common.Cityworks.Faults;
using NORDABEX.UMS.Common.Cityworks.Models;
using NORDABEX.UMS.Common.WcfServices.Interfaces;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

using System.ServiceModel;

namespace NORDABEX.UMS.Common.Cityworks.Interfaces
{
    /// <summary>
    /// The Namespace value is part of the contract's identity on the wire, so changing it breaks
    /// clients built against the current value.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Integration.Cityworks")]
    [WcfServicePath("cityworkssvc")]
    public interface ICityworksService : IWcfService
    {
        /// <summary>
        /// Only a FaultException of CityworksFault thrown by the implementation reaches callers as
        /// this typed fault; other exceptions arrive as untyped faults.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        CwSiteUser GetUserFromToken(string token);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        UmsCwErrorManager GetErrors();

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        CwRequest GetRequestForCustomerLocation(int companyID, string accountNo, string locationNo);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        List<CwProblemLeaf> GetProblemLeafs(string username);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        CwRequest GetRequestIncludeCustomFields(CwRequest request);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        List<CwSelectionCode> GetSelectCodes(CwSelectionCode getCode);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        List<CwEmployee> GetEmployees(CwProblemLeaf leaf);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        CwEmployee GetEmployee(CwSiteUser employee);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        CwRequest SaveRequest(CwRequest request);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        string GetCompanyName(int companyid);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        IEnumerable<UmsCwExternalSOExport> GetUmsExternalSvcOrders(UmsExtSvcOrderParams criteria);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        CwProblemLeaf GetLeafData(CwProblemLeaf leaf);

        /// <summary>
        /// scheduleDate is nullable, so callers may leave the schedule out; batch takes any
        /// sequence of exports, such as the ones GetUmsExternalSvcOrders returns.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        int ProcessRequestBatch(string initiatedBy, CwEmployee submitTo, CwProblemLeaf leaf, IEnumerable<UmsCwExternalSOExport> batch, DateTime? scheduleDate);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        double GetBatchProcessCompletionPercentage(int processid);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        IEnumerable<UmsCwBatchRequest> GetProcessedBatch(int processid);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        UmsCwErrorManager GetProcessingErrors();

        /// <summary>
        /// The request ID is a decimal, the same type as RequestID in IRequestStatus.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        void ReprocessRequest(decimal requestID);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        void DeleteRequest(CwRequest request, int userIDNo);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        CwRequest GetRequestToDelete(CwRequest request);

        [OperationContract]
        [FaultContract(typeof (CityworksFault))]
        UmsCustomerAcctSync GetInterfaceSyncInfo();
    }
}
