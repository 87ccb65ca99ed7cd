/*
 * Implements the work-order client provider contract for the Elements service-order system.
 * Configuration is edited in a modal dialog, and it is stored and read through calls to an
 * IWorkOrderService passed to WcfFactoryController. The launch, add, edit and delete actions each
 * call ReadConfigFromProvider and then OpenElementsView. ReadConfigFromProvider uses the
 * provider's inline XML if there is any, and otherwise the company's stored settings.
 * OpenElementsView shows the built URL either in an external process or in a modal in-app browser
 * window. Service orders are listed for an account through ReadWorkOrdersListByCustomerLocation,
 * whose list type is matched by the grid style that CreateTableStyle builds.
 */
#region Using Directives

using NORDABEX.UMS.Client.Utils;
using System;
using System.Windows.Forms;
using NORDABEX.UMS.ElementsXS.Client.Forms;
using NORDABEX.UMS.ElementsXS.Shared;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.Client.Presentation.Windows;
using NORDABEX.UMS.Client.Presentation;
using Account = NORDABEX.UMS.Shared.Models.Account;
using System.Collections.ObjectModel;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.TableStyle;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using System.Windows;
using NORDABEX.UMS.ElementsXS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

#endregion

namespace NORDABEX.UMS.ElementsXS.Client
{
    using Configuration = NORDABEX.UMS.ElementsXS.Shared.Configuration;
    /// <summary>
    /// Exported as an IWorkOrderClientProvider under the key "ElementsXS".
    /// </summary>
    [ExternalInterfaceProviderExport( typeof( IWorkOrderClientProvider ), "ElementsXS" )]
    public class ElementsInterface : IWorkOrderClientProvider
    {
        #region IWorkOrderClientProvider interface for App

        #region Interface Configuration

        /// <summary>
        /// this method will be called to Configure application
        /// </summary>
        public object ConfigureApplication( IWin32Window owner, int intWorkOrderAppID, int configurationID )
        {
            // ConfigurationID and ProviderID are set before ShowDialog so they are in place when
            // the dialog opens, and the form is disposed when the using block ends.
            using ( var frmSettings = new ElementsConfiguration() )
            {
                frmSettings.ConfigurationID = configurationID;
                frmSettings.ProviderID = intWorkOrderAppID;
                frmSettings.ShowDialog( owner );
            }
            // Returns true whatever the user chose in the dialog.
            return true;
        }

        /// <summary>
        /// This method will be called to Save Settings
        /// </summary>
        public void SaveConfiguration( int intWorkOrderAppID, object inObj, int userAltered, int? configurationID )
        {
            // All arguments go to the service unchanged, including a null configurationID.
            WcfFactoryController.Invoke<IWorkOrderService>( w => w.SaveConfiguration( intWorkOrderAppID, inObj, userAltered, configurationID ) );
        }

        /// <summary>
        /// This method will be called to Read Settings
        /// </summary>
        public object ReadSettings( int intWorkOrderAppID )
        {
            // Looks up the provider that is active for the current company rather than one
            // particular configuration. ReadConfigFromProvider and
            // ReadWorkOrdersListByCustomerLocation cast this result to a WorkOrderProvider type.
            return WcfFactoryController.Invoke<IWorkOrderService, object>( w => w.GetThisActiveProviderForCompany( AccessManager.CompanyID, intWorkOrderAppID ) );
        }

        /// <summary>
        /// Unlike ReadSettings, reads one named configuration of the provider, whether or not it is
        /// the active one.
        /// </summary>
        public object GetThisConfiguration( int intWorkOrderAppID, int configurationID )
        {
            return WcfFactoryController.Invoke<IWorkOrderService, object>( w => w.ReadConfiguration( intWorkOrderAppID, configurationID ) );
        }

        #endregion Interface Configuration

        #region Launch Application

