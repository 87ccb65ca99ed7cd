/*
 * Exposes the tax calculation service contract over WCF under the export name externaltax, with
 * license checks, exception marshalling and a serialization surrogate applied through class
 * attributes. Every tax method passes its arguments straight to the shared
 * ExternalTaxServiceManager instance and returns its result unchanged. Provider lookup, database
 * access and error reporting therefore all happen in the manager. The two process methods instead
 * use a new ProcessControllerExManager created on each call.
 */
namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.Taxes
{
    using System;

    using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
    using NORDABEX.UMS.Common.WcfServices;
    using NORDABEX.UMS.Process.BussinessObjects;
    using NORDABEX.UMS.Server.Services.Common;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Companies;
    using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
    using NORDABEX.UMS.SDK.Common.Wcf.Serialization;
    using NORDABEX.UMS.WcfExtensions.Licensing;

    /// <NAME> ExternalTaxService </NAME>
    /// <DESC> Implements external tax service. </DESC>
    [WcfServiceExport(typeof(ITaxCalculationService), "externaltax")]
    [VerifyBaseLicense]
    [VerifyTaxLicense]
    [ExceptionMarshallingBehavior]
    [SerializationSurrogate]
    public class ExternalTaxService : MarshalByRefObject, ITaxCalculationService
    {
        #region IProcessBase Members

        /// <summary>
        /// QueryStatusEx will return the process staus for the outstanding process with the specified process ID.
        /// </summary>
        /// <param name="ProcessExID"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public NORDABEX.UMS.Interfaces.ProcessStatus QueryStatusEx(Guid ProcessExID, object data)
        {
            // A new manager is created for every call and nothing is kept in this class between
            // calls, so the status must come from state the manager reaches beyond this instance.
            ProcessControllerExManager PCEX_Manager = new ProcessControllerExManager();
            return PCEX_Manager.QueryStatusEx(ProcessExID, data);
        }

        /// <summary>
        /// FreeProcessEx is used to free up a finished process from outstanding list on the server.
        /// </summary>
        /// <param name="ProcessExID"></param>
        public void FreeProcessEx(Guid ProcessExID)
        {
            // get a ProcessControllerExManager object
            ProcessControllerExManager PCEX_Manager = new ProcessControllerExManager();

            // release ProcessEx from outstanding process list so that the memory can be retruned
            PCEX_Manager.FreeProcessEx(ProcessExID);
        }

        #endregion

        #region ItaxCalculationService_V7

        /// <summary>
        /// The manager returns true for every company without looking anything up.
        /// </summary>
        public bool CanGeoCode(int companyID)
        {
            return ExternalTaxServiceManager.Instance.CanGeoCode(companyID);
        }

        /// <summary>
        /// Throws SDKException from the manager when the company has no active provider or the
        /// provider's plug-in is not loaded.
        /// </summary>
        public ModelCollection<Address> GeoCodeAddress(int companyID, Address adrs)
        {
            return ExternalTaxServiceManager.Instance.GeoCodeAddress(companyID, adrs);
        }

        public ExternalTaxProvider GetActiveExternalTaxProviderConfiguration(int companyID)
        {
            return ExternalTaxServiceManager.Instance.GetActiveExternalTaxProviderConfiguration(companyID);
        }

        public ExternalTaxProvider GetExternalTaxProviderConfiguration(int companyID, string providerName)
        {
            return ExternalTaxServiceManager.Instance.GetExternalTaxProviderConfiguration(companyID, providerName);
        }

        /// <summary>
        /// A non-zero return code from the save procedure reaches the caller as SDKException,
        /// carrying the procedure's code and message.
        /// </summary>
        public void SaveExternalTaxProviderConfiguration(ExternalTaxProvider provider, User user)
        {
            ExternalTaxServiceManager.Instance.SaveExternalTaxProviderConfiguration(provider, user);
        }

        /// <summary>
        /// The returned Guid comes from the provider plug-in. This layer adds no checks or handling
        /// of its own.
        /// </summary>
        public System.Guid ProcessBatch(int companyID, string limitsXml, string optionsXml, User user)
        {
            return ExternalTaxServiceManager.Instance.ProcessBatch( companyID, limitsXml, optionsXml, user);
        }

        public System.Guid PersistGeocodes(int companyID, ModelCollection<GeoCodedAddressWrapper> addresses, User user)
        {
            return ExternalTaxServiceManager.Instance.PersistGeocodes(companyID, addresses, user);
        }

        #endregion ItaxCalculationService_V7
    }
}
