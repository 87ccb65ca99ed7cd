/*
 * Derives a client type for the ICodeLibraryUtils contract from
 * WcfChannelFactoryBase<ICodeLibraryUtils>. It has no members of its own besides constructors, so
 * the base class supplies everything else.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class CodeLibraryUtilsClient : WcfChannelFactoryBase<ICodeLibraryUtils>
    {
        #region Ctor
        public CodeLibraryUtilsClient()
        {
        }

        public CodeLibraryUtilsClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public CodeLibraryUtilsClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public CodeLibraryUtilsClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Accepts a binding and an address object directly instead of naming an endpoint
        /// configuration entry.
        /// </summary>
        public CodeLibraryUtilsClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
