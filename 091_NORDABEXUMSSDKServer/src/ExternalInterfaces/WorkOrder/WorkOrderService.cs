/*
 * Exposes work-order operations as a WCF service and hands each call to a pluggable provider
 * implementation. Most calls follow the same path. GetActiveProvidersForCompany reads a company's
 * provider configurations through a stored procedure and keeps the active ones. The first active
 * configuration's ProviderID is cast to ServiceOrderProvider. GetServerObject turns that value
 * into an IWorkOrderServiceProvider through the ServiceOrderServiceManager singleton. Where a
 * capability flag is required, it is checked before the call is delegated. The class keeps no
 * fields, so each call reads the configurations again; obsolete overloads without a company
 * argument pass company 1.
 */
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Common.WcfServices.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.FCL.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Wcf.Serialization;
using NORDABEX.UMS.Server.Services.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using CYLAVEL.Server.Settings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.WorkOrder
{
    [ExceptionMarshallingBehavior]
    [SerializationSurrogate]
    [WcfServiceExport(typeof(IWorkOrderService), "externalworkorder")]
    public class WorkOrderService : MarshalByRefObject, IWorkOrderService, IWcfService
    {
        #region Inherits from IWorkOrderService

        /// <summary>
        /// Treats intWorkOrderAppID as the ServiceOrderProvider value itself, so no database lookup
        /// happens. Returns false when the manager has no provider for that value. Any failure is
        /// rethrown as FacadeException built from the caught exception's Message and its
        /// InnerException, so the caught exception itself is not attached.
        /// </summary>
        public bool TestDifferentDBConnection(int intWorkOrderAppID, INonUmsDataConnection differentDataStore)
        {
            bool result = false;
            try
            {
                var workOrderAppObject = GetServerObject(intWorkOrderAppID, WorkOrderFilterType.ServiceOrderProvider);

                if (workOrderAppObject == null) return result;

                result = workOrderAppObject.TestDifferentDBConnection(differentDataStore);
                return result;
            }
            catch (WorkOrderException we)
            {
                throw new FacadeException(we.Message, we.InnerException);
            }
            catch (Exception ex)
            {
                throw new FacadeException(ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// Every provider lookup in this class ends here, in the shared ServiceOrderServiceManager
        /// singleton. A null result is handled by each caller, mostly by returning early.
        /// </summary>
        private IWorkOrderServiceProvider GetServerObject(ServiceOrderProvider provider)
        {
            return ServiceOrderServiceManager.Instance.GetProvider(provider);
        }
        /// <summary>
        /// For the ServiceOrderProvider filter, the ID is cast straight to the enum, and .Value
        /// throws InvalidOperationException when it is null. For other filter types, the provider
        /// list procedure is queried and only the first row's WorkOrderProviderID is used. For
        /// example, a first row holding 3 resolves the provider registered for enum value 3. When
        /// the query returns no rows, the result is null.
        /// </summary>
        private IWorkOrderServiceProvider GetServerObject(int? intWorkOrderFilterID, WorkOrderFilterType filterType)
        {
            if (filterType == WorkOrderFilterType.ServiceOrderProvider)
                return GetServerObject((ServiceOrderProvider)intWorkOrderFilterID.Value);

            SqlParameter pram0 = new SqlParameter("@i_FilterType", (int)filterType);
            SqlParameter pram1 = new SqlParameter("@i_WorkOrderFilterID", intWorkOrderFilterID);

            DataTable dt = DBHelper
                .ExecuteDataTable("[dbo].[cusip_GetWorkOrderProviders_rd]", pram0, pram1);

            if (dt == null || dt.Rows.Count == 0) return null;

            return GetServerObject((ServiceOrderProvider)dt.Rows[0].Field<int>("WorkOrderProviderID"));
        }
        /// <summary>
        /// intWorkOrderAppID both selects the provider and is passed on to it. When no provider
        /// resolves, the call returns without saving anything or raising an error.
        /// </summary>
        [Obsolete("Replace calls with SaveConfiguration(int providerID, object inObj, int userAltered, int? configurationID);")]
        void IWorkOrderService.SaveSettings(int intWorkOrderAppID, object inObj)
        {
            var workOrderAppObject = GetServerObject(intWorkOrderAppID, WorkOrderFilterType.ServiceOrderProvider);

            if (workOrderAppObject == null) return;

            workOrderAppObject.SaveSettings(intWorkOrderAppID, inObj);
        }
        /// <summary>
        /// Same resolution as SaveSettings, with companyID and userAltered passed through to the
        /// provider's four-argument SaveSettings overload.
        /// </summary>
        [Obsolete("Replace calls with SaveConfiguration(int providerID, object inObj, int userAltered, int? configurationID);")]
        void IWorkOrderService.SaveCompanySettings(int intWorkOrderAppID, object inObj, int companyID, int userAltered)
        {
            var workOrderAppObject = GetServerObject(intWorkOrderAppID, WorkOrderFilterType.ServiceOrderProvider);

            if (workOrderAppObject == null) return;

            workOrderAppObject.SaveSettings(intWorkOrderAppID, inObj, companyID, userAltered);
        }

        /// <summary>
        /// configurationID is passed to the provider unchanged, including null; what null means is
        /// up to the provider.
        /// </summary>
        void IWorkOrderService.SaveConfiguration(int intWorkOrderAppID, object inObj, int userAltered, int? configurationID)
        {
            var workOrderAppObject = GetServerObject(intWorkOrderAppID, WorkOrderFilterType.ServiceOrderProvider);

            if (workOrderAppObject == null) return;

            workOrderAppObject.SaveConfiguration(intWorkOrderAppID, inObj, userAltered, configurationID);
        }
        /// <summary>
        /// Returns the active configuration model for company 1 whose ProviderID equals
        /// intWorkOrderAppID. It does not call the provider.
        /// </summary>
        [Obsolete("Use ReadConfiguration(int) instead.")]
        object IWorkOrderService.ReadSettings(int intWorkOrderAppID)
        {
            return GetThisActiveProviderForCompany(1, intWorkOrderAppID);
        }
        /// <summary>
        /// Like ReadSettings, but for the given company. The result is null when that company has
        /// no active configuration for this provider.
        /// </summary>
        [Obsolete("Use ReadConfiguration(int) instead.")]
        object IWorkOrderService.ReadCompanySettings(int intWorkOrderAppID, int companyID)
        {
            return GetThisActiveProviderForCompany(companyID, intWorkOrderAppID);
        }
        /// <summary>
        /// Unlike the obsolete read methods, this asks the provider itself and never consults the
        /// company configuration table.
        /// </summary>
        object IWorkOrderService.ReadConfiguration(int intWorkOrderAppID, int configurationID)
        {
            var workOrderAppObject = GetServerObject(intWorkOrderAppID, WorkOrderFilterType.ServiceOrderProvider);

            if (workOrderAppObject == null) return null;

            return workOrderAppObject.ReadConfiguration(configurationID);
        }

        /// <summary>
        /// Returns InterfaceCapabilities.None instead of throwing when the manager has no provider
        /// for providerType.
        /// </summary>
        public InterfaceCapabilities GetInterfaceCapabilities(ServiceOrderProvider providerType)
        {
            var workOrderAppObject = GetServerObject((ServiceOrderProvider)providerType);

            if (workOrderAppObject == null) return InterfaceCapabilities.None; ;

            return workOrderAppObject.GetInterfaceCapabilities();
        }

        /// <summary>
        /// Reports the capabilities of the first active configuration only. It returns None both
        /// when the company has no active configuration and when that configuration's provider
        /// cannot be resolved.
        /// </summary>
        public InterfaceCapabilities GetActiveProviderCapabilitiesForCompany(int companyID)
        {
            var activeProvider = GetActiveProviderForCompany(companyID);

            if (activeProvider == null)
            {
                return InterfaceCapabilities.None;
            }

            return GetInterfaceCapabilities((ServiceOrderProvider)activeProvider.ProviderID);
        }

        /// <summary>
        /// Marked obsolete with error set to true, so any compiled call to it fails. It stays here
        /// to satisfy the interface, and it forwards with company 1.
        /// </summary>
        [Obsolete("User GetExternalApplicationCommandForCompany(int companyID, int? intUserID) instead.", true)]
        public string GetExternalApplicationCommand(int? intUserID)
        {
            return GetExternalApplicationCommandForCompany(1, intUserID);
        }
        /// <summary>
        /// No capability flag is checked before the provider is asked for its command. A null
        /// return means either the company has no active configuration or its provider could not be
        /// resolved.
        /// </summary>
        public string GetExternalApplicationCommandForCompany(int companyID, int? intUserID)
        {
            var activeProvider = GetActiveProviderForCompany(companyID);

            if (activeProvider == null)
            {
                return null;
            }
            IWorkOrderServiceProvider serviceProvider = GetServerObject((ServiceOrderProvider)activeProvider.ProviderID);

            if (serviceProvider == null)
            {
                return null;
            }

            return serviceProvider.GetExternalApplicationCommand(intUserID);
        }

        [Obsolete("Use GetActiveWorkOrderProviderNameForCompany(int companyID) instead.", true)]
        public string GetActiveWorkOrderProviderName()
        {
            return GetActiveWorkOrderProviderNameForCompany(1);
        }

        /// <summary>
        /// The name comes from the configuration row read from the database; no provider object is
        /// resolved.
        /// </summary>
        public string GetActiveWorkOrderProviderNameForCompany(int companyID)
        {
            var activeProvider = GetActiveProviderForCompany(companyID);

            if (activeProvider == null)
            {
                return null;
            }

            return activeProvider.ProviderName;
        }

        /// <summary>
        /// Both filters go to the procedure as given, including null, and the result table is
        /// returned without changes.
        /// </summary>
        public DataTable ListWorkOrderProviders(int? intWorkOrderFilterID, int? intFilterType)
        {
            SqlParameter pram0 = new SqlParameter("@i_WorkOrderFilterID", intWorkOrderFilterID);
            SqlParameter pram1 = new SqlParameter("@i_FilterType", intFilterType);

            return DBHelper.
                    ExecuteDataTable("[dbo].[cusip_GetWorkOrderProviders_rd]", pram0, pram1);
        }

        /// <summary>
        /// Obsolete with error set to true, and it throws NotImplementedException if it is ever
        /// reached.
        /// </summary>
        [Obsolete("No longer implemented.", true)]
        public void SetActiveProvider(int intWorkOrderAppID)
        {
            throw new NotImplementedException();
        }

        [Obsolete("Use SyncronizeServiceForCompany(int companyID, int intServiceID) instead.", true)]
        public void SyncronizeService(int intServiceID)
        {
            SyncronizeServiceForCompany(1, intServiceID);
        }

        /// <summary>
        /// Unlike the location and customer variants, this runs the provider sync on the calling
        /// thread and passes only the DataTable, with no configuration ID. It does nothing if there
        /// is no active configuration, no provider, no SyncService capability or no rows.
        /// </summary>
        public void SyncronizeServiceForCompany(int companyID, int intServiceID)
        {
            var activeProvider = GetActiveProviderForCompany(companyID);

            if (activeProvider == null)
            {
                return;
            }

            IWorkOrderServiceProvider serviceProvider = GetServerObject((ServiceOrderProvider)activeProvider.ProviderID);

            if (serviceProvider == null)
            {
                return;
            }

            InterfaceCapabilities capabilities = serviceProvider.GetInterfaceCapabilities();

            if (WorkOrderInterfaceUtilities.IsFunctionalityAvailable(capabilities, InterfaceCapabilities.SyncService))
            {
                SqlParameter pram0 = new SqlParameter("@i_ServiceID", intServiceID);
                DataTable dt = DBHelper.ExecuteDataTable("[dbo].[cusip_GetServiceForWOSync_rd]", pram0);

                // A null or empty table skips the provider call, so an unknown service ID is
                // silently ignored.
                if (dt != null && dt.Rows.Count > 0)
                    serviceProvider.SyncronizeService(dt);
            }
        }

        [Obsolete("Use SyncronizeLocationForCompany(int companyID, int intLocationID) instead.", true)]
        public void SyncronizeLocation(int intLocationID)
        {
            SyncronizeLocationForCompany(1, intLocationID);
        }

        /// <summary>
        /// Wraps the location rows with the active configuration's ConfigurationID and queues the
        /// provider's SyncronizeLocation on the thread pool. The method therefore returns before
        /// the sync runs.
        /// </summary>
        public void SyncronizeLocationForCompany(int companyID, int intLocationID)
        {
            var activeProvider = GetActiveProviderForCompany(companyID);

            if (activeProvider == null)
            {
                return;
            }

            IWorkOrderServiceProvider serviceProvider = GetServerObject((ServiceOrderProvider)activeProvider.ProviderID);

            if (serviceProvider == null)
            {
                return;
            }

            InterfaceCapabilities capabilities = serviceProvider.GetInterfaceCapabilities();

            if (WorkOrderInterfaceUtilities.IsFunctionalityAvailable(capabilities, InterfaceCapabilities.SyncLocation))
            {
                SqlParameter pram0 = new SqlParameter("@i_LocationID", intLocationID);
                DataTable dt = DBHelper.ExecuteDataTable("[dbo].[cusip_GetLocationForWOSync_rd]", pram0);

                if (dt != null && dt.Rows.Count > 0)
                {
                    var workOrderSyncParameter = new WorkOrderSyncParameter
                    {
                        ConfigurationID = activeProvider.ConfigurationID,
                        Data = dt
                    };
                    // The catch covers only queuing the work item. An exception thrown later
                    // inside the provider's SyncronizeLocation runs on a pool thread and never
                    // reaches this handler.
                    try
                    {
                        ThreadPool.QueueUserWorkItem(serviceProvider.SyncronizeLocation, workOrderSyncParameter);
                    }
                    catch (Exception ex)
                    {
                        // The exception goes to Publisher.Publish and is not rethrown, so the
                        // caller gets no sign that queuing failed.
                        Publisher.Publish(ex);
                    }
                }
            }
        }

        [Obsolete("Use SyncronizeCustomerForCompany(int companyID, int intCustomerID) instead.", true)]
        public void SyncronizeCustomer(int intCustomerID)
        {
            SyncronizeCustomerForCompany(1, intCustomerID);
        }

        /// <summary>
        /// Same steps as SyncronizeLocationForCompany, gated by SyncCustomer. The procedure name
        /// comes from the shared StoredProcedure constant rather than a literal.
        /// </summary>
        public void SyncronizeCustomerForCompany(int companyID, int intCustomerID)
        {
            var activeProvider = GetActiveProviderForCompany(companyID);

            if (activeProvider == null)
            {
                return;
            }

            IWorkOrderServiceProvider serviceProvider = GetServerObject((ServiceOrderProvider)activeProvider.ProviderID);

            if (serviceProvider == null)
            {
                return;
            }

            InterfaceCapabilities capabilities = serviceProvider.GetInterfaceCapabilities();

            if (WorkOrderInterfaceUtilities.IsFunctionalityAvailable(capabilities, InterfaceCapabilities.SyncCustomer))
            {
                SqlParameter pram0 = new SqlParameter("@i_CustomerID", intCustomerID);
                DataTable dt = DBHelper.ExecuteDataTable(NORDABEX.UMS.FCL.Utils.StoredProcedure.GetCustomerForWOSync, pram0);

                if (dt != null && dt.Rows.Count > 0)
                {
                    var workOrderSyncParameter = new WorkOrderSyncParameter
                    {
                        ConfigurationID = activeProvider.ConfigurationID,
                        Data = dt
                    };
                    try
                    {
                        ThreadPool.QueueUserWorkItem(serviceProvider.SyncronizeCustomer, workOrderSyncParameter);
                    }
                    catch (Exception ex)
                    {
                        Publisher.Publish(ex);
                    }
                }
            }
        }

        /// <summary>
        /// providerID here only selects which active configuration of company 1 supplies the
        /// ConfigurationID. The company method called next resolves its provider again from the
        /// first active configuration, which can be a different provider when several are active.
        /// </summary>
        [Obsolete("Use ReadWorkOrdersListByCustomerLocationForCompany(int companyID, int configurationID, Account account) instead.", true)]
        object IWorkOrderService.ReadWorkOrdersListByCustomerLocation(int providerID, Account account)
        {
            var activeProvider = GetThisActiveProviderForCompany(1, providerID) as WorkOrderProvider<object>;
            if (activeProvider == null)
            {
                return null;
            }

            return ((IWorkOrderService)this).ReadWorkOrdersListByCustomerLocationForCompany(1, activeProvider.ConfigurationID, account, null);
        }
        /// <summary>
        /// configurationID is passed to the provider without checking it against the active
        /// configuration's ID. The result is null when the provider lacks ReadWorkOrdersList, as
        /// well as when no provider resolves.
        /// </summary>
        object IWorkOrderService.ReadWorkOrdersListByCustomerLocationForCompany(int companyID, int configurationID, Account account, string data)
        {
            var activeProvider = GetActiveProviderForCompany(companyID);

            if (activeProvider == null)
            {
                return null;
            }

            IWorkOrderServiceProvider serviceProvider = GetServerObject((ServiceOrderProvider)activeProvider.ProviderID);

            if (serviceProvider == null)
            {
                return null;
            }

            InterfaceCapabilities capabilities = serviceProvider.GetInterfaceCapabilities();

            if (WorkOrderInterfaceUtilities.IsFunctionalityAvailable(capabilities, InterfaceCapabilities.ReadWorkOrdersList))
            {
                return serviceProvider.ReadWorkOrdersListByCustomerLocation2(configurationID, account, data);
            }

            return null;
        }

        [Obsolete("Use SetLocationAccountForCompany(int companyID, string accountID, string locationID) instead.", true)]
        public void SetLocationAccount(string accountID, string locationID)
        {
            SetLocationAccountForCompany(1, accountID, locationID);
        }

        /// <summary>
        /// This call is gated by the SyncCustomer capability; there is no separate flag for setting
        /// a location's account.
        /// </summary>
        public void SetLocationAccountForCompany(int companyID, string accountID, string locationID)
        {
            var activeProvider = GetActiveProviderForCompany(companyID);

            if (activeProvider == null)
            {
                return;
            }

            IWorkOrderServiceProvider serviceProvider = GetServerObject((ServiceOrderProvider)activeProvider.ProviderID);

            if (serviceProvider == null)
            {
                return;
            }

            InterfaceCapabilities capabilities = serviceProvider.GetInterfaceCapabilities();

            if (WorkOrderInterfaceUtilities.IsFunctionalityAvailable(capabilities, InterfaceCapabilities.SyncCustomer))
            {
                serviceProvider.SetLocationAccount(accountID, locationID);
            }
        }

        [Obsolete("Use GetActiveProviderForCompany(int companyID) instead.", true)]
        public WorkOrderProvider<object> GetActiveProvider()
        {
            return GetActiveProviderForCompany(1);
        }

        /// <summary>
        /// Picks the first active configuration in the order the procedure returns them. The cast
        /// cannot fail, because GetActiveProvidersForCompany fills the collection only with
        /// WorkOrderProvider&lt;object&gt; items.
        /// </summary>
        public WorkOrderProvider<object> GetActiveProviderForCompany(int companyID)
        {
            ModelCollection<object> providers = GetActiveProvidersForCompany(companyID);
            if (providers == null || !providers.Any())
            {
                return null;
            }

            return (WorkOrderProvider<object>)providers.FirstOrDefault();
        }

        /// <summary>
        /// The Load lambda maps each data record through the column-name-to-ordinal dictionary.
        /// Fields read with GetInt32, GetString or GetBoolean throw on DBNull, while the
        /// DataStoreHelper OrDefault helpers tolerate it. Proxy is built only when ProxyID is not
        /// null, and the proxy password is read as binary.
        /// </summary>
        public ModelCollection<object> GetActiveProvidersForCompany(int companyID)
        {
            Func<IDataRecord, IDictionary<string, int>, WorkOrderProvider<object>> Load =
                    (r, o) =>
                    new WorkOrderProvider<object>
                    {
                        ProviderID = r.GetInt32(o[ColumnMapping.WorkOrderProviderID]),
                        ProviderName = r.GetString(o[ColumnMapping.WorkOrderProvider]),
                        IsActive = r.GetBoolean(o[ColumnMapping.IsActive]),
                        IsManagedExternally = DataStoreHelper.GetBooleanOrDefault(r, o[ColumnMapping.IsManagedExternally]),
                        ClientModule = r.GetString(o[ColumnMapping.ClientModuleType]),
                        ServerModule = r.GetString(o[ColumnMapping.ServerModuleType]),
                        ProviderConfiguration = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.ProviderConfiguration]),
                        ConfigurationName = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.ConfigurationName]),
                        ConfigurationID = DataStoreHelper.GetInt32OrDefault(r, o[ColumnMapping.ServiceOrderProviderConfigurationID]),
                        Proxy = !r.IsDBNull(o[ColumnMapping.ProxyID]) ? new Proxy
                        {
                            ProxyID = DataStoreHelper.GetInt32OrDefault(r, o[ColumnMapping.ProxyID]),
                            ProxyName = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.ProxyName]),
                            Address = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.ProxyAddress]),
                            UserName = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.ProxyUsername]),
                            Password = r.IsDBNull(o[ColumnMapping.ProxyPassword]) ? null : DataStoreHelper.GetBinary(r, o[ColumnMapping.ProxyPassword]),
                            Port = DataStoreHelper.GetInt32OrDefault(r, o[ColumnMapping.ProxyPort]),
                            RequireAuthentication = DataStoreHelper.GetBooleanOrDefault(r, o[ColumnMapping.IsProxyRequiresAuthentication])
                        } : null
                    };
            // Only the company ID is sent. All of the company's configurations are returned,
            // inactive ones included.
            IDbDataParameter pram0 = DataStoreHelper.CreateParameter(InputParameter.CompanyID, companyID);
            var providers = DataStoreHelper.
                    ExecuteReader(Load, NORDABEX.UMS.FCL.Utils.StoredProcedure.GetCompanyServiceOrderConfigurations, pram0)
                        .ToModelCollection();
            // Returns null rather than an empty collection in both empty cases, which is why every
            // caller checks for null and for Any.
            if (providers == null || !providers.Any())
            {
                return null;
            }

            // Active filtering is done in memory on IsActive after all configurations have been
            // loaded.
            var activeProviders = providers.Where(p => p.IsActive);
            if (activeProviders == null || !activeProviders.Any())
            {
                return null;
            }

            return new ModelCollection<object>(activeProviders);
        }

        /// <summary>
        /// Copies the active configurations into a typed collection and returns the first one whose
        /// ProviderID matches. For example, with active ProviderIDs 2 and 5 and providerID 5, the
        /// second entry is returned.
        /// </summary>
        public object GetThisActiveProviderForCompany(int companyID, int providerID)
        {
            ModelCollection<object> providers = GetActiveProvidersForCompany(companyID);
            if (providers == null || !providers.Any())
            {
                return null;
            }

            if (providers == null || !providers.Any())
            {
                return null;
            }

            ModelCollection<WorkOrderProvider<object>> workOrderProviders = new ModelCollection<WorkOrderProvider<object>>();

            foreach (var provider in providers)
	        {
                workOrderProviders.Add(provider as WorkOrderProvider<object>);
	        }
            // Returns null when the company has active configurations but none for providerID,
            // as when none are active at all.
            // Non-WorkOrderProvider entries become null after the "as" cast and would throw on
            // p.ProviderID.
            return workOrderProviders.FirstOrDefault(p => p.ProviderID == providerID);
        }

        /// <summary>
        /// This DataStoreHelper.ExecuteDataTable overload takes the parameter first and the
        /// procedure name second, the reverse of the DBHelper calls.
        /// </summary>
        public DataTable ListInterfaceUsers(InterfaceType type)
        {
            IDbDataParameter pram0 = DataStoreHelper.CreateParameter("@i_InterfaceTypeID", (int)type);

            return DataStoreHelper
                    .ExecuteDataTable(pram0, "[dbo].[cusip_ListInterfaceUsers_rd]");
        }

        /// <summary>
        /// The procedure is called with no parameters, and its table is returned unchanged.
        /// </summary>
        public DataTable ListProxies()
        {
            return DBHelper.ExecuteDataTable("[dbo].[cusip_ListProxies_rd]");
        }

        /// <summary>
        /// Obsolete with error set to true. It reads the provider list table rather than the
        /// company configurations, so the returned model has no configuration or proxy fields.
        /// </summary>
        [Obsolete("Use GetThisActiveProviderForCompany(int companyID, int providerID) instead.", true)]
        public WorkOrderProvider<object> GetProvider(ServiceOrderProvider providerType)
        {
            return GetProviders(WorkOrderFilterType.ServiceOrderProvider, (int)providerType).FirstOrDefault();
        }
        private IEnumerable<WorkOrderProvider<object>> GetProviders(WorkOrderFilterType filterType, int? identifier = null)
        {
            IList<IDbDataParameter> pramCol0 = DataStoreHelper.CreateParameters();
            DataStoreHelper.AddInParameter(pramCol0, "@i_FilterType", (int)filterType);
            if (filterType == WorkOrderFilterType.ServiceOrderProvider)
                DataStoreHelper.AddInParameter(pramCol0, "@i_WorkOrderFilterID", identifier.Value);

            Func<IDataRecord, IDictionary<string, int>, WorkOrderProvider<object>> Load =
                    (r, o) =>
                    new WorkOrderProvider<object>
                    {
                        ProviderID = r.GetInt32(o["WorkOrderProviderID"]),
                        ProviderName = r.GetString(o["WorkOrderProvider"]),
                        IsActive = r.GetBoolean(o["IsActive"]),
                        ClientModule = DataStoreHelper.GetStringOrDefault(r, o["ClientModuleType"]),
                        ServerModule = DataStoreHelper.GetStringOrDefault(r, o["ServerModuleType"]),
                        IsManagedExternally = r.GetBoolean(o["IsManagedExternally"])
                    };
            return DataStoreHelper.
                    ExecuteReader(Load, "[dbo].[cusip_GetWorkOrderProviders_rd]", pramCol0);
        }

        /// <summary>
        /// Unlike the other company methods, this throws a plain Exception instead of returning
        /// null. It does so when there is no active configuration, when the provider cannot be
        /// resolved, or when CreateWorkOrder is not among the capabilities.
        /// </summary>
        public object CreateServiceOrder(int companyID, int configurationID, Account account, string user, object data = null)
        {
            var activeProvider = GetActiveProviderForCompany(companyID);

            if (activeProvider == null)
            {
                throw new Exception("Active Service Order Provider not found");
            }

            IWorkOrderServiceProvider serviceProvider = GetServerObject((ServiceOrderProvider)activeProvider.ProviderID);

            if (serviceProvider == null)
            {
                throw new Exception("Failed to initialize work order service provider");
            }

            InterfaceCapabilities capabilities = serviceProvider.GetInterfaceCapabilities();

            // configurationID is taken from the caller and not compared with the active
            // configuration's ID before the provider creates the order.
            if (WorkOrderInterfaceUtilities.IsFunctionalityAvailable(capabilities, InterfaceCapabilities.CreateWorkOrder))
            {
                return serviceProvider.CreateServiceOrder(configurationID, account, user, data);
            }
            else
            {
                throw new Exception("Create method not allowed for active service order provider");
            }
        }
        #endregion Inherits from IWorkOrderService
    }
}
