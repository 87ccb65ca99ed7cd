/*
 * WCF service contract whose path comes from ParcelInfoExportConstants.ServicePath.
 * ExportParcelInfo takes a filter string and returns an int, and the other four operations each
 * take an integer process ID.
 */
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;


namespace NORDABEX.UMS.Common.ParcelInfoExportModule
{
    /// <summary>
    /// This Namespace value sets the XML namespace of the contract's messages.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath(ParcelInfoExportConstants.ServicePath)]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    public interface IParcelInfoExport
    {
        [OperationContract]
        int ExportParcelInfo(string filterData);

        [OperationContract]
        int GetTotalRecords(int processID);

        [OperationContract]
        int QueryStatus(int processID);

        [OperationContract]
        string GetExportData(int processID);

        [OperationContract]
        void ReleaseProcess(int processID);
    }
}
