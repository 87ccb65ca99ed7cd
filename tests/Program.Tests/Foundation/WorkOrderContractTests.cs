/*
 * Serializes a WorkOrderProvider, typed with a module's Configuration class, as object. The only
 * known types used are those from the ServiceKnownType attributes declared on IWorkOrderService.
 * The test then checks that it deserializes as the same closed generic type, with its name, base
 * URL and user number intact.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.Shared.Models;
using Xunit;

namespace Program.Tests.Foundation
{
    public class WorkOrderContractTests
    {
        // SaveConfiguration takes the provider's configuration as object: only the contract's known
        // types let a module's configuration (here Cartegraph's, from 026) cross the wire typed.
        [Fact]
        public void ModuleConfigurationSentAsObjectComesBackTyped()
        {
            // When a graph is serialized as object, DataContractSerializer refuses any runtime
            // type it does not know. A missing ServiceKnownType entry on the contract therefore
            // makes WriteObject fail here.
            var knownTypes = typeof(IWorkOrderService).GetCustomAttributes<ServiceKnownTypeAttribute>().Select(a => a.Type);
            var serializer = new DataContractSerializer(typeof(object), knownTypes);
            var sent = new WorkOrderProvider<NORDABEX.UMS.Cartegraph.Shared.Configuration>
            {
                ConfigurationName = "Main",
                ServiceOrderProviderConfiguration = new NORDABEX.UMS.Cartegraph.Shared.Configuration { BaseUrl = "http://localhost/cg", UserIDNo = 7 }
            };

            object back;
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, sent);
                stream.Position = 0;
                back = serializer.ReadObject(stream);
            }

            // IsType demands this exact closed generic type, so getting back a base type or an
            // untyped form fails the test.
            var provider = Assert.IsType<WorkOrderProvider<NORDABEX.UMS.Cartegraph.Shared.Configuration>>(back);
            Assert.Equal("Main", provider.ConfigurationName);
            Assert.Equal("http://localhost/cg", provider.ServiceOrderProviderConfiguration.BaseUrl);
            Assert.Equal(7, provider.ServiceOrderProviderConfiguration.UserIDNo);
        }
    }
}
