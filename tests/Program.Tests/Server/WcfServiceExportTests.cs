/*
 * Defines a sample service contract and a service marked for export, then checks three things:
 * that MEF discovery finds the service with its metadata, that the export attribute checks its
 * arguments, and how each binding type maps to a binding name and configuration name.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.ServiceModel;
using NORDABEX.UMS.Common.WcfServices;
using NORDABEX.UMS.Common.WcfServices.Interfaces;
using NORDABEX.UMS.Server.Services.Common;
using Xunit;

namespace Program.Tests.Server
{
    [ServiceContract]
    public interface IExportedSampleService
    {
        [OperationContract]
        string Ping();
    }

    /// <summary>
    /// The attribute takes the contract type and a base path; IWcfService is the type under which
    /// the service is discovered.
    /// </summary>
    [WcfServiceExport(typeof(IExportedSampleService), "sample")]
    public class ExportedSampleService : IExportedSampleService, IWcfService
    {
        public string Ping() { return "pong"; }
    }

    public class WcfServiceExportTests
    {
        [Fact]
        public void ServiceMarkedForExportIsFoundWithItsMetadata()
        {
            // The catalog holds only this one type, so Single() expects exactly one export.
            using (var container = new CompositionContainer(new TypeCatalog(typeof(ExportedSampleService))))
            {
                var export = container.GetExports<IWcfService, IWcfServiceMetadata>().Single();

                Assert.Equal("sample", export.Metadata.BasePath);
                Assert.Equal(typeof(IExportedSampleService), export.Metadata.ServiceContractType);
                // No override binding is given to the attribute, and the metadata then reports
                // (ServiceBindingType)(-1).
                Assert.Equal((ServiceBindingType)(-1), export.Metadata.OverrideBindingType);
                // Reading Value is what creates the service instance.
                Assert.IsType<ExportedSampleService>(export.Value);
            }
        }

        [Fact]
        public void ExportNeedsAServiceContractAndABasePath()
        {
            // string is not a service contract, so ArgumentException; an empty base path gives
            // ArgumentNullException even though it is not null.
            Assert.Throws<ArgumentException>(() => new WcfServiceExportAttribute(typeof(string), "sample"));
            Assert.Throws<ArgumentNullException>(() => new WcfServiceExportAttribute(typeof(IExportedSampleService), ""));
        }

        [Fact]
        public void SecureAndPlainBindingsShareABindingButNotAConfiguration()
        {
            // Http and Https share wsHttpBinding but have different configuration names; Tcp maps
            // to netTcpBinding and None has no mapping, so it throws.
            Assert.Equal("wsHttpBinding", UmsWcfConstants.GetBindingName(ServiceBindingType.Https));
            Assert.Equal(UmsWcfConstants.GetBindingName(ServiceBindingType.Http), UmsWcfConstants.GetBindingName(ServiceBindingType.Https));
            Assert.NotEqual(UmsWcfConstants.GetBindingConfigurationName(ServiceBindingType.Http), UmsWcfConstants.GetBindingConfigurationName(ServiceBindingType.Https));
            Assert.Equal("netTcpBinding", UmsWcfConstants.GetBindingName(ServiceBindingType.Tcp));
            Assert.Throws<NotImplementedException>(() => UmsWcfConstants.GetBindingName(ServiceBindingType.None));
        }
    }
}
