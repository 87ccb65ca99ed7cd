using System;
using System.Globalization;
using Microsoft.Extensions.DependencyInjection;
using Nordabex.Ums.Client.ServiceProvider;
using Xunit;

namespace Program.Tests.Foundation
{
    public class ClientServiceProviderTests
    {
        // The splash screen sets the provider up once; the payment dashboard and the admin
        // commands then resolve their services from it.
        [Fact]
        public void GetRequiredService_IsRefusedBeforeSetup_AndResolvesWhatSetupRegistered()
        {
            Assert.False(ClientServiceProvider.IsInitialized);
            Assert.Throws<InvalidOperationException>(() => ClientServiceProvider.GetRequiredService<IFormatProvider>());

            ClientServiceProvider.InitializeProvider(services => services.AddSingleton<IFormatProvider>(CultureInfo.InvariantCulture));

            Assert.Same(CultureInfo.InvariantCulture, ClientServiceProvider.GetRequiredService<IFormatProvider>());
        }
    }
}
