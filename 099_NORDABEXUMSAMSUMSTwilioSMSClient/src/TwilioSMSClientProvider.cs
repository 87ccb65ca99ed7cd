/*
 * Exposes Twilio SMS to the host as an AMS client provider, registered under the key "TwilioSMS".
 * Processing is passed straight to a shared helper. Configuration opens the configuration dialog
 * through its controller. Capabilities are fetched from the AMS service through a WCF invocation.
 */
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.Controllers;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Windows.Forms;

namespace NORDABEX.UMS.AMS.UMSTwilio.SMS.Client
{
    [ExternalInterfaceProviderExport(typeof(IAMSClientProvider), new string[]
    {
        "TwilioSMS"
    })]
    public class TwilioSMSClientProvider : IAMSClientProvider, IExternalInterfaceProvider
    {
        public ModelCollection<AmsError> ProcessAMS(IWin32Window owner, object inObj, AMSType enmAMSType, AMSExportType enmExportType, bool markAsPrinted)
        {
            // Passes every argument through unchanged; problems come back as the returned error
            // collection.
            return AmsClientHelper.ProcessAMS(owner, inObj, enmAMSType, enmExportType, markAsPrinted);
        }

        public bool? ConfigureAMS(IWin32Window owner, AMSType amsType)
        {
            // The AMS type is ignored, so the same configuration dialog opens for any type.
            return TwilioSMSConfigController.Show(owner);
        }

        public AmsProviderCapabilities GetProviderCapabilities(AMSType amsType)
        {
            // The requested AMS type is forwarded to the service, which decides the capabilities.
            return WcfFactoryController.Invoke((IAMSService ams) => ams.GetProviderCapabilities(amsType));
        }
    }
}
