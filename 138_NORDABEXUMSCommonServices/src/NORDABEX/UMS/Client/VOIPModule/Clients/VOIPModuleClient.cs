/*
 * Gives the IVOIPModule contract a client type by deriving from
 * WcfChannelFactoryBase<IVOIPModule>, imported here from the common services clients namespace. It
 * declares nothing but constructors, so all behavior after construction comes from the base class.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Common.Services.Clients;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.VOIPModule.Clients
{
    public class VOIPModuleClient : WcfChannelFactoryBase<IVOIPModule>
    {
        #region Ctor
        /// <summary>
        /// Each constructor passes its arguments unchanged to the base constructor with the same
        /// parameter list.
        /// </summary>
        public VOIPModuleClient()
        {
        }

        public VOIPModuleClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public VOIPModuleClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public VOIPModuleClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public VOIPModuleClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
