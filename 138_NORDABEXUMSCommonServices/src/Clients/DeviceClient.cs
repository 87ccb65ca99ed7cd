/*
 * Client type for the IDevice contract, derived from WcfChannelFactoryBase<IDevice> with no
 * members besides constructors. All behavior after construction therefore comes from the base
 * class.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class DeviceClient : WcfChannelFactoryBase<IDevice>
    {
        #region Ctor
        public DeviceClient()
        {
        }

        public DeviceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public DeviceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public DeviceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Takes the binding and address directly rather than looking up a named endpoint
        /// configuration entry.
        /// </summary>
        public DeviceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
