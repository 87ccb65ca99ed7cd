/*
 * Exposes the IvrTech AMS integration as an exported provider whose three methods each hand their
 * work to another component. Processing goes to AmsClientHelper, configuration goes to the IvrTech
 * configuration controller, and capability queries go to IAMSService through WcfFactoryController.
 * The class keeps no state, so its calls need no particular order.
 */
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using Nordabex.Ums.Ams.IvrTech.Client.Controllers;
using Nordabex.Ums.Ams.IvrTech.Client.Views;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Windows.Forms;

namespace Nordabex.Ums.Ams.IvrTech.Client
{
    /// <summary>
    /// Exports the class as an IAMSClientProvider tagged with the string IvrTech.
    /// </summary>
    [ExternalInterfaceProviderExport(typeof(IAMSClientProvider), new string[] { "IvrTech" })]
    public class IvrTechClientProvider : IAMSClientProvider, IExternalInterfaceProvider
    {
        public ModelCollection<AmsError> ProcessAMS(IWin32Window owner, object inObj, AMSType enmAMSType, AMSExportType enmExportType, bool markAsPrinted)
        {
            return AmsClientHelper.ProcessAMS(owner, inObj, enmAMSType, enmExportType, markAsPrinted);
        }

        public bool? ConfigureAMS(IWin32Window owner, AMSType AMSType)
        {
            // Only the owner reaches ConfigureIvrTech; the AMSType argument is not passed on.
            return IvrTechConfigurationController.ConfigureIvrTech(owner);
        }
        public AmsProviderCapabilities GetProviderCapabilities(AMSType amsType)
        {
            // Invoke supplies an IAMSService to the lambda, which passes amsType through, and
            // returns the lambda's AmsProviderCapabilities.
            return WcfFactoryController.Invoke<IAMSService, AmsProviderCapabilities>(ams => ams.GetProviderCapabilities(amsType));
        }
    }
}
