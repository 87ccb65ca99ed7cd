/*
 * Derives a client type for the IDeviceUtils contract from WcfChannelFactoryBase<IDeviceUtils>. It
 * adds only constructors, so everything else is the base class's.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class DeviceUtilsClient : WcfChannelFactoryBase<IDeviceUtils>
    {
        #region Ctor
        /// <summary>
        /// Every constructor forwards its arguments unchanged to the base constructor with the same
        /// parameter list.
        /// </summary>
        public DeviceUtilsClient()
        {
        }

        public DeviceUtilsClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public DeviceUtilsClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public DeviceUtilsClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public DeviceUtilsClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
