/*
 * Client side of the work-order provider interface for the service-order integration, exported
 * with the single tag "Ums". Configuration reads and saves, and the capability query, are
 * forwarded as single calls to the work order service through WcfFactoryController. The launch,
 * add, edit and delete actions share one path: ReadConfigFromProvider resolves a Configuration, a
 * URL is built from it using the current company and user from AccessManager, and
 * OpenServiceOrderView opens that URL either in an external process or in an embedded browser
 * window. CreateTableStyle separately describes the read-only grid used to list service order
 * models.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Utils; 
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.TableStyle;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using Nordabex.Ums.ServiceOrders.Client.Controllers;
using Nordabex.Ums.ServiceOrders.Client.ViewModels;
using Nordabex.Ums.ServiceOrders.Client.Views;
using Nordabex.Ums.ServiceOrders.Shared;
using Configuration = Nordabex.Ums.ServiceOrders.Shared.Configuration;

namespace Nordabex.Ums.ServiceOrders.Client
{
    /// <summary>
    /// The export attribute registers the class under the provider interface type together with the
    /// string "Ums".
    /// </summary>
    [ExternalInterfaceProviderExport(typeof(IWorkOrderClientProvider), new[] { "Ums" })]
    public class ServiceOrderClientProvider : IWorkOrderClientProvider
    {
        // Delegates to the configuration controller and returns whatever object it produces,
        // unchanged.
        public object ConfigureApplication(IWin32Window owner, int intWorkOrderAppID, int configurationID)
        {
            return ServiceOrderConfigurationController.ConfigureServiceOrder(owner, intWorkOrderAppID, configurationID);
        }

        // All four arguments go to the service in one call; a null configurationID is passed
        // through as is.
        public void SaveConfiguration(int intWorkOrderAppID, object inObj, int userAltered, int? configurationID)
        {
            WcfFactoryController.Invoke<IWorkOrderService>(w=> w.SaveConfiguration(intWorkOrderAppID, inObj, userAltered, configurationID));
        }

        public object ReadSettings(int intWorkOrderAppID)
        {
            // The result is the active provider for the current company and the given application;
            // ReadConfigFromProvider casts it to WorkOrderProvider<Configuration>.
            return WcfFactoryController.Invoke<IWorkOrderService, object>(w => w.GetThisActiveProviderForCompany(AccessManager.CompanyID, intWorkOrderAppID));
        }

        public object GetThisConfiguration(int intWorkOrderAppID, int configurationID)
        {
            return WcfFactoryController.Invoke<IWorkOrderService, object>(w => w.ReadConfiguration(intWorkOrderAppID, configurationID));
        }

        public void LaunchApplication<T>(IWin32Window owner, WorkOrderProvider<T> provider) where T : class
        {
            var config = ReadConfigFromProvider(provider);
            // Only the login URL is needed here, because no account or service order is involved.
            OpenServiceOrderView(owner, config, config.GetLoginUrl(AccessManager.CompanyID, AccessManager.UserID), modal:false);
        }

        public void AddServiceOrder<T>(IWin32Window owner, WorkOrderProvider<T> provider, Account account) where T : class
        {
            var config = ReadConfigFromProvider(provider);
            // A work order ID of 0 is passed because a new order has no existing ID yet.
            OpenServiceOrderView(owner, config, config.GetServiceOrderUrl("add",AccessManager.CompanyID, account, AccessManager.UserID, AccessManager.UserIDNo, 0), modal:true);
        }

        public void EditServiceOrder<T, Trow>(IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row)  where T : class
        {
            // Nothing opens unless the grid row is a DataRowView. Its "WorkOrderID" value is
            // unboxed to int, which throws InvalidCastException if the cell holds DBNull or
            // another type.
            var view = row as DataRowView;
            if (view == null)
                return;

            var config = ReadConfigFromProvider(provider);
            OpenServiceOrderView(owner, config, config.GetServiceOrderUrl("edit",AccessManager.CompanyID, account, AccessManager.UserID, AccessManager.UserIDNo, (int) view["WorkOrderID"]), modal:true);
        }

        public void DeleteServiceOrder<T, Trow>(IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row) where T : class
        {
            // This follows the same row check and ID unboxing as the edit action, with "delete" as
            // the action name.
            var view = row as DataRowView;
            if (view == null)
                return;

            var config = ReadConfigFromProvider(provider);
            OpenServiceOrderView(owner, config, config.GetServiceOrderUrl("delete",AccessManager.CompanyID, account, AccessManager.UserID, AccessManager.UserIDNo, (int) view["WorkOrderID"]), modal: true);
        }

        public DataGridTableStyle CreateTableStyle<T>(WorkOrderProvider<T> provider)
        {
            // The style binds to the grid source by type name, and for a generic type that name
            // carries only the arity (for example "SortableBindingList`1"), not the item type.
            var tableStyle = new NordabexDataGridTableStyle
                                 {
                                     MappingName = typeof (SortableBindingList<ServiceOrderModel>).Name,
                                     ReadOnly = true,
                                     IsCoulmnHeaderFromResource=true,
                                     RowHeadersVisible=false,
                                     AllowSorting=true
                                 };
            #region columns 
            // Each MappingName must match a property name of the bound items, or that column shows
            // nothing. The first column is 116 wide and the others are 112.
            tableStyle.GridColumnStyles.Add(new DataGridStringColumn()
            {
                MappingName = "ServiceOrderNumber",
                HeaderText = "Service Order No.",
                Width = 116
            });
            tableStyle.GridColumnStyles.Add(new DataGridStringColumn()
            {
                MappingName = "Category",
                HeaderText = "Category",
                Width = 112
            });
            tableStyle.GridColumnStyles.Add(new DataGridStringColumn()
            {
                MappingName = "Status",
                HeaderText = "Status",
                Width = 112
            });
            tableStyle.GridColumnStyles.Add(new DataGridStringColumn()
            {
                MappingName = "Priority",
                HeaderText = "Priority",
                Width = 112
            });

            // The four schedule and actual date columns use the date-time column type, not the
            // string type.
            tableStyle.GridColumnStyles.Add(new DataGridDateTimeColumn()
            {
                MappingName = "ScheduledStartDate",
                HeaderText = "Scheduled Start",
                Width = 112
            });

            tableStyle.GridColumnStyles.Add(new DataGridDateTimeColumn()
            {
                MappingName = "ScheduledEndDate",
                HeaderText = "Scheduled End",
                Width = 112
            });

            tableStyle.GridColumnStyles.Add(new DataGridDateTimeColumn()
            {
                MappingName = "ActualStartDate",
                HeaderText = "Actual Start",
                Width = 112
            });

            tableStyle.GridColumnStyles.Add(new DataGridDateTimeColumn()
            {
                MappingName = "ActualEndDate",
                HeaderText = "Actual End",
                Width = 112
            });
            #endregion
            return tableStyle;
        }

        public object ReadWorkOrdersListByCustomerLocation(int providerID, Account account)
        {
            throw new NotImplementedException();
        }

        public InterfaceCapabilities GetInterfaceCapabilities()
        {
            // The capability query is always for the Ums provider, whatever provider launched the
            // call.
            return WcfFactoryController.Invoke<IWorkOrderService, InterfaceCapabilities>(w => w.GetInterfaceCapabilities(ServiceOrderProvider.Ums));
        }



        private Configuration ReadConfigFromProvider<T>(WorkOrderProvider<T> provider)
        {
            // When the provider carries no XML configuration, it is read again from the service by
            // ProviderID. The "as" cast returns null if that result is not a
            // WorkOrderProvider<Configuration>, and reading its configuration then throws
            // NullReferenceException. Otherwise the stored XML is deserialized into a
            // Configuration.
            return string.IsNullOrEmpty(provider.ProviderConfiguration)
                       ? (ReadSettings(provider.ProviderID) as WorkOrderProvider<Configuration>).
                             ServiceOrderProviderConfiguration
                       : ObjectSerializer.DeserializeFromXml
                             <Configuration
                             >(provider.
                                   ProviderConfiguration);
        }

        private void OpenServiceOrderView(IWin32Window owner, Configuration config, string url, bool modal)
        {
            // With IsOpenExternal set, the URL goes to a separate process and the method returns
            // before any embedded-browser setup.
            if (config.IsOpenExternal)
            {
                ClientUtilities.StartProcess(owner, url);
                return;                
            }
            // Browser compatibility settings are applied before the embedded window is created.
            // new Uri throws UriFormatException if the URL is not a valid absolute URI.
            ClientUtilities.EnsureBrowserCompatSettings();
            var source = new Uri(url);
            
            // ShowDialog blocks the caller until the browser window is closed.
            CreateWebBrowserWindow(source, owner).ShowDialog();
        }

        private NordabexWindow CreateWebBrowserWindow(Uri initialUri, IWin32Window ownerHandle)
        {
            // The window is centred on the owner form, and its title comes from the
            // "mnuNewWorkOrders" resource string.
            var win = new NORDABEX.UMS.Client.Presentation.Windows.WebBrowserWindow2
                {
                    WebBrowserSource=initialUri,
                    OwnerForm=ownerHandle,
                    WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                    WindowState = System.Windows.WindowState.Normal,
                    Title = ResourceHolder.GetString("mnuNewWorkOrders"),
                };

            return win;
        }
        
    }
}
