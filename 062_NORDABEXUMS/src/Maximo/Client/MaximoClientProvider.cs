/*
 * Implements the Maximo work-order provider for the client. Configuration, the customer's order
 * list and new orders all come through IWorkOrderService calls. Orders are shown by opening
 * Maximo's web UI in a browser, not in an in-app editor. Adding and editing both end in
 * OpenServiceOrder, which builds a URL from the provider's BaseUrl and the order's type and ID.
 * That BaseUrl comes from the provider's serialized ProviderConfiguration when present, and
 * otherwise from a fresh ReadSettings call. CreateTableStyle supplies the read-only grid layout
 * for listing orders, and launching or deleting an order throws.
 */
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Common.Controllers.ServiceOrders.TypeSelection;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Maximo.Client.ViewModels;
using NORDABEX.UMS.Maximo.Shared;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ServiceOrders;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Maximo.Client
{
	using Configuration = NORDABEX.UMS.Maximo.Shared.Configuration;
	/// <summary>
	/// Exports the class as an IWorkOrderClientProvider under the key "Maximo".
	/// </summary>
	[ExternalInterfaceProviderExport(typeof(IWorkOrderClientProvider), "Maximo")]
	public class MaximoClientProvider : IWorkOrderClientProvider
	{
		public object ConfigureApplication(IWin32Window owner, int intWorkOrderAppID, int configurationID)
		{
			return MaximoConfigurationController.ConfigureServiceOrder(owner, intWorkOrderAppID, configurationID);
		}

		public void SaveConfiguration(int intWorkOrderAppID, object inObj, int userAltered, int? configurationID)
		{
			WcfFactoryController.Invoke<IWorkOrderService>(w => w.SaveConfiguration(intWorkOrderAppID, inObj, userAltered, configurationID));
		}

		public object ReadSettings(int intWorkOrderAppID)
		{
			// Scoped to the company of the current AccessManager session;
			// ReadWorkOrdersListByCustomerLocation and ReadConfigFromProvider cast the result to a
			// WorkOrderProvider type.
			return WcfFactoryController.Invoke<IWorkOrderService, object>(w => w.GetThisActiveProviderForCompany(AccessManager.CompanyID, intWorkOrderAppID));
		}

		public object GetThisConfiguration(int intWorkOrderAppID, int configurationID)
		{
			return WcfFactoryController.Invoke<IWorkOrderService, object>(w => w.ReadConfiguration(intWorkOrderAppID, configurationID));
		}


		public object ReadWorkOrdersListByCustomerLocation(int providerID, Account account)
		{
			// The provider ID is first resolved to its active settings so the list query can pass
			// that provider's ConfigurationID; a reply that is not an
			// ObservableCollection<MaximoServiceOrderModel> becomes null through the as-cast.
			var readSettings = this.ReadSettings(providerID) as WorkOrderProvider<object>;
			return RemoteObjects.Invoke<IWorkOrderService, object>(o => o.ReadWorkOrdersListByCustomerLocationForCompany(AccessManager.CompanyID, readSettings.ConfigurationID, account, (string)null)) as ObservableCollection<MaximoServiceOrderModel>;
		}

		public InterfaceCapabilities GetInterfaceCapabilities()
		{
			return WcfFactoryController.Invoke<IWorkOrderService, InterfaceCapabilities>(w => w.GetInterfaceCapabilities(ServiceOrderProvider.Maximo));
		}

		/// <summary>
		/// Any call throws NotSupportedException.
		/// </summary>
		public void LaunchApplication<T>(IWin32Window owner, WorkOrderProvider<T> provider) where T : class
		{
			//not necessary
			throw new NotSupportedException();
		}

		public void AddServiceOrder<T>(IWin32Window owner, WorkOrderProvider<T> provider, Account account) where T : class
		{
			// Shows the type-selection dialog; when no type is chosen the result has no value and
			// the server is not contacted.
			var selectedType = ServiceOrderTypeSelectionController.GetServiceOrderType(owner);
			if (selectedType.HasValue)
			{
				// The chosen enum value is sent as an int together with the current user's ID; if
				// the reply is not a MaximoServiceOrderModel, the as-cast gives null and
				// OpenServiceOrder does nothing.
				var newOne = RemoteObjects.Invoke<IWorkOrderService, object>(o => o.CreateServiceOrder(AccessManager.CompanyID, provider.ConfigurationID, account, AccessManager.User.UserID, (int)selectedType.Value)) as MaximoServiceOrderModel;
				OpenServiceOrder(newOne, provider);
			}
		}


		public void EditServiceOrder<T, Trow>(IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row)
			 where T : class
		{
			// A row of any other type casts to null, so OpenServiceOrder then silently does
			// nothing; owner and account are not used.
			var edited = row as MaximoServiceOrderModel;
			OpenServiceOrder(edited, provider);
		}

		public void OpenServiceOrder<T>(MaximoServiceOrderModel serviceOrder, WorkOrderProvider<T> provider)
		{
			// A missing order, a missing provider or an empty BaseUrl each end the call quietly,
			// without an error to the caller.
			if (serviceOrder == null || provider == null) return;
			var config = ReadConfigFromProvider(provider);
			if (string.IsNullOrEmpty(config?.BaseUrl)) return;
			// The base is trimmed and given a trailing slash so the relative ui/ path joins onto
			// it.
			string concat = WcfUtilities.EnsureTrailingSlash(config.BaseUrl.Trim());
			// Service requests are looked up by TicketUID in the sr app and work orders by
			// WorkOrderID in wotrack_cs; for example, TicketUID 42 gives a query ending in
			// ticketuid=42&forcereload=true. Any other type leaves only the base URL, which is
			// still opened.
			switch (serviceOrder.Type)
			{
				case MaximoServiceOrderType.ServiceRequest:
					concat += string.Format("ui/?&event=loadapp&value=sr&additionalevent=useqbe&additionaleventvalue=ticketuid={0}&forcereload=true", serviceOrder.TicketUID);
					break;
				case MaximoServiceOrderType.WorkOrder:
					concat += string.Format("ui/?&event=loadapp&value=wotrack_cs&additionalevent=useqbe&additionaleventvalue=workorderid={0}&forcereload=true", serviceOrder.WorkOrderID);
					break;
				default:
					break;
			}
			// The finished URL is passed to Process.Start, which hands it to the shell to open.
			System.Diagnostics.Process.Start(concat);
		}

		public void DeleteServiceOrder<T, Trow>(IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row)
			where T : class
		{
			// Any call throws NotSupportedException.
			throw new NotSupportedException();
		}



		public DataGridTableStyle CreateTableStyle<T>(WorkOrderProvider<T> provider)
		{
			// MappingName uses Type.Name of the generic collection, which is
			// ObservableCollection`1 and does not include the element type.
			var mainGridFieldsCollection = new UMS.FWK.UI.TableStyle.NordabexDataGridTableStyle()
			{
				MappingName = typeof(ObservableCollection<MaximoServiceOrderModel>).Name,
				ReadOnly = true,
				IsCoulmnHeaderFromResource = true,
				RowHeadersVisible = false,
				AllowSorting = true
			};
			// Each MappingName names the row property the column shows; the column widths add up
			// to 884 (80 + 314 + seven columns of 70).
			var column = new FWK.UI.DataGridColumnStyles.DataGridStringColumn()
			{
				MappingName = "Number",
				HeaderText = "Number",
				Width = 80
			};
			mainGridFieldsCollection.GridColumnStyles.Add(column);
			var dateColumn = new FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn()
			{
				MappingName = "ReportDate",
				HeaderText = "Date Reported",
				DataAlignment = System.Windows.Forms.HorizontalAlignment.Left,
				Width = 70
			};
			mainGridFieldsCollection.GridColumnStyles.Add(dateColumn);
			// Only Description sets NullText, to an empty string, so a null description shows as a
			// blank cell.
			column = new FWK.UI.DataGridColumnStyles.DataGridStringColumn()
			{
				MappingName = "Description",
				HeaderText = "Description",
				Width = 314,
				NullText = string.Empty
			};
			mainGridFieldsCollection.GridColumnStyles.Add(column);
			column = new FWK.UI.DataGridColumnStyles.DataGridStringColumn()
			{
				MappingName = "Status",
				HeaderText = "Status",
				Width = 70
			};
			mainGridFieldsCollection.GridColumnStyles.Add(column);
			column = new FWK.UI.DataGridColumnStyles.DataGridStringColumn()
			{
				MappingName = "WorkType",
				HeaderText = "Work Type",
				Width = 70
			};
			mainGridFieldsCollection.GridColumnStyles.Add(column);
			dateColumn = new FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn()
			{
				MappingName = "ScheduledStartDate",
				HeaderText = "Sched Start",
				DataAlignment = System.Windows.Forms.HorizontalAlignment.Left,
				Width = 70
			};
			mainGridFieldsCollection.GridColumnStyles.Add(dateColumn);
			dateColumn = new FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn()
			{
				MappingName = "ScheduledFinishDate",
				HeaderText = "Sched Finish",
				DataAlignment = System.Windows.Forms.HorizontalAlignment.Left,
				Width = 70
			};
			mainGridFieldsCollection.GridColumnStyles.Add(dateColumn);
			dateColumn = new FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn()
			{
				MappingName = "ActualStartDate",
				HeaderText = "Act Start",
				DataAlignment = System.Windows.Forms.HorizontalAlignment.Left,
				Width = 70
			};
			mainGridFieldsCollection.GridColumnStyles.Add(dateColumn);
			dateColumn = new FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn()
			{
				MappingName = "ActualFinishDate",
				HeaderText = "Act Finish",
				DataAlignment = System.Windows.Forms.HorizontalAlignment.Left,
				Width = 70
			};
			mainGridFieldsCollection.GridColumnStyles.Add(dateColumn);
			return mainGridFieldsCollection;
		}

		private Configuration ReadConfigFromProvider<T>(WorkOrderProvider<T> provider)
		{
			// An empty ProviderConfiguration means the settings are fetched again from the server
			// by ProviderID; otherwise the XML held in that string is deserialized directly.
			if(string.IsNullOrEmpty(provider.ProviderConfiguration))
				return (this.ReadSettings(provider.ProviderID) as WorkOrderProvider<Maximo.Shared.Configuration>).ServiceOrderProviderConfiguration;
			return ObjectSerializer.DeserializeFromXml<Configuration>(provider.ProviderConfiguration);
		}
	}
}
