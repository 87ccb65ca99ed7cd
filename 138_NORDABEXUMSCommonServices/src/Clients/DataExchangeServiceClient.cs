/*
 * Gives the IDataExchangeService2 contract from the data exchange external interfaces a client
 * type by deriving from WcfChannelFactoryBase<IDataExchangeService2>. It declares only
 * constructors, so the base class supplies calls, state and settings.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DataExchange;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class DataExchangeServiceClient : WcfChannelFactoryBase<IDataExchangeService2>
    {
        #region Ctor
        /// <summary>
        /// Each constructor passes its arguments straight to the base constructor with the same
        /// parameters; this one uses the base defaults.
        /// </summary>
        public DataExchangeServiceClient()
        {
        }

        public DataExchangeServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public DataExchangeServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public DataExchangeServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public DataExchangeServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
