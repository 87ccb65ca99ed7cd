/*
 * Declares a WCF contract for tap fee reporting, on the same service path as ITapFee. Sort and
 * format choices are fetched per company as DataTables. Report options go in through
 * FetchTapFeeReportData, which returns an int. Totals, status and the result DataSet are each
 * requested by a process ID.
 */
using System.Data;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Common.TapFeeModule.Models;

namespace NORDABEX.UMS.Common.TapFeeModule
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath(TapFeeConstants.ServicePath)]
    [ExceptionMarshallingBehavior]
    public interface ITapFeeReport
    {
        [OperationContract]
        DataTable GetReportSortOptions(int companyID);

        [OperationContract]
        DataTable GetReportFormatOptions(int companyID);

        [OperationContract]
        int FetchTapFeeReportData(TapFeeReportOptions reportParams);

        [OperationContract]
        int GetTotalRecords(int processID);

        [OperationContract]
        int QueryStatus(int processID);

        [OperationContract]
        DataSet GetTapFeeReportData(int processID);
    }
}
