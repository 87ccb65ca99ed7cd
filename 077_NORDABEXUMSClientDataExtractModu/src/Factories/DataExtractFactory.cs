/*
 * Client-side IDataExtract that passes each call as a lambda to WcfFactoryController.Invoke, which
 * runs it against an IDataExtract instance it supplies and returns the resulting DataTable. It is
 * exported through MEF under the IDataExtract contract, so importers of that contract can receive
 * this forwarder.
 */
using NORDABEX.UMS.Common.DataExtractModule;
using System.ComponentModel.Composition;
using System.Data;
using System.Diagnostics;

namespace NORDABEX.UMS.Client.DataExtractModule.Factories {
  [Export(typeof(IDataExtract))]
  public class DataExtractFactory : IDataExtract {
      /// <summary>
      /// DebuggerStepThrough makes the debugger step over these one-line forwards instead of into
      /// them.
      /// </summary>
      [DebuggerStepThrough]
      public DataTable ListDataExtractFields() {
          return Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController
            .Invoke<IDataExtract, DataTable>(o => o.ListDataExtractFields());
      }

      [DebuggerStepThrough]
      public DataTable ExtractData(NORDABEX.UMS.Common.DataExtractModule.Models.DataExtractLimitOption l) {
          return Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController
            .Invoke<IDataExtract, DataTable>(o => o.ExtractData(l));
      }

        [DebuggerStepThrough]
        public DataTable ListUDCFields(int companyID) {
          return Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController
            .Invoke<NORDABEX.UMS.Common.DataExtractModule.IDataExtract, DataTable>(o => o.ListUDCFields(companyID));
        }
    }
}
