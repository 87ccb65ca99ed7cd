/*
 * Named client type for the IAdministration contract, derived from
 * WcfChannelFactoryBase<IAdministration> with no members of its own. All behavior after
 * construction therefore lives in the base class.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class AdministrationClient : WcfChannelFactoryBase<IAdministration>
    {
        #region Ctor
        /// <summary>
        /// Every constructor here passes its arguments unchanged to the matching base constructor.
        /// This one relies entirely on the base defaults.
        /// </summary>
        public AdministrationClient()
        {
        }

        public AdministrationClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public AdministrationClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public AdministrationClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public AdministrationClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
