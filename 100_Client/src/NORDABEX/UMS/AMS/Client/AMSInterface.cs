/*
 * Exposes the client-side AMS provider as an IAMSClientProvider export registered under the
 * PhoneTree and AlertWorks keys. Processing is handed straight to AmsClientHelper, while
 * capability queries go to IAMSService over WCF through WcfFactoryController.Invoke.
 */
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Windows.Forms;

namespace NORDABEX.UMS.AMS.Client
{
  [ExternalInterfaceProviderExport(typeof(IAMSClientProvider), "PhoneTree",
                                                               "AlertWorks")]
  public class AMSInterface : IAMSClientProvider
  {
    #region IAMSProvider Members

    #region IAMSProvider Methods
  

    public ModelCollection<AmsError> ProcessAMS(IWin32Window owner, object inObj, AMSType enmAMSType,
                                          AMSExportType enmExportType, bool markAsPrinted)
    {
      return AmsClientHelper.ProcessAMS(owner, inObj, enmAMSType, enmExportType, markAsPrinted);
    }

    public bool? ConfigureAMS(IWin32Window owner, AMSType AMSType)
    {
      // Always returns null, so callers get neither true nor false from this provider.
      return null;
    }

    public AmsProviderCapabilities GetProviderCapabilities(AMSType amsType)
    {
      // Invoke supplies the IAMSService instance to the lambda, which requests capabilities for
      // the given amsType.
      return WcfFactoryController.Invoke<IAMSService, AmsProviderCapabilities>(ams =>
      {
        return ams.GetProviderCapabilities(amsType);
      });
    }
    #endregion

    #endregion
  }
}