        /// <summary>
        /// This method Launches Application
        /// </summary>
        public void LaunchApplication<T>( IWin32Window owner, WorkOrderProvider<T> provider ) where T : class
        {
            // No account or order is involved here, so the URL depends only on the current company
            // and user.
            Configuration config = ReadConfigFromProvider( provider );
            OpenElementsView( owner, config, config.GetLoginUrl( AccessManager.CompanyID, AccessManager.UserID ) );
        }

        #endregion Launch Application

        #region Service Order

        public void AddServiceOrder<T>( IWin32Window owner, WorkOrderProvider<T> provider, Account account )
            where T : class
        {
            Configuration config = ReadConfigFromProvider( provider );
            // Add mode passes 0 as the service-order ID because no order exists yet. The location
            // number and the customer account number are read from account, so account, its
            // Location and its Customer must all be non-null.
            OpenElementsView( owner, config, config.GetServiceOrderUrl( "add", AccessManager.CompanyID, account.Location.LocationNo, account.Customer.AccountNo, AccessManager.UserID, AccessManager.UserIDNo, 0, config.DepartmentID ) );
        }

        public void EditServiceOrder<T, Trow>( IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row )
            where T : class
        {
            // A row that is null or is not a ServiceOrderModel makes the method return without
            // opening anything.
            var selectedRow = row as ServiceOrderModel;
            if ( selectedRow == null )
            {
                return;
            }

            Configuration config = ReadConfigFromProvider( provider );
            // Builds the same URL as AddServiceOrder, but in "edit" mode and with the selected
            // row's ServiceOrderID.
            OpenElementsView( owner, config, config.GetServiceOrderUrl( "edit", AccessManager.CompanyID, account.Location.LocationNo, account.Customer.AccountNo, AccessManager.UserID, AccessManager.UserIDNo, selectedRow.ServiceOrderID, config.DepartmentID ) );
        }

        public void DeleteServiceOrder<T, Trow>( IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row )
            where T : class
        {
            // Uses the same row guard as EditServiceOrder, so an unusable row does nothing.
            var selectedRow = row as ServiceOrderModel;
            if ( selectedRow == null )
            {
                return;
            }

            // From here on the method behaves exactly like EditServiceOrder, and no delete request
            // is sent from this class.
            Configuration config = ReadConfigFromProvider( provider );
            // Opens the page of the selected order, where it can be deleted.
            OpenElementsView( owner, config, config.GetServiceOrderUrl( "edit", AccessManager.CompanyID, account.Location.LocationNo, account.Customer.AccountNo, AccessManager.UserID, AccessManager.UserIDNo, selectedRow.ServiceOrderID, config.DepartmentID ) );
        }

        public DataGridTableStyle CreateTableStyle<T>( WorkOrderProvider<T> provider )
        {
            // MappingName is the list type's name so that the style applies when a grid is bound
            // to a SortableBindingList<ServiceOrderModel>, which is the type
            // ReadWorkOrdersListByCustomerLocation returns. The grid is read-only and sortable,
            // and it has no row headers.
            DataGridTableStyle style = new NordabexDataGridTableStyle
            {
                MappingName = typeof ( SortableBindingList<ServiceOrderModel> ).Name,
                ReadOnly = true,
                IsCoulmnHeaderFromResource = true,
                RowHeadersVisible = false,
                AllowSorting = true
            };

            // Columns appear in the order they are added, and each MappingName must match a
            // ServiceOrderModel property. The first column is 116 wide and all others are 112.
            style.GridColumnStyles.Add( new DataGridStringColumn
            {
                MappingName = "ServiceOrderNumber",
                HeaderText = "Service Order No.",
                Width = 116
            }
            );

            style.GridColumnStyles.Add( new DataGridStringColumn
            {
                MappingName = "Category",
                HeaderText = "Category",
                Width = 112
            }
            );

            style.GridColumnStyles.Add( new DataGridStringColumn
            {
                MappingName = "Status",
                HeaderText = "Status",
                Width = 112
            }
            );

            style.GridColumnStyles.Add( new DataGridStringColumn
            {
                MappingName = "Priority",
                HeaderText = "Priority",
                Width = 112
            }
            );

            // The four schedule and actual date columns use date-time column styles instead of
            // string columns.
            style.GridColumnStyles.Add( new DataGridDateTimeColumn
            {
                MappingName = "ScheduledStartDate",
                HeaderText = "Scheduled Start",
                Width = 112
            }
            );

            style.GridColumnStyles.Add( new DataGridDateTimeColumn
            {
                MappingName = "ScheduledEndDate",
                HeaderText = "Scheduled End",
                Width = 112
            }
            );

            style.GridColumnStyles.Add( new DataGridDateTimeColumn
            {
                MappingName = "ActualStartDate",
                HeaderText = "Actual Start",
                Width = 112
            }
            );

            style.GridColumnStyles.Add( new DataGridDateTimeColumn
            {
                MappingName = "ActualEndDate",
                HeaderText = "Actual End",
                Width = 112
            }
            );
            return style;
        }

