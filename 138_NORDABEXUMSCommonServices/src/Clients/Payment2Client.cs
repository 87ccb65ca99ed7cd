/*
 * Derives a client type for the IPayment2 contract from WcfChannelFactoryBase<IPayment2>. It
 * declares nothing but constructors, so the base class supplies all other behavior.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Common.Services.Clients
{
    public class Payment2Client : WcfChannelFactoryBase<IPayment2>
    {
        #region Ctor
        /// <summary>
        /// All constructors only pass their arguments to the base constructor with the same
        /// parameter list.
        /// </summary>
        public Payment2Client()
        {
        }

        public Payment2Client(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public Payment2Client(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public Payment2Client(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public Payment2Client(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }
        #endregion Ctor
    }
}
