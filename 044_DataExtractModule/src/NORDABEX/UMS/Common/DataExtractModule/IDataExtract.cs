/*
 * Declares the WCF contract for the data-extract service, hosted under the DataExtractModule site
 * path with exception marshalling. Every operation returns a DataTable. The enum selects how an
 * extract is limited.
 */
using System.Data;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Common.DataExtractModule.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Common.DataExtractModule
{
    /// <summary>
    /// None comes first, so it is the default value 0 when Option is never set.
    /// </summary>
    public enum DataExtractOptions
    {
        None ,
        MeterSize,
        Manufacturer,
        InstallationDate,
    }

    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath(DataExtractConstants.EndPointSite)]
    [ExceptionMarshallingBehavior]
    public interface IDataExtract
    {
        [OperationContract]
        DataTable ListDataExtractFields();

        [OperationContract]
        DataTable ExtractData(DataExtractLimitOption l);

        [OperationContract]
        DataTable ListUDCFields(int companyID);
    }
}
