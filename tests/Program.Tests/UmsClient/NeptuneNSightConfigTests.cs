using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Shared.Models.Inventory;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class NeptuneNSightConfigTests
    {
        // An endpoint typed with its scheme is kept without it, the scheme choosing the binding;
        // an unknown scheme is dropped and the binding stays.
        [Fact]
        public void EndpointSchemeSetsTheBindingAndIsStripped()
        {
            var model = new NeptuneNSightConfig { SiteID = "42" };
            var vm = new NeptuneNSightConfigViewModel(model);

            vm.WebServiceEndpoint = "HTTPS://nsight.local/api";
            Assert.Equal("nsight.local/api", model.WebServiceEndpoint);
            Assert.Equal(NeptuneNSightConfigViewModel.Bindings.Https, vm.SelectedBinding);

            vm.WebServiceEndpoint = "ftp://other.local";
            Assert.Equal("other.local", model.WebServiceEndpoint);
            Assert.Equal(NeptuneNSightConfigViewModel.Bindings.Https, vm.SelectedBinding);
        }
    }
}
