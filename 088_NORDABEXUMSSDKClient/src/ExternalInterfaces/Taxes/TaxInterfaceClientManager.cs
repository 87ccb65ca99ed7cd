/*
 * Routes geocoding requests for a company to a tax interface provider found at runtime through
 * MEF. The singleton builds a composition container over the loaded assemblies that carry
 * ExternalInterfaceClientAssemblyAttribute, and that container fills _providers with lazily
 * created providers and their export metadata. CanGeoCode and GeoCodeAddress each start by
 * fetching the company's active external tax provider configuration over WCF. They stop if there
 * is none or it is inactive, otherwise they pick the provider whose metadata lists the configured
 * name and forward the call to it.
 */
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.Shared.Models.Companies;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Interfaces;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.Taxes
{
    public class TaxInterfaceClientManager : ITaxInterfaceClientProvider
    {
        private static TaxInterfaceClientManager _instance;

        /// <summary>
        /// Only assemblies already loaded into the current AppDomain are searched, so a provider
        /// assembly loaded after the first Instance access is not picked up. ComposeParts fills
        /// _providers through the ImportMany attribute.
        /// </summary>
        private TaxInterfaceClientManager()
        {
            var catalogs = AppDomain.CurrentDomain.GetAssemblies().Where(a => Attribute.IsDefined(a, typeof(ExternalInterfaceClientAssemblyAttribute), true)).Select(p => new AssemblyCatalog(p));
            new CompositionContainer(new AggregateCatalog(catalogs.ToArray())).ComposeParts(this);
        }

        public static TaxInterfaceClientManager Instance
        {
            get
            {
                // The instance is created on first access and reused after that, so the container
                // and its provider list stay in the static field.
                if (_instance == null)
                    _instance = new TaxInterfaceClientManager();

                return _instance;
            }
        }

        [ImportMany(typeof(ITaxInterfaceClientProvider))]
        private IEnumerable<Lazy<ITaxInterfaceClientProvider, IExternalInterfaceProviderExportMetadata>> _providers;

        /// <summary>
        /// Returns the first provider whose exported ProviderNames contains the name, or null when
        /// none matches; reading Value creates that provider on first use.
        /// </summary>
        ITaxInterfaceClientProvider GetProvider(string providerName)
        {
            return (from p in this._providers
                    where p.Metadata.ProviderNames.Contains(providerName)
                    select p.Value).FirstOrDefault();
        }

        ExternalTaxProvider GetActiveExternalTaxProviderConfiguration(int companyID)
        {
            return WcfFactoryController.Invoke<ICompany, ExternalTaxProvider>((c) =>
                c.GetActiveExternalTaxProviderConfiguration(companyID));
        }

        public bool CanGeoCode(int companyID)
        {
            var cfg = GetActiveExternalTaxProviderConfiguration(companyID);
            if (cfg is null || !cfg.IsActive) return false;

            var provider = GetProvider(cfg.ProviderName);
            if (provider is null) return false;

            return provider.CanGeoCode(companyID);
        }

        public Address GeoCodeAddress(int companyID, Address adrs)
        {
            var cfg = GetActiveExternalTaxProviderConfiguration(companyID);
            if (cfg is null || !cfg.IsActive) return null;

            var provider = GetProvider(cfg.ProviderName);
            if (provider is null) return null;

            return provider.GeoCodeAddress(companyID, adrs);
        }
    }
}
