/*
 * WCF service contract for ownership updates, registered under
 * OwnershipUpdateConstants.ServicePath. Import and Export each have a blocking form and an async
 * form that returns a Guid, the same type QueryStatusEx and FreeProcessEx take as ProcessExID.
 * ImportResult is declared a known type, so it can be serialized where the declared type is only
 * object, as with the data parameter of QueryStatusEx.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;
using NORDABEX.UMS.Common.OwnershipUpdate.Models;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.OwnershipUpdate
{
    [Nordabex.Ums.Wcf.Infrastructure.Shared.WcfServicePath(OwnershipUpdateConstants.ServicePath)]
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces"),  NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior, ServiceKnownType(typeof(ImportResult))]
    public interface IOwnershipUpdate
    {
        [OperationContract]
        ProcessStatus QueryStatusEx(Guid ProcessExID, object data);

        [OperationContract]
        void FreeProcessEx(Guid ProcessExID);        

        [OperationContract]
        List<OwnershipInfo> GetOwnershipInformation(int CompanyID, int LocationID);

        [OperationContract]
        ImportResult Import(ImportParameters ImportParameters);

        [OperationContract]
        Guid ImportAsync(ImportParameters ImportParameters);

        [OperationContract]
        string Export(ExportParameters ExportParameters);

        [OperationContract]
        Guid ExportAsync(ExportParameters ExportParameters);

    }
}
