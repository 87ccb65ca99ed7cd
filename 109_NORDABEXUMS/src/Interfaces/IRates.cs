/*
 * Declares the WCF contract for maintaining billing rates of several kinds, including consumption,
 * minimum and MFI consumption, fixed, multiple fixed item, service dependent, surcharge, contract,
 * commodity adjustment and occupancy rates. Each kind has its own create, edit, fetch and delete
 * operations. Writes pass the rate and each of its parts as separate XML strings, sometimes
 * together with a typed RateTierMultiplier or RateUsageMinimum, and fetches return a DataSet.
 * Several edit signatures carry extra XML strings that the matching create lacks, so the two
 * signatures are not interchangeable. Because nearly every parameter is a string, an argument
 * placed in the wrong position still compiles, so every call has to be checked against the
 * parameter names.
 */
using System.Data;
using System.ServiceModel;

using Nordabex.Ums.Wcf.Infrastructure.Shared;

using NORDABEX.UMS.Interfaces;

using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.Shared.Models.WaterConservation;

namespace NORDABEX.UMS.Interfaces
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath("rates")]

    public interface IRates
    {

        #region method EditCommodityAdjustmentRate
        /// <summary>
        /// Takes one more XML string than CreateCommodityAdjustmentRate, xmlDetRate, placed after
        /// xmlRateDetail. Both calls pass the RateUsageMinimum model last, and
        /// IRates2.FetchRateUsageMinimum returns that same type.
        /// </summary>
        [OperationContract]
        void EditCommodityAdjustmentRate(string xmlRate, string xmlRateUsage, string xmlRateDetail, string xmlDetRate, string rateUsageMeasurementTypeXml, RateUsageMinimum rateUsageMinimum);
        #endregion

        #region method EditFixedRate(string xmlRate, string xmlRateFlat, string xmlRateTax, string xmlRateSlip, string xmlRateSeasonal)
        /// <summary>
        /// Keeps the same five-part order as CreateFixedRate (rate, flat, tax, slip and seasonal
        /// XML), but only the create returns an int.
        /// </summary>
        [OperationContract]
        void EditFixedRate(string xmlRate, string xmlRateFlat, string xmlRateTax, string xmlRateSlip, string xmlRateSeasonal);
        #endregion

        #region method EditMFIConsumptionRate
        /// <summary>
        /// Matches CreateMFIConsumptionRate up to mfiDtlXml and then inserts xmlDelRateTier and
        /// xmlDelMfiRate before xmlRateFactors. That gives sixteen parameters against the create's
        /// fourteen, so a call written for one will not line up with the other.
        /// </summary>
        [OperationContract]
        void EditMFIConsumptionRate(string rateXml, string usgXml, string avgXml, string baseXml, string phaseXml,
            string slipXml, string taxXml, string conDtlXml, string mfiDtlXml, string xmlDelRateTier, string xmlDelMfiRate, string xmlRateFactors, string xmlRateSeasonal, string allowanceXml, string rateUsageMeasurementTypeXml, RateTierMultiplier rateTierMultiplier);
        #endregion

        #region method EditMinimumConsumptionRate
        /// <summary>
        /// The ninth and tenth arguments, xmlRateMinTier and xmlRateDel, replace the single
        /// xmlMeterSize that CreateMinimumConsumptionRate takes ninth. Every later parameter shifts
        /// by one, so this call has fifteen parameters against the create's fourteen.
        /// </summary>
        [OperationContract]
        void EditMinimumConsumptionRate(string xmlRate, string xmlSlip, string xmlTax, string xmlRateDetail,
            string xmlRateAvg, string xmlRateBase, string xmlRateUsage, string xmlRatePhase, string xmlRateMinTier, string xmlRateDel, string xmlRateFactors, string xmlRateSeasonal, string allowanceXml, string rateUsageMeasurementTypeXml, RateTierMultiplier rateTierMultiplier);
        #endregion

        #region method EditConsumptionRate
        /// <summary>
        /// Matches CreateConsumptionRate except for xmlDelRateTier, inserted after xmlRateUsg,
        /// giving twelve parameters against eleven.
        /// </summary>
        [OperationContract]
        void EditConsumptionRate(string xmlRate, string xmlSlip, string xmlTax, string xmlRateDetail, string xmlRateAvg, string xmlRateUsg, string xmlDelRateTier, string xmlRateFactors, string xmlRateSeasonal, string allowanceXml, string rateUsageMeasurementTypeXml, RateTierMultiplier rateTierMultiplier);
        #endregion

        #region method EditMultipleFixedItemRate(string xmlRate, string xmlSlip, string xmlDelDetail, string xmlTax, string xmlRateDetail, string xmlRateBase, string xmlPhase, string xmlRateSeasonal)
        /// <summary>
        /// Orders its parts differently from CreateMultipleFixedItemRate. Here the third string is
        /// xmlDelDetail and the phase XML comes seventh, whereas the create passes xmlPhase third,
        /// so argument positions must not be copied from one call to the other.
        /// </summary>
        [OperationContract]
        void EditMultipleFixedItemRate(string xmlRate, string xmlSlip, string xmlDelDetail, string xmlTax, string xmlRateDetail, string xmlRateBase, string xmlPhase, string xmlRateSeasonal);
        #endregion

        #region method EditServiceDependentRate(string xmlRate, string strRateUsageFactorXML, string strDeleteXML, string strDeletedSDRateTiers)
        /// <summary>
        /// Takes two more strings, strDeleteXML and strDeletedSDRateTiers, than the rate and
        /// usage-factor XML that CreateServiceDependentRate takes.
        /// </summary>
        [OperationContract]
        void EditServiceDependentRate(string xmlRate, string strRateUsageFactorXML, string strDeleteXML, string strDeletedSDRateTiers);
        #endregion

        #region method EditSurchargeRate(string xmlRate, string xmlRateSurcharge)
        /// <summary>
        /// EditSurchargeRate and EditContractRate take the same strings as CreateSurchargeRate and
        /// CreateContractRate in the same order, unlike the consumption-style edits above.
        /// </summary>
        [OperationContract]
        void EditSurchargeRate(string xmlRate, string xmlRateSurcharge);
        #endregion

        #region method EditContractRate(string xmlRate, string xmlSlip, string xmlTax, string xmlRateContract)
        [OperationContract]
        void EditContractRate(string xmlRate, string xmlSlip, string xmlTax, string xmlRateContract);
        #endregion

        #region method FetchCommodityAdjustmentRate
        /// <summary>
        /// hideOldRateTiers defaults to false. The C# compiler writes that value into each call
        /// site that omits it, so changing the default here has no effect on callers that were
        /// already compiled.
        /// </summary>
        [OperationContract]
        DataSet FetchCommodityAdjustmentRate(int rateID, bool hideOldRateTiers = false);
        #endregion

        #region method FetchFixedRate( int rateID )
        /// <summary>
        /// This fetch has no hideOldRateTiers flag, and neither do the surcharge, contract and
        /// occupancy fetches. The consumption-style, multiple fixed item, service dependent and
        /// commodity adjustment fetches do have it.
        /// </summary>
        [OperationContract]
        DataSet FetchFixedRate(int rateID);
        #endregion

        #region method FetchMFIConsumptionRate
        [OperationContract]
        DataSet FetchMFIConsumptionRate(int rateID, bool hideOldRateTiers = false);
        #endregion

        #region method FetchMinimumConsumptionRate
        [OperationContract]
        DataSet FetchMinimumConsumptionRate(int rateID, bool hideOldRateTiers = false);
        #endregion

        #region method FetchConsumptionRate
        [OperationContract]
        DataSet FetchConsumptionRate(int rateID, bool hideOldRateTiers = false);
        #endregion

        #region method FetchMultipleFixedItemRate
        [OperationContract]
        DataSet FetchMultipleFixedItemRate(int rateID, bool hideOldRateTiers = false);
        #endregion

        #region method FetchServiceDependentRate
        [OperationContract]
        DataSet FetchServiceDependentRate(int rateID, bool hideOldRateTiers = false);
        #endregion

        #region method FetchSurchargeRate( int rateID )
        [OperationContract]
        DataSet FetchSurchargeRate(int rateID);
        #endregion

        #region method FetchContractRate( int rateID )
        [OperationContract]
        DataSet FetchContractRate(int rateID);
        #endregion

        #region method DeleteSurchargeRate(string xmlString)
        /// <summary>
        /// Each per-kind delete takes one XML string and no id parameter, so any key for the rate
        /// to remove can come only from that XML.
        /// </summary>
        [OperationContract]
        void DeleteSurchargeRate(string xmlString);
        #endregion

        #region method DeleteServiceDependentRate(string xmlString)
        [OperationContract]
        void DeleteServiceDependentRate(string xmlString);
        #endregion

        #region method DeleteMultipleFixedItemRate(string xmlString)
        [OperationContract]
        void DeleteMultipleFixedItemRate(string xmlString);
        #endregion

        #region method DeleteMinimumConsumptionRate(string xmlString)
        [OperationContract]
        void DeleteMinimumConsumptionRate(string xmlString);
        #endregion

        #region method DeleteMFIConsumptionRate(string xmlString)
        [OperationContract]
        void DeleteMFIConsumptionRate(string xmlString);
        #endregion

        #region method DeleteFixedRate(string xmlString)
        [OperationContract]
        void DeleteFixedRate(string xmlString);
        #endregion

        #region method DeleteContractRate(string xmlString)
        [OperationContract]
        void DeleteContractRate(string xmlString);
        #endregion

        #region method DeleteConsumptionRate(string xmlString)
        [OperationContract]
        void DeleteConsumptionRate(string xmlString);
        #endregion

        #region method DeleteCommodityAdjustmentRate(string xmlString)
        [OperationContract]
        void DeleteCommodityAdjustmentRate(string xmlString);
        #endregion

        #region DeleteRateTier
        /// <summary>
        /// Takes a rate detail id, a Version_No string and userAltered, while DeleteRateMFI takes
        /// the same first two arguments but no user.
        /// </summary>
        [OperationContract]
        void DeleteRateTier(int rateDetailId, string Version_No, int userAltered);
        #endregion

        #region method DeleteRateMFI
        [OperationContract]
        void DeleteRateMFI(int rateDetailId, string Version_No);
        #endregion

        #region method DeleteRate(string xmlRate)
        [OperationContract]
        void DeleteRate(string xmlRate);
        #endregion

        #region method CreateSurchargeRate(string xmlRate, string xmlRateSurcharge )
        [OperationContract]
        void CreateSurchargeRate(string xmlRate, string xmlRateSurcharge);
        #endregion

        #region method CreateServiceDependentRate(string xmlRate, string strRateUsageFactorXML)
        /// <summary>
        /// Returns an int, as do CreateFixedRate, CreateOccupancyRate, CreateRateDemographic and
        /// CreateOccupancySquareFootageRate. The other creates return nothing, so their callers get
        /// no value back.
        /// </summary>
        [OperationContract]
        int CreateServiceDependentRate(string xmlRate, string strRateUsageFactorXML);
        #endregion

        #region method CreateMultipleFixedItemRate(string xmlRate, string xmlSlip, string xmlPhase, string xmlTax, string xmlRateDetail, string xmlRateBase, string xmlRateSeasonal)
        [OperationContract]
        void CreateMultipleFixedItemRate(string xmlRate, string xmlSlip, string xmlPhase, string xmlTax,
            string xmlRateDetail, string xmlRateBase, string xmlRateSeasonal);
        #endregion

        #region method CreateMinimumConsumptionRate
        /// <summary>
        /// Alone among the creates, this one takes xmlMeterSize, which EditMinimumConsumptionRate
        /// does not accept.
        /// </summary>
        [OperationContract]
        void CreateMinimumConsumptionRate(string xmlRate, string xmlSlip, string xmlTax, string xmlRateDetail, string xmlRateAvg, string xmlRateBase,
            string xmlRateUsage, string xmlRatePhase, string xmlMeterSize, string xmlRateFactors, string xmlRateSeasonal, string allowanceXml, string rateUsageMeasurementTypeXml, RateTierMultiplier rateTierMultiplier);
        #endregion

        #region method CreateMFIConsumptionRate
        [OperationContract]
        void CreateMFIConsumptionRate(string rateXml, string usgXml, string avgXml, string baseXml,
            string phaseXml, string slipXml, string taxXml, string conDtlXml, string mfiDtlXml, string xmlRateFactors, string xmlRateSeasonal, string allowanceXml, string rateUsageMeasurementTypeXml, RateTierMultiplier rateTierMultiplier);
        #endregion

        #region method CreateFixedRate( string xmlRate, string xmlRateFlat, string xmlTax, string xmlSlip, string xmlRateSeasonal )
        [OperationContract]
        int CreateFixedRate(string xmlRate, string xmlRateFlat, string xmlTax, string xmlSlip, string xmlRateSeasonal);
        #endregion

        #region method CreateContractRate(string xmlRate, string xmlSlip, string xmlTax, string xmlRateContract)
        [OperationContract]
        void CreateContractRate(string xmlRate, string xmlSlip, string xmlTax, string xmlRateContract);
        #endregion

        #region method CreateConsumptionRate
        [OperationContract]
        void CreateConsumptionRate(string xmlRate, string xmlSlip, string xmlTax, string xmlRateDetail, string xmlRateAvg, string xmlRateUsg,
             string xmlRateFactors, string xmlRateSeasonal, string allowanceXml, string rateUsageMeasurementTypeXml, RateTierMultiplier rateTierMultiplier);
        #endregion

        #region method CreateCommodityAdjustmentRate
        /// <summary>
        /// Carries a RateUsageMinimum model rather than the RateTierMultiplier that the
        /// consumption-style creates pass.
        /// </summary>
        [OperationContract]
        void CreateCommodityAdjustmentRate(string xmlRate, string xmlRateUsage, string xmlRateDetail, string rateUsageMeasurementTypeXml, RateUsageMinimum rateUsageMinimum);
        #endregion

        #region method CreateOccupancyRate( string inXML )
        /// <summary>
        /// Occupancy and occupancy square-footage rates are written as one inXML string and read
        /// back as a DataSet, not split into separate part strings like the other kinds.
        /// </summary>
        [OperationContract]
        int CreateOccupancyRate(string inXML);
        #endregion

        #region method  FetchOccupancyRate( int rateID )
        [OperationContract]
        DataSet FetchOccupancyRate(int rateID);
        #endregion

        #region method  EditOccupancyRate( string inXML )
        [OperationContract]
        void EditOccupancyRate(string inXML);
        #endregion

        #region method CreateRateDemographic( string inXML )
        [OperationContract]
        int CreateRateDemographic(string inXML);
        #endregion

        #region method DeleteRateDemographic(string strXML)
        [OperationContract]
        void DeleteRateDemographic(string strXML);
        #endregion

        #region method  CreateOccupancySquareFootageRate( string inXML )
        [OperationContract]
        int CreateOccupancySquareFootageRate(string inXML);
        #endregion

        #region method  FetchOccupancySquareFootageRate( int rateID, int rdTypeID )
        /// <summary>
        /// Needs rdTypeID as well as rateID, the same pair that FetchRateChangeDetail takes.
        /// </summary>
        [OperationContract]
        DataSet FetchOccupancySquareFootageRate(int rateID, int rdTypeID);
        #endregion

        #region method  EditOccupancySquareFootageRate( string inXML )
        [OperationContract]
        void EditOccupancySquareFootageRate(string inXML);
        #endregion

        #region method ListRates(int companyId)
        [OperationContract]
        DataTable ListRates(int companyId);
        #endregion

        #region method ListRates2(int companyId, string filter, string keyWord)
        /// <summary>
        /// Narrows the listing with filter and keyWord strings, whereas ListRates takes only the
        /// company id.
        /// </summary>
        [OperationContract]
        DataTable ListRates2(int companyId, string filter, string keyWord);
        #endregion

        #region method TierUseInBill(int rateDetailID )
        /// <summary>
        /// Keyed by the same rate detail id that DeleteRateTier and DeleteRateMFI take.
        /// </summary>
        [OperationContract]
        DataTable TierUseInBill(int rateDetailID);
        #endregion

        #region method ListAperture()
        [OperationContract]
        DataTable ListAperture();
        #endregion

        #region method  CreateRateDetail(string XML, int RateID)
        /// <summary>
        /// Takes the rate id as a separate argument next to the detail XML, while EditRateDetail
        /// and DeleteRateDetail take XML alone.
        /// </summary>
        [OperationContract]
        void CreateRateDetail(string XML, int RateID);
        #endregion

        #region method  EditRateDetail( string inXML )
        [OperationContract]
        void EditRateDetail(string inXML);
        #endregion

        #region method  DeleteSurchargeService(string XML)
        [OperationContract]
        void DeleteSurchargeService(string XML);
        #endregion

        #region method  DeleteRateDetail(string XML)
        [OperationContract]
        void DeleteRateDetail(string XML);
        #endregion

        #region method FetchSeasonalRate(int rateSeasonalID)
        /// <summary>
        /// Looked up by rateSeasonalID rather than rateID, and returns a single DataTable.
        /// </summary>
        [OperationContract]
        DataTable FetchSeasonalRate(int rateSeasonalID);
        #endregion

        /// <summary>
        /// Returns typed RateDetail models rather than a DataSet, with the same optional
        /// hideOldRateTiers flag as the fetches.
        /// </summary>
        [OperationContract]
        ModelCollection<RateDetail> ListRateDetails(int rateID, bool hideOldRateTiers = false);

        [OperationContract]
        ModelCollection<AllocationDetail> ListRateAllocationDetails(int rateID);

        /// <summary>
        /// Returns one ConservationAllocationType for the rate, while ListRateAllocationDetails
        /// returns its AllocationDetail models.
        /// </summary>
        [OperationContract]
        ConservationAllocationType GetRateAllocationType(int rateID);

        [OperationContract]
        ModelCollection<RateChangeUsageTier> FetchRateChangeDetail(int rateID, int rdtypeID);
    }
}
