/*
 * Extends the rates contract with operations that exchange typed models instead of XML strings:
 * whole Rate objects, tier multipliers, usage minimums and allowances, option lists and net
 * metering settings. An implementation of IRates2 must also implement every IRates member, and
 * both contracts carry the same WcfServicePath value.
 */
using System.ServiceModel;
using System.Collections.Generic;

using Nordabex.Ums.Wcf.Infrastructure.Shared;

using NORDABEX.UMS.Interfaces;

using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Discounts;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.Shared.Models.WaterConservation;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// ServiceKnownType lists concrete types the serializer must recognize when an operation
    /// declares a more general type, as with the ModelBase elements that
    /// PreLoadRateUsageAllowanceData returns.
    /// </summary>
    [ServiceKnownType(typeof(UsageRollover))]
    [ServiceKnownType(typeof(Aggregation))]
    [ServiceKnownType(typeof(OveragePenalty))]
    [ServiceKnownType(typeof(DemographicItem))]
    [ServiceKnownType(typeof(ConservationRate))]
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath("rates")]
    public interface IRates2 : IRates
    {
        [OperationContract]
        IList<ModelCollection<ModelBase>> PreLoadRateUsageAllowanceData(int companyID);

        [OperationContract]
        RateUsageAllowance FetchRateUsageAllowanceDetail(int rateID);

        [OperationContract]
        RateAdvancedTierOptionsPrerequisiteWrapper PreLoadRateAdvancedTierOptions(int companyID, int serviceID);
        
        [OperationContract]
        RateTierMultiplier FetchRateTierMultiplier(int rateID);

        [OperationContract]
        RateUsageMinimum FetchRateUsageMinimum( int rateID );

        /// <summary>
        /// GetRate and SaveRate exchange a whole Rate model. SaveRate returns an int and takes
        /// userAltered, as SaveNetMeteringOption also does.
        /// </summary>
        [OperationContract]
        Rate GetRate(int companyID, int rateID, bool hideOldRateTiers = false);

        [OperationContract]
        int SaveRate(Rate rate, int userAltered);

        [OperationContract]
        ModelCollection<UsageCalcMethod> ListUsageCalcMethods();

        [OperationContract]
        ModelCollection<ProrateOption> ListProrateOptions();

        [OperationContract]
        ModelCollection<Discount> ListDiscounts(int companyID);

        [OperationContract]
        ModelCollection<Rate> ListRateForServiceAndType(int serviceID, RateTypeEnum rateType);

        [OperationContract]
        ModelCollection<PowerType> ListPowerTypes();

        [OperationContract]
        void SaveNetMeteringOption(NetMeteringOption netMeteringOption, int userAltered);

        [OperationContract]
        NetMeteringOption GetNetMeteringOption(int rateID);
    }
}
