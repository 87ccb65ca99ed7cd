using System;
using System.Collections.ObjectModel;
using System.Net;
using System.Net.Cache;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Forms;
using NORDABEX.UMS.Cartegraph.Client.Controllers;
using NORDABEX.UMS.Cartegraph.Client.ViewModels;
using NORDABEX.UMS.Cartegraph.Shared;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.TableStyle;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NLog;
using RestSharp;

namespace NORDABEX.UMS.Cartegraph.Client
{
	/// <summary>
	/// The client interface provider for the Cartegraph Work Order Interface
	/// </summary>
	[ExternalInterfaceProviderExport(typeof(IWorkOrderClientProvider), "Cartegraph")]
	public class CartegraphClientProvider : IWorkOrderClientProvider
	{
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
		private string _cookie = string.Empty;
		private bool _validCookie = false;
		private RestClient _customerClient; //Client used to send POST requests to the Cartegraph CoreAPI for authentication.

		#region IExternalInterfaceClientProvider Members
		/// <summary>
		/// Configures the external interface involved in a service order.
		/// </summary>
		/// <param name="owner">Defines window owner for provider's configuration form</param>
		/// <param name="intWorkOrderAppID">WorkOrderAppID associated with this configuration</param>
		/// <param name="configurationID">The configuration to be configured, -1 means not associated to any configuration</param>
		/// <returns>Configuration Object</returns>
		public object ConfigureApplication(IWin32Window owner, int intWorkOrderAppID, int configurationID)
		{
			return CartegraphConfigurationController.ConfigureServiceOrder(owner, intWorkOrderAppID, configurationID);
		}

		/// <summary>
		/// Persist the external interface involved in a service order.
		/// </summary>
		/// <param name="inObj">Configuration Object</param>
		/// <param name="userAltered">UserID for user altering configuration</param>
		/// <param name="intWorkOrderAppID">WorkOrderAppID associated with this configuration</param>
		/// <param name="configurationID">The configuration to be altered</param>
		public void SaveConfiguration(int intWorkOrderAppID, object inObj, int userAltered, int? configurationID)
		{
			WcfFactoryController.Invoke<IWorkOrderService>(w => w.SaveConfiguration(intWorkOrderAppID, inObj, userAltered, configurationID));
		}

		/// <summary>
		/// Read the configuration information for a given provider
		/// </summary>
		/// <param name="intWorkOrderAppID">WorkOrderAppID associated to the current provider</param>
		/// <returns>DeepCopy of the Configuration Object within WorkOrderProvider</returns>
		public object ReadSettings(int intWorkOrderAppID)
		{
			return WcfFactoryController.Invoke<IWorkOrderService, object>(w => w.GetThisActiveProviderForCompany(AccessManager.CompanyID, intWorkOrderAppID));
		}

		/// <summary>
		/// Gets the configuration with the ID that has been passed in to this method
		/// </summary>
		/// <param name="intWorkOrderAppID">WorkOrderAppID asssociated to the current provider</param>
		/// <param name="configurationID">Configuration associated to current provider</param>
		/// <returns>DeepCopy of the Configuration Object within WorkOrderProvider</returns>
		public object GetThisConfiguration(int intWorkOrderAppID, int configurationID)
		{
			return WcfFactoryController.Invoke<IWorkOrderService, object>(w => w.ReadConfiguration(intWorkOrderAppID, configurationID));
		}

		public object ReadWorkOrdersListByCustomerLocation(int providerID, Account account)
		{
			WorkOrderProvider<object> settings = this.ReadSettings(providerID) as WorkOrderProvider<object>;
			bool repeat = false;

