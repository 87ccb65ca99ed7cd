/*
 * Gives the IPaymentsUtils contract a client type by deriving from
 * WcfChannelFactoryBase<IPaymentsUtils>. It declares only constructors, so calls, state and
 * settings come from the base class.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class PaymentsUtilsClient : WcfChannelFactoryBase<IPaymentsUtils>
    {
        #region Ctor
        /// <summary>
        /// Each constructor hands its arguments unchanged to the base constructor with the matching
        /// parameters.
        /// </summary>
        public PaymentsUtilsClient()
        {
        }

        public PaymentsUtilsClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public PaymentsUtilsClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public PaymentsUtilsClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public PaymentsUtilsClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
