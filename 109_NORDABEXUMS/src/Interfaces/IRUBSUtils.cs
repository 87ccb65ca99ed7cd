/*
 * Declares a small WCF contract of three DataTable lookups: demographics for a company, the
 * details under one demographic factor, and the allocation types.
 */
using System.Data;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath("rubsutils")]
    public interface IRUBSUtils
    {
        [OperationContract]
        DataTable ListDemographic(int companyID);
        [OperationContract]
        DataTable ListDemographicFactorDetails(int demographicFactorID);
        [OperationContract]
        DataTable ListAllocationType();
    }
}
