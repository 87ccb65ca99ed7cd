/*
 * Declares a WCF service contract with two operations: one returns a collection of UserDefinedCode
 * models for a company ID, and one returns a DataSet from XML limit options, ordering, a date
 * range and selected codes.
 */
using System.Data;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.GarronixUsageByBasinCommon
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath("GarronixUsageByBasin")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    public interface IGarronixUsageByBasin
    {
        [OperationContract]
        ModelCollection<UserDefinedCode> GetUserDefinedCodes(int companyID);
        [OperationContract]
        DataSet GetData(string limitOptionsXml, string orderBy, int limitOption, System.DateTime fromDate, System.DateTime toDate, ModelCollection<UserDefinedCode> includeUserDefinedCodes);
    }
}
