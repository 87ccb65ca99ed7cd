using System;    
using System.Data;    
using System.ServiceModel;    
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
      
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;
using NORDABEX.UMS.Shared.Models.Portal;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;
using NORDABEX.UMS.Shared.Models.Deposits;
      
namespace NORDABEX.UMS.Interfaces
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
#if !UNITTEST
    [WcfServicePath("companyutils")]
#endif
    public interface ICompanyUtils
    {
        #region DropDownContianerCompanyUtilitiesList
        // Primary class on index [ICompanyUtils/3107]
        [OperationContract]
        DataTable ListBillPlanCondition();   // /* ConIndex-3110 */
                                   
        [OperationContract]
        DataTable ListPaymentPlanFilter();   // /* ConIndex-3112 */
                                   
        [OperationContract]
        DataTable ListRevenueClass();   // /* ConIndex-3114 */

        [OperationContract]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.RevenueClass> ListAllRevenueClasses();

        [OperationContract]
        DataTable ListFeeTypes();   // /* ConIndex-3120 */
                                   
        [OperationContract]
        DataTable ListCalculationMethods();   // /* ConIndex-3150 */
                                   
        [OperationContract]
        DataTable ListApplyTypes();   // /* ConIndex-3300 */
                                   
        [OperationContract]
        DataTable ListBillOptions();   // /* ConIndex-3310 */
                                   
        [OperationContract]
        DataTable ListGLCodeGroups(int companyID, int isActive);   // /* ConIndex-3320 */
                                   
        [OperationContract]
        DataTable ListGLCodeGroupsOnType(int companyID, int isActive, int gLCodeTypeID);   // /* ConIndex-3330 */
                                   
        [OperationContract]
        DataTable ListComparisionMethods();   // /* ConIndex-3340 */
                                   
        [OperationContract]
        DataTable ListScope();   // /* ConIndex-3350 */
                                   
        [OperationContract]
        DataTable ListTaxes(int companyId, int taxId);   // /* ConIndex-3360 */
                                   
        [OperationContract]
        DataTable ListCodeTypes();   // /* ConIndex-3400 */
                                   
        [OperationContract]
        DataTable ListApplyDepositTo();   // /* ConIndex-3402 */
                                   
        [OperationContract]
        DataTable ListApplyInterestTo();   // /* ConIndex-3404 */
                                   
        [OperationContract]
        DataTable ListRefundPortion();   // /* ConIndex-3406 */
                                   
        [OperationContract]
        DataTable ListExcpConditions();   // /* ConIndex-3408 */

        [OperationContract]
        DataTable ListSearch(string queryName);   // /* ConIndex-3420 */

        [OperationContract]
        DataTable ListSearch2(string queryName, string filterBy);   // /* ConIndex-3430 */

        [OperationContract]
        DataTable ListSearch3(string queryName, string filterBy, string filterText);   // /* ConIndex-3440 */

        [OperationContract]
        DataTable ListPaymentPlanType();   // /* ConIndex-3450 */

        [OperationContract]
        DataTable ListBillPeriod();   // /* ConIndex-3460 */

        [OperationContract]
        DataTable ListDivideUsage();//NUNIT:UMSShared.IntegrationTests.Companies.DropDownContainerCompanyUtilities.ListDivideUsage
  
        [OperationContract]
        DataTable ListRoundCalc();//NUNIT:UMSShared.IntegrationTests.Companies.DropDownContainerCompanyUtilities.ListRoundCalc
  
        [OperationContract]
        DataTable ListRecalcBudgetFrqncy();//NUNIT:UMSShared.IntegrationTests.Companies.DropDownContainerCompanyUtilities.ListRecalcBudgetFrqncy
  
        [OperationContract]
        DataTable ListEvaluateBudgetFrquncy();//NUNIT:UMSShared.IntegrationTests.Companies.DropDownContainerCompanyUtilities.ListEvaluateBudgetFrquncy
  
        [OperationContract]
        DataTable ListPayPlanexcp();//NUNIT:UMSShared.IntegrationTests.Companies.DropDownContainerCompanyUtilities.ListPayPlanexcp
  
        [OperationContract]
        DataTable ListSettleMonth();//NUNIT:UMSShared.IntegrationTests.Companies.DropDownContainerCompanyUtilities.ListSettleMonth
  
        [OperationContract]
        DataTable ListSettleType();//NUNIT:UMSShared.IntegrationTests.Companies.DropDownContainerCompanyUtilities.ListSettleType
  
        [OperationContract]
        DataTable ListTaxFilter();//NUNIT:UMSShared.IntegrationTests.Companies.DropDownContainerCompanyUtilities.ListTaxFilter
  
        [OperationContract]
        DataTable ListTaxTypes(int companyID);//NUNIT:UMSShared.IntegrationTests.Companies.DropDownContainerCompanyUtilities.ListTaxTypes
  
        [OperationContract]
        DataTable ListCompanyTaxTypes(int companyID);//NUNIT:UMSShared.IntegrationTests.Companies.DropDownContainerCompanyUtilities.ListCompanyTaxTypes

        [OperationContract]
        DataTable ListSlipTypeDetail(int slipTypeID, int companyId);
            
        [OperationContract]
        DataTable FilterPaymentPlan(string xmlString);   // /* ConIndex-3470 */
                                   
        [OperationContract]
        DataTable FilterTax(string xmlString);   // /* ConIndex-3480 */
                                   
        #endregion
        #region CompanyUtilitiesList
        // Primary class on index [ICompanyUtils/3375]
        [OperationContract]
        DataSet ListDepositDetails(int DepositID, int companyID);   // /* ConIndex-3380 */

        [OperationContract]//NUNIT:UMSShared.IntegrationTests.Companies.CompanyUtilities.GetServiceApplyOrder
        DataTable GetServiceApplyOrder(int feeTypeId, int companyId);

        #endregion

        #region PreviouslyStoredProcs
        // Primary class on index [ICompanyUtils/3107]
        [OperationContract]
        DataSet CompanyPrePopulate();

        [OperationContract]
        DataSet NSFPrePopulate(int companyID);

        [OperationContract]
        DataSet TaxPrePopulate(int companyID);

        [OperationContract]
        DataSet PayoffPrePopulate(int companyID);

        [OperationContract]
        DataSet PayoffPropertyPrePopulate(int CompanyID, int PropertyID);

        [OperationContract]
        DataSet DepositPrePopulate(int companyID);

        [OperationContract]
        DataSet PaymentPrePopulate();

        [OperationContract]
        DataSet DelinquencyPrePopulate(int companyID);

        [OperationContract]
        DataSet MiscellaneousFeePrePopulate(int companyID);
        #endregion

        [OperationContract]
        DataTable GetDistinctService(string strXml);
        [OperationContract]
        DataTable GetDistinctConservationAllocationTypes(string strXml);
        [OperationContract] 
        DataTable GetDistinctRateCode(int ServiceID, int LimitOption, string strXml);
        [OperationContract]
        DataTable GetNewRateCode(int LimitOption, int RateID, string strXml, int ServiceID);

        /// <summary>
        /// Fetches list of pay methodss
        /// </summary>
        /// <returns>DataTable</returns>
        //NUNIT:UMSShared.IntegrationTests.Companies.CompanyUtilities.CuIsDlgService.ListPayMethod
        [OperationContract]
        DataTable ListPayMethod();
             
        /// <summary>
        /// Gets list of convenience fees for the company
        /// </summary>
        /// <returns>DataTable</returns>
        //NUNIT:UMSShared.IntegrationTests.Companies.CompanyUtilities.CuIsDlgService.FetchConvenienceFeeDtls
        [OperationContract]
        DataTable FetchConvenienceFeeDtls(int companyID);

        /// <summary>
        /// Gets convenience fee details
        /// </summary>
        /// <returns>DataTable</returns>
        //NUNIT:UMSShared.IntegrationTests.Companies.CompanyUtilities.CuIsDlgService.FetchConvFeeDtls
        [OperationContract]
        DataTable FetchConvFeeDtls(int ConvFeeID);

        /// <summary>
        /// Fetches list of convenience fee details for a pay method for a company
        /// </summary>
        /// <returns>DataTable</returns>
        //NUNIT:UMSShared.IntegrationTests.Companies.CompanyUtilities.CuIsDlgService.FetchConvFeeDtlsForPayMethod
        [OperationContract]
        DataTable FetchConvFeeDtlsForPayMethod(int PayMethodID, int companyID);
        
        /// <summary>
        /// Gets temperature details for the company
        /// </summary>
        /// <returns>DataTable</returns>
        //NUNIT:UMSShared.IntegrationTests.Companies.CompanyUtilities.CuIsDlgService.FetchTemperatureDetails
        [OperationContract]
        DataTable FetchTemperatureDetails(int TempID);

        [OperationContract]
        DataTable FetchTemperaturesForDateRange(int CompanyID, DateTime dtFrom, DateTime dtTo);

        [OperationContract]
        decimal FetchTemperatureAverageForDateRange(DateTime dtFrom, DateTime dtTo);

        [OperationContract]
        DataTable ListCompanyNotesFilter();

        [OperationContract]
        DataTable ListAllCycle(string companyID);

        [OperationContract]//NUNIT:UMSShared.IntegrationTests.Companies.CompanyUtilities.ListAllRoute
        DataTable ListAllRoute(string companyID);

        [OperationContract]//NUNIT:UMSShared.IntegrationTests.Companies.CompanyUtilities.ListAllCommunity
        DataTable ListAllCommunity(string companyID);

        /// <summary>
        /// Fetches E-Bill Types
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable ListEBillTypes();

        [OperationContract]
        DataTable ListEBillPasswordTypes();

        [OperationContract]
        DataTable FetchExceptionCondition();

        [OperationContract]
        DataTable FetchOpenCustomerArrangement(int CompanyID);

        [OperationContract]
        DataTable FetchDelinquencyTypesForPaymentArrangement();

        [OperationContract]
        bool IsPaymentArrangementEnabled(int CompanyID);

        #region FeeDistributions
        /// <summary>
        /// Fetches the list of fee distributions
        /// </summary>
        /// <returns>DataTable</returns>
        [OperationContract]
        DataTable ListFeeDistributions();

        /// <summary>
        /// Fetches the distribution types
        /// </summary>
        /// <returns>ModelCollection</returns>
        [OperationContract]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.DistributionType> ListDistributionTypes();
        #endregion

     /// <summary>
     /// Company Limit Details
     /// </summary>
     /// <param name="CompanyID"></param>
     /// <returns>CompanyLimitDetails</returns>
     [OperationContract]
     CompanyLimitDetails GetCompanyLimitDetails(int CompanyID);

     /// <summary>
     /// Gets a list of payment methods for the company
     /// </summary>
     /// <param name="CompanyID">int</param>
     /// <returns>ModelCollection</returns>
     [OperationContract]
     ModelCollection<PaymentMethod> GetCompanyPaymentMethods(int CompanyID);

     [OperationContract]
     ModelCollection<PaymentMethod> GetCompanyPaymentMethodsForProperty(int CompanyID, int? PropertyID);

     /// <summary>
     /// Gets a list of ACH types
     /// </summary>
     /// <returns>ModelCollection</returns>
     [OperationContract]
     ModelCollection<ACHType> ListACHTypes();

     /// <summary>
     /// Gets the company post date range
     /// </summary>
     /// <returns></returns>
     [OperationContract]
     PostDateRange GetCompanyPostDateRange(int CompanyID);

     [OperationContract]
     ModelCollection<SLIPType> GetLateFeeTypes();

     /// <summary>
     /// Sets the company post date range
     /// </summary>
     /// <returns></returns>
     [OperationContract]
     void SetCompanyPostDateRange(int companyID, DateTime fromDate, DateTime toDate, int userIDNo);

     /// <summary>
     /// Gets a list of deposit codes
     /// </summary>
     /// <returns>DepositCodePreRequisiteWrapper</returns>
     [OperationContract]
     DepositCodePreRequisiteWrapper PrePopulateDepositCode(int companyID);

     /// <summary>
     /// Gets a list of deposit categories
     /// </summary>
     /// <returns>ModelCollection</returns>
     [OperationContract]
     ModelCollection<DepositCategory> ListDepositCategories();

     /// <summary>
     /// Returns a list of registration options
     /// </summary>
     [OperationContract]
     ModelCollection<PortalRegistrationOption> ListRegistrationOptions();

     [OperationContract]
     void PersistCompanyEbillOption(int companyID, int ebillTypeID, int? ebillPasswordTypeID, int userAltered, byte[] companyVersionNo);

     #region ServiceFeeThresholdCalculationTypes
     /// <summary>
     /// Fill the ServiceFeeThresholdCalculationType Combo Box..
     /// </summary>
     [OperationContract]
     DataTable ListServiceFeeThresholdCalculationType();
     #endregion
    }
}
