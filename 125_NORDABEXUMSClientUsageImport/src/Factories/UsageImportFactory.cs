using NORDABEX.UMS.Common.UsageImport;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Diagnostics;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Data;

namespace NORDABEX.UMS.Client.UsageImport.Factories
{
    /// <summary>
    /// Implement IUsageImport
    /// </summary>
    [Export(typeof(IUsageImport))]
    public class UsageImportFactory : IUsageImport
    {
        /// <summary>
        /// Gets the number of Dials on the meter matching this serial number
        /// </summary>
        /// <param name="meterSerialNumber">Meter serial number to lookup</param>
        /// <param name="companyID">Current user company ID</param>
        /// <returns>Number of Dials on the meter</returns>
        [DebuggerStepThrough]
        public int GetNumDialsOnMeter(string meterSerialNumber, int companyID)
        {
            // Every member forwards its call to the remote IUsageImport service through
            // WcfFactoryController. DebuggerStepThrough makes the debugger step over these thin
            // wrappers.
            return WcfFactoryController.Invoke<IUsageImport,int>(o => o.GetNumDialsOnMeter(meterSerialNumber, companyID));
        }
        /// <summary>
        /// Save a usage override to the database
        /// </summary>
        /// <param name="usageOverrideAmount">Usage override amount</param>
        /// <param name="meterSerialNumber">Meter serial number</param> 
        [DebuggerStepThrough]
        public void UpdateUsageOverride(double usageOverrideAmount, string meterSerialNumber, int companyID, int userAltered)
        {
            // The companyID and userAltered values are passed through unchanged to the service.
            WcfFactoryController.Invoke<IUsageImport>( o => o.UpdateUsageOverride(usageOverrideAmount, meterSerialNumber, companyID, userAltered));
        }

        /// <summary>
        /// Return a list of usage overrides for the current company
        /// </summary>
        /// <param name="companyID">Current user company ID</param>
        /// <returns>List of usage overrides</returns>
        [DebuggerStepThrough]
        public DataTable GetUsageOverrides(int companyID)
        {
            return WcfFactoryController.Invoke<IUsageImport,DataTable>(o => o.GetUsageOverrides(companyID));
        }
   }
}
