/*
 * Client type for the IDocMgmtService contract from the document management provider interfaces,
 * built on WcfChannelFactoryBase<IDocMgmtService>. It declares nothing but constructors, so its
 * runtime behavior is entirely inherited.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
using NORDABEX.UMS.Common.Services.Clients;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class DocMgmtServiceClient : WcfChannelFactoryBase<IDocMgmtService>
    {
        #region Ctor
        public DocMgmtServiceClient()
        {
        }

        public DocMgmtServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public DocMgmtServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public DocMgmtServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// This overload uses an explicit binding and endpoint address instead of a named endpoint
        /// configuration entry.
        /// </summary>
        public DocMgmtServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
