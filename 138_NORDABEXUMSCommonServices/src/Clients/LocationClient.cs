/*
 * Gives the ILocation contract a client type by deriving from WcfChannelFactoryBase<ILocation>.
 * Only constructors are declared, so calls, state and settings are the base class's.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class LocationClient : WcfChannelFactoryBase<ILocation>
    {
        #region Ctor
        /// <summary>
        /// Each constructor forwards its arguments untouched to the base constructor with matching
        /// parameters.
        /// </summary>
        public LocationClient()
        {
        }

        public LocationClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public LocationClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public LocationClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public LocationClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