			// The loop ends only by returning: with the fetched list on success, or with null once
			// the user cancels the credentials prompt, which sets repeat to true, or once a fetch
			// fails for an account with no location number.
			while (!repeat)
			{
				// Authentication Validation - if there is not a valid cookie we want the user account to get authenticated
				if (!string.IsNullOrEmpty(account.Location.LocationNo) && (string.IsNullOrEmpty(_cookie) || !_validCookie))
				{
					CartegraphAuthenticateViewModel credentials = CartegraphAuthenticateController.GetCredentials(null);

					// Continue is false when the prompt is cancelled; repeat then both skips the
					// login below and ends the loop after the fetch attempt.
					repeat = !credentials.Continue;

					if (!repeat)
					{
						// Blank fields leave the cookie unchanged, so the fetch below still runs
						// and, if it fails, the prompt is shown again.
						if (string.IsNullOrEmpty(credentials.Username) || string.IsNullOrEmpty(credentials.Password))
						{
							_logger.Debug("CartegraphClientProvider.ReadWorkOrdersListByCustomerLocation: One or more of the credentials provided were found to be invalid. (Blank fields are invalid)");
							MessageBox.Show("Both fields are required and cannot be left blank. Please enter your credentials.", "Error: Invalid Field Text", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						else
						{
							string baseUrl = this.ReadConfigFromProvider(settings).BaseUrl;

							Tuple<string, string> creds = new Tuple<string, string>(credentials.Username, credentials.Password);
							// GetCookie returns null on an HTTP request failure and empty when no
							// cookie came back; both are treated as a failed login below.
							_cookie = GetCookie(creds, baseUrl);

							if (string.IsNullOrEmpty(_cookie))
							{
								_logger.Debug("CartegraphClientProvider.ReadWorkOrdersListByCustomerLocation: Cookie returned after LogIn was found to be Null/Empty. Credentials did not yield a successful LogIn.");
								MessageBox.Show("Login credentials did not yield a successful login attempt. Please re-enter your credentials.", "Error: Invalid Credentials", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
					}
				}

				// Attempt to establish a connection
				try
				{
					// Any exception here is taken as an expired session. A result of another type
					// comes back as null from the cast rather than throwing.
					var serviceOrders = RemoteObjects.Invoke<IWorkOrderService, object>(o => o.ReadWorkOrdersListByCustomerLocationForCompany(AccessManager.CompanyID, settings.ConfigurationID, account, _cookie)) as ObservableCollection<CartegraphServiceOrderModel>;
					return serviceOrders;
				}
				catch
				{
					_logger.Debug("CartegraphClientProvider.ReadWorkOrdersListByCustomerLocation: Cookie has expired for this session (Cookie timer has fully elapsed).");

					// The expiry message is shown only when a cookie was held; with no cookie the
					// prompt simply reappears.
					if (!string.IsNullOrEmpty(_cookie))
					{
						MessageBox.Show("Cookie has expired for this session (Cookie timer has fully elapsed). Please re-enter credentials.", "Error: Invalid Credentials", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					
					// Clearing the flag forces the credentials prompt on the next pass even though
					// the old cookie string is kept.
					_validCookie = false;
					// With no location number the prompt is never shown, so another pass cannot help.
					if (string.IsNullOrEmpty(account.Location.LocationNo))
					{
						return null;
					}
					continue;
				}
			}

			// Reached only after a cancelled prompt followed by a failed fetch.
			return null;
		}
		#endregion

		#region IWorkOrderClientProvider Members
		/// <summary>
		/// Gets the interface capabilities to determine which features should be supported for the Cartegraph data provider
		/// </summary>
		/// <returns>The Interface Capabilities to determine feature supprted in the Cartegraph provider</returns>
		public InterfaceCapabilities GetInterfaceCapabilities()
		{
			return WcfFactoryController.Invoke<IWorkOrderService, InterfaceCapabilities>(w => w.GetInterfaceCapabilities(ServiceOrderProvider.Cartegraph));
		}

		/// <summary>
		/// Launching the Cartegraph application is not supported.
		/// </summary>
		/// <typeparam name="T">Type of configuration is dependent on the provider.</typeparam>
		/// <param name="owner">The window that instantiates the external application.</param>
		/// <param name="provider">The current provider.</param>
		public void LaunchApplication<T>(IWin32Window owner, WorkOrderProvider<T> provider) where T : class
		{
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Adds a service order to this account
		/// </summary>
		/// <param name="owner">The window that instantiates the method.</param>
		/// <param name="provider">The current provider.</param>
		/// <param name="account">The Account to which the service order will be associated.</param>
		public void AddServiceOrder<T>(IWin32Window owner, WorkOrderProvider<T> provider, Account account) where T : class
		{
			// Opening a new link to open the location

			string url = this.ReadConfigFromProvider(provider).BaseUrl.Trim().EnsureTrailingSlash();
			// Without a cookie from an earlier sign-in in this session, nothing is created or
			// opened.
			if (!string.IsNullOrEmpty(_cookie))
			{
				// call CreateServiceOrder which will first ensure that the location is in Cartegraph (based on account), and then returns a CartegraphServiceOrderModel with the location OID and LocationNumber
				var serviceOrder = RemoteObjects.Invoke<IWorkOrderService, CartegraphServiceOrderModel>(o => o.CreateServiceOrder(AccessManager.CompanyID, provider.ConfigurationID, account, AccessManager.User.UserID, null) as CartegraphServiceOrderModel);
				try
				{
					// The base URL already ends in a slash, so the combined address has a doubled
					// slash before the fragment.
					url += "/#FlexUI/Edit/ServiceLocationsClass/{0}?tab=Components";
					// For example, OID 42 gives
					// ".../#FlexUI/Edit/ServiceLocationsClass/42?tab=Components".
					url = string.Format(url, serviceOrder.OID);
					System.Diagnostics.Process.Start(url);
				}
				catch (Exception ex)
				{
					_logger.Debug("CartegraphClientProvider.AddServiceOrder: Location: " + serviceOrder.OID + " not found in Cartegraph.");
					MessageBox.Show(ex.Message, "Error: Location not found in Cartegraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Opens a specific service order to view. This is decieving, as there is really no "editing".
		/// </summary>
		/// <typeparam name="Trow">Type of row is dependent of the provider.</typeparam>
		/// <param name="owner">The window that instantiates the method.</param>
		/// <param name="provider">The current provider.</param>
		/// <param name="account">The Account to which the service order will be associated.</param>
		/// <param name="row">The service order row to be opened.</param>
		public void EditServiceOrder<T, Trow>(IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row) where T : class
		{
			// Opening a new link to open a specific service order
			var serviceOrder = row as CartegraphServiceOrderModel;

			this.OpenServiceOrder(serviceOrder, provider);
		}

		/// <summary>
		/// Opens the given service order in the browser.
		/// </summary>
		/// <typeparam name="T">Configuration Model type.</typeparam>
		/// <param name="serviceOrder">The service order to open.</param>
		/// <param name="provider">The current provider.</param>
		public void OpenServiceOrder<T>(CartegraphServiceOrderModel serviceOrder, WorkOrderProvider<T> provider)
		{
			// Null rows, such as a row of another type that fails the cast in EditServiceOrder,
			// are ignored silently.
			if (null == serviceOrder || null == provider)
			{
				return;
			}

			var config = this.ReadConfigFromProvider(provider);

			// The null-conditional covers ReadConfigFromProvider returning null when no active
			// configuration is stored.
			if (string.IsNullOrEmpty(config?.BaseUrl))
			{
				_logger.Debug("CartegraphClientProvider.OpenServiceOrder: BaseURL for Cartegraph is blank, ensure it is present in Setup.");
				MessageBox.Show("Error: The BaseURL for Cartegraph was found to be blank. Please configure it in Setup > Service Order Providers", "Missing URL Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			var url = config.BaseUrl.Trim().EnsureTrailingSlash();
			// For example, OID 7 opens the task at ".../#FlexUI/Edit/cgTasksClass/7" in the
			// default browser.
			url += string.Format("/#FlexUI/Edit/cgTasksClass/{0}", serviceOrder.OID);
			System.Diagnostics.Process.Start(url);
		}

		/// <summary>
		/// Deleting service orders is not supported.
		/// </summary>
		/// <typeparam name="Trow">Type of row is dependent of the provider.</typeparam>
		/// <param name="owner">The window that instantiates the method.</param>
		/// <param name="provider">The current provider.</param>
		/// <param name="account">The Account to which the service order is associated.</param>
		/// <param name="row">The service order row.</param>
		public void DeleteServiceOrder<T, Trow>(IWin32Window owner, WorkOrderProvider<T> provider, Account account, Trow row) where T : class
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Column mapping names must match CartegraphServiceOrderModel property names, and the
		/// table mapping name must match the collection type returned by
		/// ReadWorkOrdersListByCustomerLocation, or the grid will not bind.
		/// </summary>
		public DataGridTableStyle CreateTableStyle<T>(WorkOrderProvider<T> provider)
		{
			var tableStyle = new NordabexDataGridTableStyle
			{
				MappingName = typeof(ObservableCollection<CartegraphServiceOrderModel>).Name,
				ReadOnly = true,
				IsCoulmnHeaderFromResource = true,
				RowHeadersVisible = false,
				AllowSorting = true
			};

			// Number
			var tsServiceNum = new DataGridStringColumn
			{
				MappingName = "LocationNumber",
				HeaderText = "ID",
				Width = 80
			};
			tableStyle.GridColumnStyles.Add(tsServiceNum);

			// Asset Type
			var tsAssetType = new DataGridStringColumn
			{
				MappingName = "AssetType",
				HeaderText = "Asset Type",
				DataAlignment = HorizontalAlignment.Left,
				Width = 70
			};
			tableStyle.GridColumnStyles.Add(tsAssetType);

			// Task Name
			var tsTask = new DataGridStringColumn
			{
				MappingName = "Activity",
				HeaderText = "Activity",
				Width = 310,
				NullText = string.Empty
			};
			tableStyle.GridColumnStyles.Add(tsTask);

			// Status
			var tsStatus = new DataGridStringColumn
			{
				MappingName = "Status",
				HeaderText = "Status",
				Width = 70
			};
			tableStyle.GridColumnStyles.Add(tsStatus);

			// Est Start
			var tsStartTime = new DataGridDateTimeColumn
			{
				MappingName = "EstimatedStartTime",
				HeaderText = "Est Start",
				DataAlignment = HorizontalAlignment.Left,
				Width = 70
			};
			tableStyle.GridColumnStyles.Add(tsStartTime);

			// Act Start
			var tsActStartTime = new DataGridDateTimeColumn
			{
				MappingName = "ActualStartTime",
				HeaderText = "Act Start",
				DataAlignment = HorizontalAlignment.Left,
				Width = 70
			};
			tableStyle.GridColumnStyles.Add(tsActStartTime);

			// Act Finish
			var tsActStopTime = new DataGridDateTimeColumn
			{
				MappingName = "ActualStopTime",
				HeaderText = "Act Finish",
				DataAlignment = HorizontalAlignment.Left,
				Width = 70
			};
			tableStyle.GridColumnStyles.Add(tsActStopTime);
			
			// Priority
			var tsPriority = new DataGridStringColumn
			{
				MappingName = "Priority",
				HeaderText = "Priority",
				DataAlignment = HorizontalAlignment.Left,
				Width = 70
			};
			tableStyle.GridColumnStyles.Add(tsPriority);

			// Entered By
			var tsEnteredByUserID = new DataGridStringColumn
			{
				MappingName = "EnteredBy",
				HeaderText = "Entered By",
				Width = 90
			};
			tableStyle.GridColumnStyles.Add(tsEnteredByUserID);
			return tableStyle;
		}

		/// <summary>
		/// Deserializes a business object into a configuration
		/// </summary>
		/// <typeparam name="T">Configuration Model type.</typeparam>
		/// <param name="provider">The provider containing the configuration.</param>
		/// <returns>The configuration.</returns>
		private NORDABEX.UMS.Cartegraph.Shared.Configuration ReadConfigFromProvider<T>(WorkOrderProvider<T> provider)
		{
			// An empty serialized configuration falls back to the stored active provider; in that
			// case the result is null if the stored object is not a Cartegraph provider.
			if (string.IsNullOrEmpty(provider.ProviderConfiguration))
			{
				return (this.ReadSettings(provider.ProviderID) as WorkOrderProvider<NORDABEX.UMS.Cartegraph.Shared.Configuration>)?.ServiceOrderProviderConfiguration;
			}
			else
			{
				return ObjectSerializer.DeserializeFromXml<NORDABEX.UMS.Cartegraph.Shared.Configuration>(provider.ProviderConfiguration);
			}
		}

		/// <summary>
		/// Sends a POST request containing the authentication credentials and stores the cookie string that is passed back.
		/// </summary>
		/// <param name="creds">The login and password</param>
		/// <param name="url">The BaseURL for the user's account</param>
		/// <returns>The cookie string, or null when the request failed</returns>
		private string GetCookie(Tuple<string, string> creds, string url)
		{
			try
			{
				//If we are null then there's not a current instance of the RestClient made for this session (step to prevent creating a new instance for every POST request)
				if (_customerClient == null)
				{
					// The client is built once with the first URL passed in; a later change to the
					// base URL is not picked up by this provider instance.
					_customerClient = new RestClient(url + "/api/v1/authenticate");
				}

				var request = new RestRequest(Method.POST)
				{
					RequestFormat = DataFormat.Json
				};

				request.AddJsonBody(new { login = creds.Item1, password = creds.Item2 });

				IRestResponse response = _customerClient.Execute(request);

				// Only the first cookie is used, formatted as "name=value", for example
				// ".ASPXAUTH_Cartegraph=abc".
				string cookieString = response?.Cookies?.Count == 0 ? string.Empty : response.Cookies[0].Name + "=" + response.Cookies[0].Value;

				//Check to see if we received a valid name for the cookie.
				if (!string.IsNullOrEmpty(cookieString) && response.Cookies[0].Name.ToString() == ".ASPXAUTH_Cartegraph")
				{
					_validCookie = true;
				}

				return cookieString;
			}
			catch (Exception ex)
			{
				//Got the base URL from Setup > Setup Service Order Providers but the value is not valid.
				if (ex is InvalidOperationException)
				{
					_logger.Debug("CartegraphClientProvider.GetCookieAsync: Cartegraph BaseURL from Setup is not valid.");
					throw new SDKException("Base URL provided is not valid, please update it in:\nSetup > Setup Service Order Providers > Cartegraph Configuration", ex);
				}
				else if(ex is HttpRequestException)
				{
					_logger.Debug("CartegraphClientProvider.GetCookieAsync: Invalid credentials yielded HTTP Response Error: " + ex.Message);
					return null;
				}
				else
				{
					_logger.Debug($"Exception: {ex} thrown. Message: {ex.Message}");
					throw new SDKException(ex.Message, ex);
				}
			}
		}
		#endregion
	}
}
