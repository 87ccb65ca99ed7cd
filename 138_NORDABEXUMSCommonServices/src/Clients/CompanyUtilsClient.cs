/*
 * Client type for the ICompanyUtils contract, derived from WcfChannelFactoryBase<ICompanyUtils>.
 * It adds no members besides constructors, so all later behavior belongs to the base class.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class CompanyUtilsClient : WcfChannelFactoryBase<ICompanyUtils>
    {
        #region Ctor
        /// <summary>
        /// Each constructor only forwards its arguments to the base constructor that has the same
        /// parameters.
        /// </summary>
        public CompanyUtilsClient()
        {
        }

        public CompanyUtilsClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public CompanyUtilsClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public CompanyUtilsClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public CompanyUtilsClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
