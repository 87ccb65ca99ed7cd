/*
 * Derives a client type for the IWorkOrderService contract from the work order external interfaces
 * from WcfChannelFactoryBase<IWorkOrderService>. It declares only constructors, so all behavior
 * after construction is inherited from the base class.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class ExternalWorkOrderServiceClient : WcfChannelFactoryBase<IWorkOrderService>
    {
        #region Ctor
        /// <summary>
        /// Every constructor passes its arguments unchanged to the base constructor with the same
        /// parameter list.
        /// </summary>
        public ExternalWorkOrderServiceClient()
        {
        }

        public ExternalWorkOrderServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public ExternalWorkOrderServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ExternalWorkOrderServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ExternalWorkOrderServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
