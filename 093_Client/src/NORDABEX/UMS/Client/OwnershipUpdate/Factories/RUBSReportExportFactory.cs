#region Namespaces

using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using NORDABEX.UMS.Common.RUBSReportModule;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

#endregion
namespace NORDABEX.UMS.Client.OwnershipUpdate.Factories
{
#region Class Definition

#region Type : RUBSReportExportFactory

/// <summary>
/// Class to define a type of RUBSReportExport.
/// </summary>
[Export(typeof(IRUBSReportExport))]
public class RUBSReportExportFactory : IRUBSReportExport
{
    #region Public Methods

    #region Method : ExportRUBSReport
    /// <summary>
    /// Defines method to export rubs report.
    /// </summary>
    /// <param name="propertyID"></param>
    /// <param name="propertyBillHistoryID"></param>
    /// <returns>Returns the result of the export. </returns>
    [DebuggerStepThrough]
    public int ExportRUBSReport(int propertyID, int propertyBillHistoryID)
    {
        return WcfFactoryController
                    .Invoke<IRUBSReportExport, int>
                        (o =>
                            o.ExportRUBSReport(propertyID, propertyBillHistoryID));
    }
    #endregion

    #region Method : GetTotalRecords
    /// <summary>
    /// Defines a method to get all the records
    /// </summary>
    /// <param name="processID"></param>
    /// <returns> Returns a count of all the records.</returns>
    [DebuggerStepThrough]
    public int GetTotalRecords(int processID)
    {
        // The processID passed here and to the other methods is not checked on this side; a value
        // the service does not recognise is only detected remotely.
        return WcfFactoryController
                    .Invoke<IRUBSReportExport, int>
                        (o =>
                            o.GetTotalRecords(processID));
    }
    #endregion

    #region Method : QueryStatus
    /// <summary>
    /// Defines a method to return the status of export rubs process.
    /// </summary>
    /// <param name="processID"></param>
    /// <returns>Returns the status of export rubs report</returns>
    [DebuggerStepThrough]
    public int QueryStatus(int processID)
    {
        // The status comes back as a bare int; its meaning is defined by the service, so callers
        // should compare against the same codes the service uses.
        return WcfFactoryController
                    .Invoke<IRUBSReportExport, int>
                        (o =>
                            o.QueryStatus(processID));
    }
    #endregion

    #region Method : GetExportData
    /// <summary>
    /// Defines a method to return the exported data
    /// </summary>
    /// <param name="processID"></param>
    /// <returns>Returns the exported data</returns>
    [DebuggerStepThrough]
    public string GetExportData(int processID)
    {
        // The whole export is returned as one string in a single call, so its size is bounded only
        // by the binding's message limits.
        return WcfFactoryController
                    .Invoke<IRUBSReportExport, string>
                        (o =>
                            o.GetExportData(processID));
    }
    #endregion

    #region Method : ReleaseProcess
    /// <summary>
    /// Defines a method to release the process.
    /// </summary>
    /// <param name="processID"></param>
    [DebuggerStepThrough]
    public void ReleaseProcess(int processID)
    {
        // Call this once the data has been read, since it is the only member here that ends a
        // process started by ExportRUBSReport.
        WcfFactoryController
            .Invoke<IRUBSReportExport>
                (o =>
                    o.ReleaseProcess(processID));
    }
    #endregion

    #endregion
}

#endregion

#endregion
}
