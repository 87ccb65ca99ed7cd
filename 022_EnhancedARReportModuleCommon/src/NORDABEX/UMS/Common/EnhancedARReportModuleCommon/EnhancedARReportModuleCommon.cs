/*
 * Declares a WCF service contract with one operation that returns a DataSet for a company ID, plus
 * shared string constants: the endpoint site name used by the contract's path attribute and two
 * schema-qualified stored procedure names.
 */
using System.Data;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Common.EnhancedARReportModule;

namespace NORDABEX.UMS.Common.EnhancedARReportModuleCommon
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath(EnhancedARReportConstants.EndPointSite)]
    [ExceptionMarshallingBehavior]
    public interface IEnhancedARReport
    {
        /// <summary>
        /// The contract does no range check on the company ID.
        /// </summary>
        [OperationContract]
        DataSet PrePopulateEnhancedARReport(int companyID);
    }

}

namespace NORDABEX.UMS.Common.EnhancedARReportModule
{
    public class EnhancedARReportConstants 
    {
        public const string EndPointSite = "EnhancedARReportModule";
        public const string SP_CUSIP_PREPOPULATEENHANCEDARREPORT_RD = "[dbo].[cusip_PrePopulateEnhancedARReport_rd]";
        public const string SP_CUSIP_ENHANCEDARREPORT_RPT = "[dbo].[cusip_EnhancedARReport_rpt]";
    }

}
