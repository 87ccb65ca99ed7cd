/*
 * Declares a WCF service contract, published under the "billingutils" path, whose operations
 * return untyped DataTable or DataSet results for lookup lists and screen pre-population.
 */
using System;
using System.ServiceModel;
using System.Data;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// The contract namespace is part of the WCF wire contract, so changing it breaks clients
    /// generated against the current value.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("billingutils")]
    public interface IBillingUtils
    {

        [OperationContract]
        DataTable ListSituationCode(Int32 companyID);

        [OperationContract]
        DataSet WorkOrderShutOffPrePopulate(Int32 CompanyID);

        [OperationContract]
        DataTable ListEstimateMeterRead();

        /// <summary>
        /// Keyed by location rather than company, while several operations here take no argument at
        /// all.
        /// </summary>
        [OperationContract]
        DataSet CustomerFinalBillPrePopulate(int locationID);

        [OperationContract]
        DataTable ListInclude();

        [OperationContract]
        DataTable ListBillMethod();
        
        [OperationContract]
        DataSet PrepareMeterReadPrePopulate();

        [OperationContract]
        DataTable ListPurchasingCompanyDetails(int intCollectionCoID);

        [OperationContract]
        DataTable ListFinalBillProcessAction();

        [OperationContract]
        DataTable GetDepositApplicationDetails();
    }

}
