/*
 * Declares the WCF service contract for the RUBS report export. One operation takes a property ID
 * and a bill history ID and returns an int. The other four operations each take a processID.
 */
using System.ServiceModel;

using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;

using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Common.RUBSReportModule
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath(RubsReportConstants.ServicePath)]
    [ExceptionMarshallingBehavior]
    public interface IRUBSReportExport
    {
        [OperationContract]
        int ExportRUBSReport(int propertyID, int propertyBillHistoryID);

        [OperationContract]
        int GetTotalRecords(int processID);

        [OperationContract]
        int QueryStatus(int processID);

        [OperationContract]
        string GetExportData(int processID);

        [OperationContract]
        void ReleaseProcess(int processID);
    }

    public static class RubsReportConstants
    {
        /// <summary>
        /// The WcfServicePath attribute on the contract reads this value, and attribute arguments
        /// must be compile-time constants, so it has to stay const.
        /// </summary>
        public const string ServicePath = "rubsreportexport";
    }
}
