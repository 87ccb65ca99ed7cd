/*
 * Names a client type for the ICReports contract by deriving from
 * WcfChannelFactoryBase<ICReports>. It contributes only constructors, so everything else comes
 * from the base class.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class CReportsClient : WcfChannelFactoryBase<ICReports>
    {
        #region Ctor
        public CReportsClient()
        {
        }

        public CReportsClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public CReportsClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public CReportsClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// This overload uses an explicit binding and endpoint address rather than a named endpoint
        /// configuration entry.
        /// </summary>
        public CReportsClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