        public object ReadWorkOrdersListByCustomerLocation( int providerID, Account account )
        {
            // The stored settings supply the ConfigurationID passed to the service. The reply is
            // cast to ObservableCollection<ServiceOrderModel> and wrapped so the grid can sort it.
            var settings = ReadSettings( providerID ) as WorkOrderProvider<object>;
            return
                new SortableBindingList<ServiceOrderModel>(
                    WcfFactoryController.Invoke<IWorkOrderService, object>( w =>
                        w.ReadWorkOrdersListByCustomerLocationForCompany( AccessManager.CompanyID, settings.ConfigurationID,
                            account, null ) ) as ObservableCollection<ServiceOrderModel> );
        }

        public InterfaceCapabilities GetInterfaceCapabilities()
        {
            // Capabilities are requested for ServiceOrderProvider.Elements alone, with no company
            // or configuration.
            return WcfFactoryController.Invoke<IWorkOrderService, InterfaceCapabilities>( w => w.GetInterfaceCapabilities( ServiceOrderProvider.Elements ) );
        }

        #endregion Service Order

        #region Private Helpers

        private Configuration ReadConfigFromProvider<T>( WorkOrderProvider<T> provider )
        {
            // The provider's own XML takes precedence. When ProviderConfiguration is null or
            // empty, for example "", the method reads the stored settings for provider.ProviderID
            // and returns their ServiceOrderProviderConfiguration instead.
            if ( string.IsNullOrEmpty( provider.ProviderConfiguration ) )
                return ( ReadSettings( provider.ProviderID ) as WorkOrderProvider<Configuration> ).ServiceOrderProviderConfiguration;
            return ObjectSerializer.DeserializeFromXml<Configuration>( provider.ProviderConfiguration );
        }

        private void OpenElementsView( IWin32Window owner, Configuration config, string url )
        {
            // When IsOpenExternal is true, the URL is passed to ClientUtilities.StartProcess and
            // the method returns without parsing it or building a window.
            if ( config.IsOpenExternal )
            {
                ClientUtilities.StartProcess( owner, url ); return;
            }

            // Only the in-app path parses the URL. The Uri constructor throws UriFormatException
            // for a relative or malformed string.
            var elementsUri = new Uri( url );

            // ShowDialog blocks, so the calling action returns only after the user closes the
            // browser window.
            CreateWebBrowserWindow( elementsUri, owner ).ShowDialog();
        }

        private NordabexWindow CreateWebBrowserWindow( Uri initialUri, IWin32Window ownerHandle )
        {
            // The window is centred on its owner and opens in the normal state, and its title
            // comes from the "Elements" resource string.
            var browserWindow = new WebBrowserWindow2 { OwnerForm = ownerHandle, WebBrowserSource = initialUri, WindowStartupLocation = WindowStartupLocation.CenterOwner, WindowState = WindowState.Normal };
            browserWindow.Title = FWK.UI.ResourceHolder.GetString( "Elements" );

            return browserWindow;
        }

        #endregion Private Helpers

        #endregion IWorkOrderClientProvider interface for App
    }
}
