using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Process;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Addressing;
using NORDABEX.UMS.SDK.Common.Wcf.Serialization;
using NORDABEX.UMS.Server.Services.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces.Cass;
using LicenseManager = Nordabex.Ums.Licensing.LicenseManager;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.Addressing
{
    [ExceptionMarshallingBehavior]
    [SerializationSurrogate]
    [WcfServiceExport(typeof(IAddressingService), "addressing")]
    public class AddressingService : ProcessBase, IAddressingService
    {
        #region Private Methods
        /// <summary>
        /// An empty setting falls back to the default enum value. A value that is not a member name
        /// makes Enum.Parse throw.
        /// </summary>
        private static AddressingProvider GetActiveAddressingProvider()
        {
            SystemSetting effProviderSetting = SdkServerModule.FetchSystemSetting(SystemSettingConstants.CASSEffectiveProvider);
            AddressingProvider actProvider = default(AddressingProvider);
            if (!string.IsNullOrEmpty(effProviderSetting.SettingValue))
                actProvider = (AddressingProvider)Enum.Parse(typeof(AddressingProvider), effProviderSetting.SettingValue);
            return actProvider;
        }

        #endregion

        #region IAddressingService Members
        /// <summary>
        /// Gets the current active provider capabilities.
        /// </summary>
        /// <returns>a <see cref="AddressingProviderCapabilities"/> value</returns>
        public AddressingProviderCapabilities GetActiveProviderCapabilities()
        {
            AddressingProvider actProvider = GetActiveAddressingProvider();
            return GetProviderCapabilities(actProvider);
        }

        /// <summary>
        /// Gets a given provider capabilities
        /// </summary>
        /// <param name="provider">Provider we want to check capabilities for.</param>
        /// <returns>a <see cref="AddressingProviderCapabilities"/> value</returns>
        public AddressingProviderCapabilities GetProviderCapabilities(AddressingProvider provider)
        {
            // Any provider except NONE needs the CASS interface license; without it the result is
            // None before any provider is looked up.
            if (provider != AddressingProvider.NONE &&
                !LicenseManager.ServerLicense.IsLicensed(LicenseManager.ServerLicense.SatoriCASSInterface))
                return AddressingProviderCapabilities.None;

            var servicesProvider = AddressingManager.GetServiceProvider(provider);
            // An unregistered provider also yields None instead of an error.
            return servicesProvider != null ?
                    servicesProvider.GetProviderCapabilities(provider) :
                    AddressingProviderCapabilities.None;
        }

        /// <summary>
        /// Checks wether a given address is correct.
        /// </summary>
        public CertifyAddressResult CertifySingleAddress(Address address)
        {
            // GetActiveServiceProvider can return null when no provider matches the setting, and
            // this call does not check for it.
            var servicesProvider = AddressingManager.GetActiveServiceProvider();
            return servicesProvider.CertifySingleAddress(address);
        }

        /// <summary>
        /// Retrieves de list of providers for the current license
        /// </summary>
        public IEnumerable<AddressingProvider> ListValidProviders()
        {
            // it metters the order, cause when configure initial addressing view, it checks always for first
            // provider in this list:
            // If there's an active provider, return it and NONE as a valid option.
            // Otherwise, return only NONE as an available option to continue using UMS (just with CASS feature disabled)

            AddressingProvider activeProvider = GetActiveAddressingProvider();
            List<AddressingProvider> validProviders = new List<AddressingProvider>();
            // The active provider always comes first; NONE is added after it only when the active
            // provider is something else, so the list never holds NONE twice.
            validProviders.Add(activeProvider);
            if (activeProvider != AddressingProvider.NONE)
                validProviders.Add(AddressingProvider.NONE);
            return validProviders;
        }

        /// <summary>
        /// Starts an Addressing batch process
        /// </summary>
        /// <param name="limits">The limits that select the addresses to correct</param>
        /// <returns>Process Id of the <see cref="ProcessController"/> that will provide feedback on the progress.</returns>
        public Guid ProcessBatchCorrection(AddressCorrectionLimitOption limits)
        {
            var servicesProvider = AddressingManager.GetActiveServiceProvider();
            return servicesProvider.ProcessBatchCorrection(limits);
        }

        /// <summary>
        /// Starts a process to perform a batch address correction
        /// </summary>
        public Guid PersistCorrectedAddresses(IEnumerable<AddressCorrection> addresses, int userAltered)
        {
            // The work runs asynchronously; the caller gets the process id right away to follow
            // progress and read the error table at the end.
            var process = CreateControllerEx<AddressingBatchProcessor>();
            process.ProcessAsync(new object[] { addresses, userAltered });
            return process.ProcessID;
        }
        #endregion
    }
}
