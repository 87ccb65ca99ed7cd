/*
 * Holds one static dependency injection container built from a caller-supplied registration
 * callback, then resolves required services from it once initialized.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Nordabex.Ums.Client.ServiceProvider
{
    public static class ClientServiceProvider
    {
        private static IServiceProvider _serviceProvider;

        public static bool IsInitialized => (_serviceProvider != null);

        public static void InitializeProvider(Action<IServiceCollection> configureServices)
        {
            if (configureServices == null)
            {
                throw new ArgumentNullException(nameof(configureServices));
            }

            var serviceCollection = new ServiceCollection();
            configureServices(serviceCollection);
            // The provider is assigned only after the callback returns, and a second call replaces
            // the earlier provider.
            _serviceProvider = serviceCollection.BuildServiceProvider();
        }

        public static T GetRequiredService<T>()
        {
            // Checked first, so a call before initialization throws InvalidOperationException
            // instead of a null reference exception.
            if (!IsInitialized)
            {
                throw new InvalidOperationException("Service Provider is not initialized.");
            }
            return _serviceProvider.GetRequiredService<T>();
        }
    }
}
