/*
 * Message inspector that rejects each incoming request when the UMS part of the server license is
 * missing or expired. It does this by throwing a FacadeException that carries a localized server
 * message. Otherwise the request passes through unchanged.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace NORDABEX.UMS.WcfExtensions.Licensing
{
    /// <summary>
    /// Represents the dispatcher inspector verifying the license.
    /// </summary>
    public class VerifyBaseLicenseDispatcherInspector: IDispatchMessageInspector
    {
        //----==== IDispatchMessageInspector implementation ----=====

        /// <summary>
        /// Called before the invoke.
        /// </summary>
        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            // This check comes first, so a server without a license reports ApplicationNotLicensed
            // even if the license is also expired.
            if (!Nordabex.Ums.Licensing.LicenseManager.ServerLicense.UmsLicense.IsLicensed) throw new ExceptionManager.FacadeException(FCL.Utils.Globalization.GetServerMessage(FCL.Utils.Enumerations.ServerExceptionName.ApplicationNotLicensed));
            if (Nordabex.Ums.Licensing.LicenseManager.ServerLicense.UmsLicense.IsExpired) throw new ExceptionManager.FacadeException(FCL.Utils.Globalization.GetServerMessage(FCL.Utils.Enumerations.ServerExceptionName.ApplicationLicenseExpired));
            // No correlation state is returned; BeforeSendReply does nothing with it or with the
            // reply.
            return null;
        }

        /// <summary>
        /// Called after the invoke.
        /// </summary>
        public void BeforeSendReply(ref Message reply, object correlationState)
        {
        }
    }
}
