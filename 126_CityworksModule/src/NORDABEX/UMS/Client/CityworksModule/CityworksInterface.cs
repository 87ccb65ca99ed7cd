/*
 * Client-side Cityworks work order provider. The launch, add, edit and delete actions build a
 * single-sign-on token from the current AccessManager identity. When they go ahead, they resolve a
 * CWConfiguration from the provider, ask it for a target URL and pass that URL to
 * OpenNordabexCityworksView. That method either starts an external process or shows a
 * CityworksView form. Settings and configuration reads and saves are remote calls through
 * RemoteObjects to IWorkOrderService. CreateTableStyle defines the grid used to list
 * CwRequestUmsDisplay rows.
 */
using NORDABEX.UMS.Client.CityworksModule.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Common.Cityworks.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.TableStyle;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.CityworksModule;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.CityworksModule
{
	[ExternalInterfaceProviderExport(typeof(IWorkOrderClientProvider), new string[] { "Cityworks" })]
	public class CityworksInterface : IWorkOrderClientProvider, IExternalInterfaceProvider, IWorkOrderBatchClientProvider
	{
		// Same flow as LaunchApplication, but the configuration builds a batch-mode URL instead of
		// the dashboard URL. The view is shown non-modally.
		public void LaunchApplicationBatchMode<T>(IWin32Window owner, WorkOrderProvider<T> provider) where T : class
		{
			CWConfiguration config = ReadConfigFromProvider(provider);
			string ssoToken = CWConfiguration.CreateToken(AccessManager.CompanyID, AccessManager.UserIDNo, AccessManager.UserID);
			OpenNordabexCityworksView(owner, config, config.BatchModeUrl(ssoToken), modal: false);
		}

		public object ConfigureApplication(IWin32Window owner, int intWorkOrderAppID, int configurationID)
		{
			using (CityworksConfiguration cityworksConfiguration = new CityworksConfiguration())
			{
				cityworksConfiguration.ProviderID = intWorkOrderAppID;
                cityworksConfiguration.ConfigurationID = configurationID;
                cityworksConfiguration.ShowDialog(owner);
			}
			// The dialog's result is never inspected, so true is returned whether the user saved
			// or cancelled. The using block has already disposed the form once ShowDialog
			// returned.
			return true;
		}

        public void SaveConfiguration(int intWorkOrderAppID, object inObj, int userAltered, int? configurationID)
        {
            RemoteObjects.Invoke(delegate (IWorkOrderService x)
            {
                 x.SaveConfiguration(intWorkOrderAppID, inObj, userAltered, configurationID);
            });
        }

        public object ReadSettings(int intWorkOrderAppID)
        {
            // Returns the company's active provider record for this application ID as a plain
            // object. Callers cast it to the WorkOrderProvider<T> shape they expect.
            return RemoteObjects.Invoke((IWorkOrderService x) => x.GetThisActiveProviderForCompany(AccessManager.CompanyID, intWorkOrderAppID));
        }

        public object GetThisConfiguration(int intWorkOrderAppID, int configurationID)
        {
            return RemoteObjects.Invoke((IWorkOrderService x) => x.ReadConfiguration(intWorkOrderAppID, configurationID));
        }

        public void LaunchApplication<T>(IWin32Window owner, WorkOrderProvider<T> provider) where T : class {
			CWConfiguration config = ReadConfigFromProvider(provider);
			string ssoToken = CWConfiguration.CreateToken(AccessManager.CompanyID, AccessManager.UserIDNo, AccessManager.UserID);
            OpenNordabexCityworksView(owner, config, config.DashboardUrl(ssoToken), modal: false);
		}

        public void AddServiceOrder<T>(IWin32Window owner, WorkOrderProvider<T> provider, Account account) where T : class
        {
			CWConfiguration config = ReadConfigFromProvider(provider);
			string ssoToken = CWConfiguration.CreateToken(AccessManager.CompanyID, AccessManager.UserIDNo, AccessManager.UserID);
            // Stamps the caller's account with the current company before the request URL is built
            // from it. This changes the passed-in object.
            account.CompanyID = AccessManager.CompanyID;
            OpenNordabexCityworksView(owner, config, config.CreateSingleRequestUrl(ssoToken, account), modal: false);

        }

        public void EditServiceOrder<T, Trow>(IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row) where T : class
		{
			string ssoToken = CreateSiteToken();
			CwRequestUmsDisplay cwRequestUmsDisplay;
			// Rows of any other type, including null, leave silently without opening anything.
			if ((cwRequestUmsDisplay = row as CwRequestUmsDisplay) == null)
			{
				return;
			}
			CWConfiguration config = ReadConfigFromProvider(provider);
            OpenNordabexCityworksView(owner, config, config.EditRequestUrl(ssoToken, cwRequestUmsDisplay), modal: false);
		}
		
		private string CreateSiteToken()
		{
			return CWConfiguration.CreateToken(AccessManager.CompanyID, AccessManager.UserIDNo, AccessManager.UserID);
		}

		public void DeleteServiceOrder<T, Trow>(IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row) where T : class
		{
			string ssoToken = CreateSiteToken();
			CwRequestUmsDisplay cwRequestUmsDisplay;
			if ((cwRequestUmsDisplay = row as CwRequestUmsDisplay) == null)
			{
				return;
			}
			CWConfiguration config = ReadConfigFromProvider(provider);
            OpenNordabexCityworksView(owner, config, config.DeleteRequestUrl(ssoToken, cwRequestUmsDisplay), modal: false);
		}

		// A DataGrid picks a table style only when its MappingName matches the name of the bound
		// list type. Data must therefore be bound as SortableBindingList<CwRequestUmsDisplay> for
		// these columns to appear.
		public DataGridTableStyle CreateTableStyle<T>(WorkOrderProvider<T> provider)
		{
			NordabexDataGridTableStyle tableStyle = new NordabexDataGridTableStyle
			{
				MappingName = typeof(SortableBindingList<CwRequestUmsDisplay>).Name,
				ReadOnly = true,
				IsCoulmnHeaderFromResource = true,
				RowHeadersVisible = false,
				AllowSorting = true
			};
			// Each column's MappingName must match a property of CwRequestUmsDisplay. Null values
			// render as empty text, and the ID and Closed By columns are narrower (90) than the
			// rest (116).
			DataGridColumnStyle item = new DataGridStringColumn
			{
				MappingName = "RequestID",
				HeaderText = "ID",
				NullText = string.Empty,
				Width = 90
			};
			tableStyle.GridColumnStyles.Add(item);
			item = new DataGridStringColumn
			{
				MappingName = "Status",
				HeaderText = "Status",
				NullText = string.Empty,
				Width = 116
			};
			tableStyle.GridColumnStyles.Add(item);
			item = new DataGridStringColumn
			{
				MappingName = "Type",
				HeaderText = "Type",
				NullText = string.Empty,
				Width = 116
			};
			tableStyle.GridColumnStyles.Add(item);
			item = new DataGridStringColumn
			{
				MappingName = "Description",
				HeaderText = "Description",
				NullText = string.Empty,
				Width = 116
			};
			tableStyle.GridColumnStyles.Add(item);
			item = new DataGridStringColumn
			{
				MappingName = "InitiatedBy",
				HeaderText = "Initiated By",
				NullText = string.Empty,
				Width = 116
			};
			tableStyle.GridColumnStyles.Add(item);
			item = new DataGridStringColumn
			{
				MappingName = "SubmitTo",
				HeaderText = "Submitted To",
				NullText = string.Empty,
				Width = 116
			};
			tableStyle.GridColumnStyles.Add(item);
			DataGridColumnStyle dataGridColumnStyle = new DataGridStringColumn
			{
				MappingName = "DateTimeInit",
				HeaderText = "Date Opened",
				Width = 116,
				NullText = string.Empty
			};
			tableStyle.GridColumnStyles.Add(dataGridColumnStyle);
			dataGridColumnStyle = new DataGridStringColumn
			{
				MappingName = "DateTimeClosed",
				HeaderText = "Date Closed",
				NullText = string.Empty,
				Width = 116
			};
			tableStyle.GridColumnStyles.Add(dataGridColumnStyle);
			item = new DataGridStringColumn
			{
				MappingName = "ClosedBy",
				HeaderText = "Closed By",
				NullText = string.Empty,
				Width = 90
			};
			tableStyle.GridColumnStyles.Add(item);
			return tableStyle;
		}

		public object ReadWorkOrdersListByCustomerLocation(int providerID, Account account)
		{
			// The provider's ConfigurationID tells the server which stored configuration to query
			// for this account's location. The final cast yields null if the service returns a
			// different collection type.
			WorkOrderProvider<object> workOrderProvider = ReadSettings(providerID) as WorkOrderProvider<object>;
			return RemoteObjects.Invoke((IWorkOrderService o) => o.ReadWorkOrdersListByCustomerLocationForCompany(AccessManager.CompanyID, workOrderProvider.ConfigurationID, account, null)) as ObservableCollection<CwRequestUmsDisplay>;
		}

		public InterfaceCapabilities GetInterfaceCapabilities()
		{
			// Capabilities are requested for the fixed CityWorksAssetViewer kind, not for a
			// configured provider ID.
			return Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke((IWorkOrderService w) => w.GetInterfaceCapabilities(ServiceOrderProvider.CityWorksAssetViewer));
        }

        private CWConfiguration ReadConfigFromProvider<T>(WorkOrderProvider<T> provider)
        {
			// A provider that already carries serialized XML is deserialized locally with no
			// server call. Otherwise the active provider is fetched again and its typed
			// configuration is used.
			if (String.IsNullOrEmpty(provider.ProviderConfiguration))
			{
				var result = ReadSettings(provider.ProviderID) as WorkOrderProvider<CWConfiguration>;
				return result.ServiceOrderProviderConfiguration;
			}
			else
			{
                return ObjectSerializer.DeserializeFromXml<CWConfiguration>(provider.ProviderConfiguration);
			}
        }

		private void OpenNordabexCityworksView(IWin32Window owner, CWConfiguration config, string url, bool modal)
		{
			// External mode hands the URL to ClientUtilities.StartProcess and creates no
			// CityworksView.
			if (config.IsOpenExternal)
			{
				ClientUtilities.StartProcess(owner, url);
			}
			else
			{
                CityworksView view = new CityworksView(AccessManager.CompanyID, url);
				// The modal view blocks until closed, and the using block disposes it afterwards.
				if (modal)
				{
					using (view)
					{
						view.ShowDialog(owner);
					}
				}
				else
				{
					// Finds the form hosting the owner, so the view can be attached to the
					// application's MDI container.
					Form form = owner as Form;
					if (form == null)
						form = (owner as Control).FindForm();
					// Climbs from dialogs to their owners and from MDI children to their parent,
					// stopping at the first MDI container or at a form with neither. For example,
					// a control on a dialog owned by an MDI child resolves to the dialog, then to
					// the child, then to the container.
					while (form != null && !form.IsMdiContainer && (form.Owner != null || form.IsMdiChild))
					{
						if (form.IsMdiChild)
						{
							form = form.MdiParent;
							continue;
						}
						else
						{
							form = form.Owner;
							continue;
						}
					}

					// When no MDI container is found, the view opens as a free top-level window
					// instead of an MDI child.
					if (form != null && form.IsMdiContainer)
						view.MdiParent = form;
					// Show returns at once. WinForms disposes a modeless form when it is closed,
					// so no using block is needed here.
					view.Show();
				}
			}
		}
	}
}
