using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using System.Windows.Forms;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Client
{
    /// <summary>
    /// Provides the provider implementations for the clients. The external provider
    /// is exported in order to be discovered during runtime via the MEF.
    /// </summary>
    [ExternalInterfaceProviderExportAttribute(typeof(IAMSClientProvider), new string[] { "TwilioVoice" })]
    public class TwilioVoiceClientProvider : IAMSClientProvider
    {
        /// <summary>
        /// Processes the ams.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="inObj">The in object.</param>
        /// <param name="enmAMSType">Type of the enm ams.</param>
        /// <param name="enmExportType">Type of the enm export.</param>
        /// <param name="markAsPrinted">if set to <c>true</c> [mark as printed].</param>
        /// <returns></returns>
        public ModelCollection<AmsError> ProcessAMS(System.Windows.Forms.IWin32Window owner, object inObj, NORDABEX.UMS.Shared.Models.AMS.AMSType enmAMSType, AMSExportType enmExportType, bool markAsPrinted)
        {
            // Processing is not done here; the arguments go unchanged to the shared
            // AmsClientHelper.
            return AmsClientHelper.ProcessAMS(owner, inObj, enmAMSType, enmExportType, markAsPrinted);
        }

        /// <summary>
        /// Configures the ams.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="amsType">Type of the ams.</param>
        /// <returns></returns>
        public bool? ConfigureAMS(IWin32Window owner, AMSType amsType)
        {
            // The AMS type is ignored; every type opens the same configuration screen, and its
            // bool? result is returned as is.
            return Controllers.TwilioVoiceConfigController.Show(owner);
        }

        /// <summary>
        /// Gets the provider capabilities.
        /// </summary>
        /// <param name="amsType">Type of the ams.</param>
        /// <returns></returns>
        public AmsProviderCapabilities GetProviderCapabilities(AMSType amsType)
        {
            // Capabilities are fetched from the service on every call and are not cached here, so
            // each call makes one WCF round trip.
            return WcfFactoryController.Invoke<IAMSService, AmsProviderCapabilities>(ams => ams.GetProviderCapabilities(amsType));
        }
    }
}
