/*
 * Declares the WCF contract for property lookups: filter lists, property listings, prepopulation
 * sets, billing details, and service and code lists. Every operation returns a DataTable or
 * DataSet except ListPropertyByCompanyID, which returns typed Property models.
 */
using System;
using System.Data;
using System.ServiceModel;

using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
    [ServiceContract( Namespace = "NORDABEX.UMS.Interfaces" )]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath( "propertyutils" )]
    public interface IPropertyUtils
    {
        [OperationContract]
        DataTable ListPropertyFilter();
        [OperationContract]
        DataTable ListProperty(string inXML);
        /// <summary>
        /// userId is nullable, so a caller may pass null instead of a user, and the contract itself
        /// gives that case no meaning.
        /// </summary>
        [OperationContract]
        ModelCollection<Property> ListPropertyByCompanyID(int companyId, int? userId);
        [OperationContract]
        DataSet PrePopulateProperty(int companyID);
        [OperationContract]
        DataTable ListAvailableProperties(int companyID, int ManagerID);
        [OperationContract]
        DataSet PrePopulateApprovalManager(int companyID);
        [OperationContract]
        DataSet PrePopulatePropertyBillInfo(int propertyID);
        [OperationContract]
        DataTable GetPropertyDetails(int propertyID);
        /// <summary>
        /// isLimitDates is a separate flag next to the two dates, and because DateTime is not
        /// nullable, callers must pass both dates even when the flag is false.
        /// </summary>
        [OperationContract]
        DataSet GetPropertyBillHistoryInfo(int propertyID, DateTime fromDate, DateTime throughDate, bool isLimitDates);
        [OperationContract]
        DataTable GetPropertyTranCodes(int propertyID);
        [OperationContract]
        DataTable ListExistingServices( int CompanyID, int PropertyID );
        [OperationContract]
        DataTable ListPropertyServiceDtls(int CompanyID, int PropertyID );
        [OperationContract]
        DataTable ListServiceRates(int serviceID);
        [OperationContract]
        DataTable ListSlipCodes(int companyId);
        [OperationContract]
        DataTable ListCodeOverrideTypes();
        [OperationContract]
        DataSet PrePopulateCodeType();
        [OperationContract]
        DataTable ListCommunityReasonCodes(int companyID, int propertyID);
        [OperationContract]
        DataTable ListAssocMiscFeeCodeAmount(int LocationID, int CompanyID);
        [OperationContract]
        DataTable GetLocationPropertyDetails(int LocationID); 
    }
}
