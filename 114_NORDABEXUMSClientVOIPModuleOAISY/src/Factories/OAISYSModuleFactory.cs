/*
 * Client-side IOAISYSModule exported through MEF, so callers can use the module interface without
 * handling the WCF channel themselves. Each of its three methods forwards the same call to the
 * remote service through WcfFactoryController.Invoke. Because of DebuggerStepThrough, the debugger
 * steps over these members.
 */
using NORDABEX.UMS.Common.VOIPModule.OAISYS.Interfaces;
using NORDABEX.UMS.Common.VOIPModule.OAISYS.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.ComponentModel.Composition;

namespace NORDABEX.UMS.Client.VOIPModule.OAISYS.Factories
{
  [Export(typeof(IOAISYSModule))]
  [System.Diagnostics.DebuggerStepThrough]
  public class OAISYSModuleFactory : IOAISYSModule
  {
    public OAISYSConfigurationPrepopulate OAISYSConfigurationPrepopulate()
    {
      return WcfFactoryController.Invoke<IOAISYSModule, OAISYSConfigurationPrepopulate>(o => o.OAISYSConfigurationPrepopulate());
    }

    public OAISYSConfiguration GetConfiguration()
    {
      return WcfFactoryController.Invoke<IOAISYSModule, OAISYSConfiguration>(o => o.GetConfiguration());
    }

    public void SaveConfiguration(OAISYSConfiguration configuration)
    {
      WcfFactoryController.Invoke<IOAISYSModule>(o => o.SaveConfiguration(configuration));
    }
  }
}
