/*
 * Exposes a typed WCF channel factory's endpoint and channel creation behind one interface.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace NORDABEX.UMS.Common.Services.Interfaces
{
    public interface IWcfClient<T> : IChannelFactory<T>
    {
        ServiceEndpoint Endpoint { get; }
        /// <summary>
        /// WcfChannelFactoryBase forwards this to ChannelFactory&lt;T&gt;.CreateChannel.
        /// </summary>
        T CreateChannel();
    }
}
