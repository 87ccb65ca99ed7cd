/*
 * Connects the work-order extension point to a Cityworks web application, exported under the
 * "CityworksCore" key. Configuration and settings are read and saved through the WCF work-order
 * service, and the configuration dialog is delegated to CityworksConfigurationController. Adding,
 * editing and launching do not call the service: each builds a URL from the configured base URL
 * and hands it to the operating system with Process.Start. Listing sends the current company, the
 * account and the configuration serialized as XML to the service, and wraps the returned list for
 * a read-only, sortable grid. GetConfiguration re-reads the active provider settings on each use,
 * so there is no cached state.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using NORDABEX.UMS.Cityworks.Client.Controllers;
using NORDABEX.UMS.Cityworks.Shared;
using NORDABEX.UMS.Cityworks.Shared.Models;
using NORDABEX.UMS.Cityworks.Shared.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.TableStyle;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ServiceOrders;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Cityworks.Client
{
    [ExternalInterfaceProviderExport(typeof(IWorkOrderClientProvider), "CityworksCore")]
    class CityworksClientProvider : IWorkOrderClientProvider
    {
        #region IWorkOrderProvider
        /// <summary>
        /// The incoming application id is ignored. The boxed result is the dialog outcome from
        /// CityworksConfigurationController, which is false when the configuration cannot be
        /// loaded.
        /// </summary>
        public object ConfigureApplication(IWin32Window owner, int intWorkOrderAppID, int configurationID)
        {
            return CityworksConfigurationController.ConfigureServiceOrder(owner, configurationID);
        }

        public object GetThisConfiguration(int intWorkOrderAppID, int configurationID)
        {
            return WcfFactoryController.Invoke<IWorkOrderService, object>(w => w.ReadConfiguration(intWorkOrderAppID, configurationID));
        }

        public void SaveConfiguration(int intWorkOrderAppID, object inObj, int userAltered, int? configurationID)
        {
            WcfFactoryController.Invoke<IWorkOrderService>(w => w.SaveConfiguration(intWorkOrderAppID, inObj, userAltered, configurationID));
        }

        public object ReadSettings(int intWorkOrderAppID)
        {
            // Returns whichever provider record the service considers active for the logged-in
            // company; GetConfiguration below casts it to WorkOrderProvider<object>.
            return WcfFactoryController.Invoke<IWorkOrderService, object>(w => w.GetThisActiveProviderForCompany(AccessManager.CompanyID, intWorkOrderAppID));
        }

        /// <summary>
        /// Opens the Cityworks "add" page in the default browser rather than creating anything
        /// locally, so owner and provider are unused. A failure is published and shown as a
        /// warning, and is never rethrown.
        /// </summary>
        public void AddServiceOrder<T>(IWin32Window owner, WorkOrderProvider<T> provider, Account account) where T : class
        {
            try
            {
                var path = CityworksUtils.GetUrl(GetConfiguration().BaseUrl, CityworksResources.AddUrl, account);
                // Process.Start on a URL string lets the shell pick the registered handler for the
                // scheme.
                System.Diagnostics.Process.Start(path);
            }
            catch (Exception e)
            {
                Publisher.Publish(e);
                // The resource text is used only when the exception carries no message.
                ShowMessage(e?.Message ?? CityworksResources.ErrorCommunicatingWithCityworks);
            }
        }

        public void EditServiceOrder<T, Trow>(IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row) where T : class
        {
            // Rows that are not CityworksDisplayModel, or that have a blank Id, are ignored
            // silently because there is nothing to open.
            if (!(row is CityworksDisplayModel displayModel) || string.IsNullOrWhiteSpace(displayModel.Id))
            {
                return;
            }

            try
            {
                // Only ServiceRequest rows use the service-request edit page; every other type,
                // including work orders, falls through to the work-order page. The row Id becomes
                // the query parameter.
                var path = CityworksUtils.GetUrl(GetConfiguration().BaseUrl, displayModel.Type == ServiceOrderType.ServiceRequest
                    ? CityworksResources.EditServiceRequestUrl
                    : CityworksResources.EditWorkOrderUrl,
                    queryParam: displayModel.Id);
                System.Diagnostics.Process.Start(path);
            }
            catch (Exception e)
            {
                Publisher.Publish(e);
                ShowMessage(e?.Message ?? CityworksResources.ErrorCommunicatingWithCityworks);
            }
        }

        public object ReadWorkOrdersListByCustomerLocation(int providerID, Account account)
        {
            // With no formatted service address (a null anywhere in the chain, or only
            // whitespace), null is returned and the service is not called.
            if (string.IsNullOrWhiteSpace(account?.Location?.Address?.FormattedServiceAddress?.Trim()))
            {
                return null;
            }

            SortableBindingList<CityworksDisplayModel> results = null;
            // This call sits outside the try, so a failure while reading the configuration reaches
            // the caller instead of the message box.
            var config = GetConfiguration();

            try
            {
                results = GetAllServiceOrders(providerID, account, config);
            }
            catch (Exception ex)
            {
                // On a service failure the user is warned and null is returned, which is the same
                // result as "no address".
                ShowMessage(ex?.Message ?? CityworksResources.ErrorCommunicatingWithCityworks);
                Publisher.Publish(ex);
            }

            return results;
        }

        public void LaunchApplication<T>(IWin32Window owner, WorkOrderProvider<T> provider) where T : class
        {
            System.Diagnostics.Process.Start(GetConfiguration().BaseUrl);
        }

        /// <summary>
        /// Grid layout for the list from ReadWorkOrdersListByCustomerLocation; the grid is
        /// read-only because edits happen in Cityworks itself.
        /// </summary>
        public System.Windows.Forms.DataGridTableStyle CreateTableStyle<T>(WorkOrderProvider<T> provider)
        {
            return new NordabexDataGridTableStyle
            {
                ReadOnly = true,
                AllowSorting = true,
                RowHeadersVisible = false,
                IsCoulmnHeaderFromResource = true,
                MappingName = typeof(SortableBindingList<CityworksDisplayModel>).Name,

                GridColumnStyles =
                        {
                            new DataGridStringColumn { MappingName = nameof(CityworksDisplayModel.TypeDescription), HeaderText = "Type", Width = 30 },
                            new DataGridStringColumn { MappingName = nameof(CityworksDisplayModel.Id),               HeaderText = CityworksResources.ID, Width = 20 },
                            new DataGridStringColumn { MappingName = nameof(CityworksDisplayModel.Description),      HeaderText = "Description", Width = 80 },
                            new DataGridStringColumn { MappingName = nameof(CityworksDisplayModel.Status),           HeaderText = "Status", Width = 20 },
                            new DataGridStringColumn { MappingName = nameof(CityworksDisplayModel.Address),          HeaderText = "Address", Width = 80 },
                            new DataGridStringColumn { MappingName = nameof(CityworksDisplayModel.PriorityDescription), HeaderText = "Priority", Width = 30 },
                            new DataGridStringColumn { MappingName = nameof(CityworksDisplayModel.InitiatedBy),      HeaderText = CityworksResources.InitiatedBy, Width = 30 },
                            new DataGridDateTimeColumn { MappingName = nameof(CityworksDisplayModel.DateSubmitTo),  HeaderText = CityworksResources.DateSubmitted, Width = 30 }
                    }
            };
        }

        public InterfaceCapabilities GetInterfaceCapabilities()
        {
            // Listing, adding and editing are what this provider does; delete is not among these
            // capabilities, which matches DeleteServiceOrder throwing.
            return InterfaceCapabilities.ListServiceOrders | InterfaceCapabilities.AddServiceOrders | InterfaceCapabilities.EditServiceOrders;
        }

        public void DeleteServiceOrder<T, Trow>(IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row) where T : class
        {
            throw new NotSupportedException();
        }

        #endregion
        /// <summary>
        /// Builds the configuration on every call from freshly read provider settings. If the
        /// settings are not a WorkOrderProvider&lt;object&gt;, the lambda yields null, and
        /// CityworksUtils decides what that means.
        /// </summary>
        private CityworksConfiguration GetConfiguration()
        {
            // The same literal 7 is also passed to GetThisConfiguration and SaveConfiguration in
            // CityworksConfigurationController; changing one without the others would read and
            // write different records.
            return CityworksUtils.GetCityworksConfiguration(() => ReadSettings(7) as WorkOrderProvider<object>);
        }

        private void ShowMessage(string message)
        {
            MessageBox.Show(message, "CityworksCore", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private SortableBindingList<CityworksDisplayModel> GetAllServiceOrders(
            int providerId, Account account, CityworksConfiguration configuration)
        {
            // The configuration is sent as XML rather than as an object. A result that is not a
            // List<CityworksDisplayModel> becomes null through the as cast before it reaches the
            // binding-list constructor.
            return new SortableBindingList<CityworksDisplayModel>(WcfFactoryController.Invoke<IWorkOrderService, object>(w =>
                    w.ReadWorkOrdersListByCustomerLocationForCompany(AccessManager.CompanyID, providerId, account,
                        ObjectSerializer.SerializeToXml(configuration)))
                as System.Collections.Generic.List<CityworksDisplayModel>);
        }
    }
}
