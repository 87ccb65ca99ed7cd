/*
 * Checks how UmsWcfConfiguration sets up a WCF client for the server-license contract. The
 * configuration supplies the binding and the endpoint address derived from its base address, and
 * the client is built from those. ConfigureOperation is then run over each operation of the
 * client's contract before any channel is made. Neither test sends a call.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using NORDABEX.UMS.Common.Services;
using NORDABEX.UMS.Common.Services.Clients;
using NORDABEX.UMS.Common.Services.Interfaces;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Wcf.Behaviors;
using Xunit;

namespace Program.Tests.ViewModels
{
    public class WcfClientTests
    {
        // The client settings hand UmsWcfConfiguration the server's base address and binding; this
        // one points at this machine.
        private const string ServerBaseAddress = "http://localhost:18731/Ums";

        [Fact]
        public void ClientBuildsChannelToServiceAddressUnderTheConfiguredBase()
        {
            var config = new UmsWcfConfiguration(ServerBaseAddress, new BasicHttpBinding());
            IWcfClient<IServerLicense> client = new ServerLicenseClient(config.GetBinding<IServerLicense>(), config.GetEndpointAddress<IServerLicense>());
            foreach (OperationDescription operation in client.Endpoint.Contract.Operations)
                config.ConfigureOperation(operation);

            IServerLicense channel = client.CreateChannel();
            try
            {
                // The expected address is the configured base with a serverlicense segment added.
                Assert.Equal(new Uri("http://localhost:18731/Ums/serverlicense"), ((IClientChannel)channel).RemoteAddress.Uri);
            }
            finally
            {
                ((IClientChannel)channel).Abort();
            }
        }

        [Fact]
        public void ConfigurationGivesEveryOperationTheDateBehaviourAndOneSharedSurrogate()
        {
            var config = new UmsWcfConfiguration(ServerBaseAddress, new BasicHttpBinding());
            IWcfClient<IServerLicense> client = new ServerLicenseClient(config.GetBinding<IServerLicense>(), config.GetEndpointAddress<IServerLicense>());

            foreach (OperationDescription operation in client.Endpoint.Contract.Operations)
            {
                // .NET's contract description gives every operation a serializer behaviour; Mono's
                // leaves it out, so it is put in as .NET has it.
                if (operation.Behaviors.Find<DataContractSerializerOperationBehavior>() == null)
                    operation.Behaviors.Add(new DataContractSerializerOperationBehavior(operation));

                config.ConfigureOperation(operation);
                // A second pass must not add the behaviour twice.
                config.ConfigureOperation(operation);
            }

            // After configuring, the configuration holds one surrogate, and every operation's
            // serializer must point at that same instance rather than a copy of its own.
            Assert.NotNull(config.Surrogate);
            foreach (OperationDescription operation in client.Endpoint.Contract.Operations)
            {
                // Exactly one date behaviour per operation shows the repeated ConfigureOperation
                // call added nothing new; the object-graph limit must be raised to int.MaxValue.
                Assert.Single(operation.Behaviors.FindAll<DateTimeParameterOperationBehavior>());
                var serializer = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                Assert.Equal(int.MaxValue, serializer.MaxItemsInObjectGraph);
                Assert.Same(config.Surrogate, serializer.DataContractSurrogate);
            }
        }
    }
}
