/*
 * Declares the remote service contract that clients call to fetch the lookup data that prefills
 * rate setup and rate editing. Most operations take a company ID and return untyped DataSet or
 * DataTable results whose columns are fixed by the service implementation, not by this interface.
 * A few operations return typed models from the shared model assemblies instead. All operations
 * are independent requests, and the contract requires no call order.
 */
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Data;
using System.ServiceModel;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// The namespace string becomes part of the contract's XML names, so changing it breaks clients
    /// built against the current value.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath("ratesutils")]
    [ExceptionMarshallingBehavior]
    public interface IRatesUtils
    {
        [OperationContract]
        DataSet PrepopulateSetupRate(int companyID);

        [OperationContract]
        DataSet PrepopulateMFIRate(int companyID);

        /// <summary>
        /// The default of false applies only to callers compiling against this interface, and the
        /// value still travels as an ordinary parameter.
        /// </summary>
        [OperationContract]
        DataSet PrepopulateServiceDependentRate(int companyID, int rateId, bool hideOldRateTiers = false);

        [OperationContract]
        DataSet PrepopulateCommodityAdjustmentRate(int companyID);

        /// <summary>
        /// WCF operation names must be unique, so this narrower lookup by service and bill period
        /// has its own name instead of overloading the DataSet version.
        /// </summary>
        [OperationContract]
        DataTable PrepopulateCommodityAdjustmentRate2(int companyID, int serviceId, int billPeriodID);

        [OperationContract]
        DataTable PrepopulateSurchargeRate2(int companyID, int serviceId, int billPeriodID);

        [OperationContract]
        DataSet PrepopulateSurchargeRate(int companyID);

        [OperationContract]
        DataSet PrepopulateConsumptionRate(int companyID, int FirstOption, int RegularOption, int FinalOption);

        [OperationContract]
        DataSet PrepopulateMinimumConsumptionRate(int companyID, int FirstOption, int RegularOption, int FinalOption);

        [OperationContract]
        DataSet PrepopulateMultipleFixedItemConsumptionRate(int companyID, int FirstOption, int RegularOption, int FinalOption);

        [OperationContract]
        DataSet PrepopulateContractRate(int companyID);

        [OperationContract]
        DataTable PrepopulateFixedRate(int companyID);

        [OperationContract]
        DataSet PrepopulateRateBase(int companyID);

        [OperationContract]
        DataTable PrePopulateOccupancyRate(int companyID);

        [OperationContract]
        DataTable PrePopulateOccupancySQFootage(int companyID);

        [OperationContract]
        DataTable PrePopulateSQFootageRate(int companyID);

        [OperationContract]
        DataSet PrepopulateEditRateBase(int companyID);

        [OperationContract]
        DataTable ListMFItems(int serviceID);

        [OperationContract]
        DataSet PrePopulateRateEstimate(bool blnIncludeBase);

        [OperationContract]
        DataTable FetchRateTier(int RateID, int RDTypeID, bool hideOldRateTiers = false);

        [OperationContract]
        DataTable FetchRateTierDetail(int RateDetailID);

        [OperationContract]
        DataTable FetchServiceDependetRateTiersHistory(int RateID);

        [OperationContract]
        DataSet FetchRateDemographicMultiplier(int RateID);

        [OperationContract]
        DataSet FetchRateUsageMeasurementType(int companyID, int rateID);

        /// <summary>
        /// This takes no company or rate, so every caller receives the same set of options.
        /// </summary>
        [OperationContract]
        NORDABEX.UMS.Shared.Models.Rates.TrueUpOptionsWrapper PopulateTrueUpOptions();

        /// <summary>
        /// This returns a typed collection rather than a DataTable, so its element type must stay
        /// serializable by WCF.
        /// </summary>
        [OperationContract]
        ModelCollection<ReadMeasurementType> ListReadMeasurementTypesByRate(int rateID);
    }
}
