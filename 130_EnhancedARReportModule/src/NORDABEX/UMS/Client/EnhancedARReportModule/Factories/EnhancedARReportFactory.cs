/*
 * Exposes the enhanced AR report contract to MEF importers, passing each call to
 * WcfFactoryController.Invoke, which runs the lambda on an IEnhancedARReport it supplies.
 */
using NORDABEX.UMS.Common.EnhancedARReportModuleCommon;
using System.ComponentModel.Composition;
using NORDABEX.UMS.Common.EnhancedARReportModuleCommon;
using System.Data;
using System.Diagnostics;
using Nordabex.Ums.Wcf.Infrastructure.Shared;


namespace NORDABEX.UMS.Client.EnhancedARReportModule.Factories
{
    /// <summary>
    /// Exported under the interface, so importers get this forwarding class without naming it.
    /// </summary>
    [Export(typeof(IEnhancedARReport))]
    public class EnhancedARReportFactory : IEnhancedARReport
    {
        #region WCF
        /// <summary>
        /// Stepping in the debugger skips this wrapper.
        /// </summary>
        [DebuggerStepThrough]
        public DataSet PrePopulateEnhancedARReport(int companyID)
        {
            // The lambda captures companyID and returns the DataSet unchanged.
            return WcfFactoryController.Invoke<IEnhancedARReport, DataSet>(o => o.PrePopulateEnhancedARReport(companyID));
        }
       
      
        #endregion
    }
}
