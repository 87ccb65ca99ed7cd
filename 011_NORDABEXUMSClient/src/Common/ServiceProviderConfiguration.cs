/*
 * Registers dependency injection services: every concrete subclass of the listed view model base
 * types as transient, then LormeRexProvider as the scoped IDashboardProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels;
using Nordabex.Providers.Payments.Core.Abstractions;
using Nordabex.Providers.Payments.LormeRex;
using Microsoft.Extensions.DependencyInjection;

namespace NORDABEX.UMS.Client.Common
{
    public static class ServiceProviderConfiguration
    {
        public static void ConfigureServices(IServiceCollection serviceCollection)
        {
            // AddViewModels is an extension method called here as a plain static method, and it
            // returns the same collection so the scoped registration can chain onto it.
            AddViewModels(serviceCollection)
                .AddScoped<IDashboardProvider, LormeRexProvider>();
        }

        private static IServiceCollection AddViewModels(this IServiceCollection serviceCollection)
        {
            // Base types whose implementers get registered; adding a type here scans its assembly
            // as well.
            IEnumerable<Type> viewModelTypes = new[]
            {
                typeof(DashboardViewModelBase),
            };
            foreach (var viewModelType in viewModelTypes)
            {
                AddImplementerTypes(serviceCollection, viewModelType);
            }

            return serviceCollection;
        }

        private static IServiceCollection AddImplementerTypes(this IServiceCollection serviceCollection, Type baseType)
        {
            // Scans only the base type's own assembly. Each non-abstract type assignable to the
            // base, except the base itself, is registered as transient under its own concrete
            // type.
            foreach (var type in baseType.Assembly.GetTypes().Where(type => type != baseType && baseType.IsAssignableFrom(type) && !type.IsAbstract))
            {
                serviceCollection.AddTransient(type);
            }

            return serviceCollection;
        }
    }
}
