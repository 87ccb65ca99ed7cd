/*
 * Derives a client type for the IProcessUtils contract from WcfChannelFactoryBase<IProcessUtils>.
 * Apart from constructors it declares nothing, so the base class provides all other behavior.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class ProcessUtilsClient : WcfChannelFactoryBase<IProcessUtils>
    {
        #region Ctor
        /// <summary>
        /// Every constructor forwards its arguments to the base constructor with the same parameter
        /// list and does nothing else.
        /// </summary>
        public ProcessUtilsClient()
        {
        }

        public ProcessUtilsClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public ProcessUtilsClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ProcessUtilsClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ProcessUtilsClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
