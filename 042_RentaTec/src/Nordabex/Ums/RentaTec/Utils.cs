/*
 * Creates client proxies to the updater service over the named pipe configured in Settings.
 */
namespace Nordabex.Ums.RentaTec
{
    using System;
    using System.ServiceModel;

    public class Utils
    {
        public static INordabexUpdater ConnectPipe()
        {
            var uri = new Uri(new Uri(Settings.PipeBase, UriKind.Absolute), Settings.PipeName).ToString();
            var pipeFactory = new ChannelFactory<INordabexUpdater>(Settings.NetNamedPipeBinding, new EndpointAddress(uri));
            return pipeFactory.CreateChannel();
        }
    }
}
