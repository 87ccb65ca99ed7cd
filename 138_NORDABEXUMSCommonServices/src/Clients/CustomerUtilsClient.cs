/*
 * Client type for the ICustomerUtils contract built on WcfChannelFactoryBase<ICustomerUtils>. It
 * has no fields or methods of its own, so its behavior is inherited unchanged.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class CustomerUtilsClient : WcfChannelFactoryBase<ICustomerUtils>
    {
        #region Ctor
        /// <summary>
        /// All constructors hand their arguments, untouched, to the base constructor with the
        /// matching parameter list.
        /// </summary>
        public CustomerUtilsClient()
        {
        }

        public CustomerUtilsClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public CustomerUtilsClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public CustomerUtilsClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public CustomerUtilsClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
