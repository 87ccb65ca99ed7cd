/*
 * Client type for the ITaxCalculationService contract from the tax external interfaces, derived
 * from WcfChannelFactoryBase<ITaxCalculationService>. It adds no members beyond constructors, so
 * calls and settings come from the base class.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class ExternalTaxServiceClient : WcfChannelFactoryBase<ITaxCalculationService>
    {
        #region Ctor
        public ExternalTaxServiceClient()
        {
        }

        public ExternalTaxServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public ExternalTaxServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ExternalTaxServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Takes a binding and address directly rather than the name of an endpoint configuration
        /// entry.
        /// </summary>
        public ExternalTaxServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
