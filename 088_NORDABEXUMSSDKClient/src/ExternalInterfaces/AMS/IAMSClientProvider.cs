/*
 * Declares the client contract for an AMS provider: process an input object by AMS and export
 * type, returning AmsError models; configure per AMS type; report capabilities.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using System.Windows.Forms;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS
{
    public interface IAMSClientProvider : IExternalInterfaceProvider
	{
		ModelCollection<AmsError> ProcessAMS(IWin32Window owner, object inObj, AMSType enmAMSType, AMSExportType enmExportType, bool markAsPrinted);

		bool? ConfigureAMS(IWin32Window owner, AMSType amsType);

		AmsProviderCapabilities GetProviderCapabilities(AMSType amsType);
	}
}
