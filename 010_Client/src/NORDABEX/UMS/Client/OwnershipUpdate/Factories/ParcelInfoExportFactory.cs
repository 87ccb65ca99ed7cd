/*
 * Client-side IParcelInfoExport exported through MEF. None of its methods does any work of its
 * own: each forwards the identical call and its arguments to WcfFactoryController.Invoke, as a
 * lambda over the service interface, and returns whatever that call returns. The process ID
 * returned by ExportParcelInfo is what the other four methods take.
 */
using NORDABEX.UMS.Common.ParcelInfoExportModule;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.ComponentModel.Composition;
using System.Diagnostics;

namespace NORDABEX.UMS.Client.OwnershipUpdate.Factories
{
   [Export(typeof(IParcelInfoExport))]
   public class ParcelInfoExportFactory : IParcelInfoExport
   {
      /// <summary>
      /// DebuggerStepThrough makes the debugger skip these one-line forwarders when stepping.
      /// </summary>
      [DebuggerStepThrough]
      public int ExportParcelInfo(string filterData)
      {
         return WcfFactoryController.Invoke((IParcelInfoExport o) => o.ExportParcelInfo(filterData));
      }
      [DebuggerStepThrough]
      public int GetTotalRecords(int processID)
      {
         return WcfFactoryController.Invoke((IParcelInfoExport o) => o.GetTotalRecords(processID));
      }
      [DebuggerStepThrough]
      public int QueryStatus(int processID)
      {
         return WcfFactoryController.Invoke((IParcelInfoExport o) => o.QueryStatus(processID));
      }
      [DebuggerStepThrough]
      public string GetExportData(int processID)
      {
         return WcfFactoryController.Invoke((IParcelInfoExport o) => o.GetExportData(processID));
      }
      [DebuggerStepThrough]
      public void ReleaseProcess(int processID)
      {
         WcfFactoryController.Invoke((IParcelInfoExport o) => o.ReleaseProcess(processID));
      }
   }
}
