/*
 * Hosts a small WCF echo service over BasicHttpBinding on a local port and calls it six times on
 * one channel. Each call runs inside its own OperationContextScope and adds a SessionContext
 * header carrying a different CompanyID. The service returns the CompanyID of
 * SessionContext.CurrentContext, or 0 when there is none. Getting 1 through 6 in order shows that
 * each request's server context comes from that request's own header.
 */
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using NORDABEX.UMS.Interfaces;
using Xunit;

namespace Program.Tests.Foundation
{
    public class ServerSessionHeaderTests
    {
        [ServiceContract]
        public interface ICompanyEcho
        {
            [OperationContract]
            int ActiveCompany();
        }

        public class CompanyEcho : ICompanyEcho
        {
            public int ActiveCompany() => SessionContext.CurrentContext?.CompanyID ?? 0;
        }

        [Fact]
        public void EachRequestSeesTheCompanyInItsOwnSessionHeader()
        {
            const string address = "http://localhost:18747/CompanyEcho";
            var host = new ServiceHost(typeof(CompanyEcho));
            host.AddServiceEndpoint(typeof(ICompanyEcho), new BasicHttpBinding(), address);
            host.Open();
            var factory = new ChannelFactory<ICompanyEcho>(new BasicHttpBinding(), address);
            try
            {
                var channel = factory.CreateChannel();
                var seen = Enumerable.Range(1, 6).Select(company =>
                {
                    // The scope ties the added header to this single call. The scope is disposed
                    // before the next company's header is added, so headers do not build up across
                    // calls.
                    using (new OperationContextScope((IContextChannel)channel))
                    {
                        OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader(
                            SessionContext.OPERATIONCONTEXT_HEADERNAME, SessionContext.OPERATIONCONTEXT_NAMESPACE,
                            new SessionContext { CompanyID = company, UserAltered = 9 }));
                        return channel.ActiveCompany();
                    }
                }).ToArray();

                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, seen);
            }
            finally
            {
                // Abort ends both sides without waiting, and unlike Close it does not throw if a
                // failed call left the channel faulted.
                factory.Abort();
                host.Abort();
            }
        }
    }
}
