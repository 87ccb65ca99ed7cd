/*
 * Client type for the IBillingUtils contract built on WcfChannelFactoryBase<IBillingUtils>. Apart
 * from its constructors it declares nothing, so its behavior is that of the base class.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class BillingUtilsClient : WcfChannelFactoryBase<IBillingUtils>
    {
        #region Ctor
        /// <summary>
        /// Each constructor forwards its arguments untouched to the base constructor with matching
        /// parameters.
        /// </summary>
        public BillingUtilsClient()
        {
        }

        public BillingUtilsClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public BillingUtilsClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public BillingUtilsClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public BillingUtilsClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
