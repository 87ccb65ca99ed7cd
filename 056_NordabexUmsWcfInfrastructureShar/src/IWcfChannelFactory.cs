/*
 * Channel factory contract that also exposes its service endpoint and a typed CreateChannel.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Nordabex.Ums.Wcf.Infrastructure.Shared
{
    public interface IWcfChannelFactory<T> : IChannelFactory<T>
    {
        ServiceEndpoint Endpoint { get; }

        T CreateChannel();
    }
}
