/*
 * Gives the ICompany contract a client type by deriving from WcfChannelFactoryBase<ICompany>.
 * Nothing beyond constructors is declared, so the base class provides all other behavior.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class CompanyClient : WcfChannelFactoryBase<ICompany>
    {
        #region Ctor
        public CompanyClient()
        {
        }

        public CompanyClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public CompanyClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public CompanyClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// This overload takes a binding and address directly rather than a configured endpoint
        /// name.
        /// </summary>
        public CompanyClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
