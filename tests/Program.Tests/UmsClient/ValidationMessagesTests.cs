using NORDABEX.UMS.Client.ViewModels.Locations;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class ValidationMessagesTests
    {
        // A validation attribute reports its failure only through the message table entry its
        // exception name numbers: combining routes into one with a route number longer than the
        // six characters a route number holds is refused with the length check's message, and a
        // six-character number passes.
        [Fact]
        public void CombinedRouteNumberLongerThanSixCharactersIsRefused()
        {
            using (var vm = new CombineRoutesRequestVM())
            {
                vm.RouteNo = "1234567";

                Assert.True(vm.HasPropertyError("RouteNo"));
                Assert.Equal("Route number cannot be longer than 6 characters.", vm["RouteNo"]);

                vm.RouteNo = "123456";

                Assert.False(vm.HasPropertyError("RouteNo"));
            }
        }
    }
}
