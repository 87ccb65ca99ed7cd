/*
 * Gives the IAMSService contract from the AMS external interfaces a named client type by deriving
 * from WcfChannelFactoryBase<IAMSService>. It declares no members of its own, so everything beyond
 * construction comes from that base class.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class AMSServiceClient : WcfChannelFactoryBase<IAMSService>
    {
        #region Ctor
        /// <summary>
        /// Each constructor only forwards its arguments to the base constructor with the same
        /// parameter list.
        /// </summary>
        public AMSServiceClient()
        {
        }

        public AMSServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public AMSServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public AMSServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public AMSServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
