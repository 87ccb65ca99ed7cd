using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Controllers.Accounting
{
	//	Developer Notes
	//		************************************************************
	//		Dated: 03/26/2019
	//		Redmine# 40674 - 4.6.3 Web - Quickbooks Integration
	//		************************************************************
	//		QBO Integration development notes

	/// <summary>
	/// Class reponsibilty is to manage the quickbooks online configuration views.
	/// </summary>
	public class QuickBooksOnlineConfigurationController : UmsPersistController<QuickBooksOnlineConfigurationViewModel>
	{
		/// <summary>
		/// Count of commands in progress; IsProcessing is true while it is above zero. Updated only
		/// through Interlocked in NotifyTaskStarted and NotifyTaskFinished.
		/// </summary>
		private int numTasks;

		/// <summary>
		/// Responds to:  CanDisconnect and DoDisconnect
		/// </summary>
		public System.Windows.Input.ICommand DisconnectCommand { get; }

		/// <summary>
		/// Responds to:  CanConnect and DoConnect
		/// </summary>
		public System.Windows.Input.ICommand ConnectCommand { get; }

		#region Constructors

		/// <summary>
		/// A qboConfigID of 0 opens a new configuration: the lookup in RefreshCore finds nothing
		/// and the server default is loaded instead.
		/// </summary>
		public QuickBooksOnlineConfigurationController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int qboConfigID)
			: base(uView, uMsgSvc, uErrSvc)
		{
			DisconnectCommand = new ViewModels.DelegateCommand(DoDisconnect, CanDisconnect);
			ConnectCommand = new ViewModels.DelegateCommand(DoConnect, CanConnect);
			QBOConfigID = qboConfigID;
		}

		#endregion

		/// <summary>
		/// Each NotifyTaskStarted must be matched by one NotifyTaskFinished, or this stays true and
		/// the view keeps showing work in progress.
		/// </summary>
		public bool IsProcessing => numTasks != 0;

		/// <summary>
		/// Get the id of the QBOConfiguration being worked on.
		/// </summary>
		public int QBOConfigID { get; private set; }

		#region UmsPersistController<T>
		/// <summary>
		/// Returns false when the load throws, so ShowQboConfig never opens the window.
		/// </summary>
		public override bool Initialize()
		{
			return TryExecute<bool>(() => RefreshCore());
		}
		/// <summary>
		/// Runs inside TryExecute, so a failed save returns that call's result instead of throwing
		/// to the caller.
		/// </summary>
		protected override bool PersistCore()
		{
			return TryExecute<bool>(() =>
			{
				var config = ViewModel.Model;

				config.UserAltered = AccessManager.UserIDNo;
				config.DateAltered = DateTime.Now;

				//	ensure the Base Uri always ends with a slash for more consistent internal uri generation.
				config.BaseURL = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfUtilities.EnsureTrailingSlash(config.BaseURL);

				// if MinorVersion is below 1 then clear it during save
				if (config.MinorVersion < 1)
					config.MinorVersion = null;

				//	if CompanyID is not set, then use CompanyID from access manager
				if (config.CompanyID == 0)
					config.CompanyID = AccessManager.CompanyID;

				// The server returns the saved id, so a new record now has a nonzero id and
				// CanConnect can become true.
				QBOConfigID = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<Interfaces.IProcess, int>(
					p => p.PersistQBOConfiguration(config)
				);

				return true;
			});
		}

		protected override bool RefreshCore()
		{
			return TryExecute<bool>(() =>
			{
				// If no configuration has this id, for example 0 for a new one, the server default
				// is used so the view always gets a model.
				Shared.Models.Accounting.QBOConfiguration config = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<Interfaces.IProcess, Shared.Models.Accounting.QBOConfiguration>(
									p => p.GetQBOConfiguration(QBOConfigID, null)
								);
				if (config == null)
				{
					config = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<Interfaces.IProcess, Shared.Models.Accounting.QBOConfiguration>(
						p => p.GetDefaultQBOConfiguration()
					);
				}
				// A new view model replaces the old one; bindings follow it only through
				// ViewModel's own change notification.
				ViewModel = new QuickBooksOnlineConfigurationViewModel(config);

				//	So far the refresh really has not triggered any changes, but
				//	the initial property changes set some things to dirty.
				//	This statement clears the dirty and new flags to their initial settings.
				ResetHasChanges();

				return true;
			});
		}
		#endregion

		#region Static API
		/// <summary>
		/// Creates and disposes its own window; the call blocks until the dialog closes, so callers
		/// can refresh right after it returns.
		/// </summary>
		public static void ShowQboConfig(System.Windows.Forms.IWin32Window owner, int qboConfigID)
		{
			using (var f = new NORDABEX.UMS.Client.Forms.Accounting.QuickBooksConfigWindow())
			{
				f.OwnerForm = owner;

				// The controller becomes the DataContext before Initialize, so the first load
				// binds to the view straight away.
				var controller = new QuickBooksOnlineConfigurationController(f.View, new UmsMessageService(f), new UmsErrorService(), qboConfigID);

				f.View.DataContext = controller;
				f.View.Presenter = f;

				//	Show the window only when successfully initialized.
				if (controller.Initialize())
					f.ShowDialog();
			}
		}
		#endregion

		#region Private methods

#pragma warning disable IDE0060 // Remove unused parameter
		private void DoDisconnect(object commandParameter)
		{
			string processCaption = FWK.UI.ResourceHolder.GetString("DisconnectQuickBooksOnline");
			// This is a server round trip made before the question is shown, so that the warning
			// can mention other profiles that share the same company.
			bool otherProfilesConnectedToQBO;
			try
			{
				otherProfilesConnectedToQBO = OtherProfilesConnectedToQBOCompany(this.ViewModel.Model.QBOCompanyID);
			}
			catch (Exception ex)
			{
				Publisher.Publish(ex);
				this.MessageService.ShowError(Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MSG_FAIL_DO_DISCONNECT_QBO), processCaption);
				return;
			}
			string msg = string.Empty;
			if (otherProfilesConnectedToQBO)
            {
				msg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MSG_DISCONNECT_QBO_OTHER_PROFILES_CONNECTED);
            }
            else
            {
				msg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MSG_DISCONNECT_QBO_QUESTION);
			}

			if (this.MessageService.AskYesNoQuestion(msg, processCaption))
			{
				try
				{
					this.NotifyTaskStarted();

					// A false result means the server refused; a thrown exception means the call
					// failed. Each case shows its own message, and the form reloads only on
					// success.
					if (Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<Interfaces.IProcess, bool>(
						p => p.DisconnectQBOApplication(this.ViewModel.Model, AccessManager.UserIDNo))
					)
					{
						this.RefreshCore();
					}
					else
					{
						this.MessageService.ShowError(Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MSG_FAIL_DISCONNECT_QBO), processCaption);
					}
				}
				catch (Exception ex)
				{
					Publisher.Publish(ex);
					this.MessageService.ShowError(Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MSG_FAIL_DO_DISCONNECT_QBO), processCaption);
				}
				finally
				{
					this.NotifyTaskFinished();
				}
			}
		}

		private bool CanDisconnect(object commandParameter)
		{
			// Disconnect is blocked while edits are unsaved, because the server acts on the stored
			// model and RefreshCore would discard the edits.
			return this.ViewModel.IsConnected && this.ViewModel.HasChanges == false;
		}

		private void DoConnect(object commandParameter)
		{
			string processCaption = FWK.UI.ResourceHolder.GetString("ConnectQuickBooksOnline");

			if (this.MessageService.AskYesNoQuestion(Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MSG_CONNECT_QBO_QUESTION), processCaption))
			{
				// The task counter goes up before the try block; the finally block still brings it
				// back down on every path, including the missing-config error.
				this.NotifyTaskStarted();

				Publisher.Debug("Opening browser for QBO login/authorization.");
				this.MessageService.ShowInformation(Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MSG_CONNECT_QBO_INSTRUCTIONS));
				try
				{
					var config = this.ViewModel.Model;

                    //  Do not use default if the values are not there, that would only lead to an error later
                    if (config == null || string.IsNullOrEmpty(config.QBOCompanyID) || String.IsNullOrEmpty(config.AuthRedirectURL) || string.IsNullOrEmpty(config.QBOProfileName))
                    {
	                    this.MessageService.ShowError(Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MSG_CONNECT_QBO_MISSING_CONFIG), processCaption);
					}
                    else
                    {
                        // The company id is appended as a query string without escaping, so the
                        // value must already be URL-safe.
                        var _authorizeQuickbooksURL = new Uri(config.AuthRedirectURL + "?qboCompanyId=" + config.QBOCompanyID);

                        // The header carries the company id as UTF-16 bytes encoded in Base64,
                        // because Encoding.Unicode is used rather than UTF-8.
                        var _httpHeaders = new System.Collections.Generic.Dictionary<string, string>
						{
							{ "x-nordabex-app", Convert.ToBase64String(Encoding.Unicode.GetBytes(config.QBOCompanyID)) }
						};

						var window = new Presentation.Windows.WebBrowserWindow2()
                        {
                            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                            WebBrowserSource = _authorizeQuickbooksURL,
                            WindowState = System.Windows.WindowState.Normal,
							Title = FWK.UI.ResourceHolder.GetString("QuickBooksOnline")
						};

						// Assists with cookie issues with respect to BugZilla 48576 - C# / .NET : 401 exception with WebBrowser Control. 
						//	If 401 occurs then refer to ZillWebBrowserExtenser.PrepNavigation method. 
						window.PrepNavigation(_authorizeQuickbooksURL.ToString(), null, _httpHeaders);

						// This blocks until the user closes the browser window; nothing here
						// checks whether the sign-in succeeded.
						window.ShowDialog();

						// Allow Ums processing some time to contact QBO before being able to update credentials; otherwise
						//	it is likely the authorization code generated by the web browser experience will not be retrievable.
						System.Threading.Thread.Sleep(3000);

						//  Exchange Code/State with OCMSWCFSERVICE for Access Tokens
						if (Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<Interfaces.IProcess, bool>(
							p => p.ExchangeQBOAuthCodeForTokens(config, AccessManager.UserIDNo))
						)
						{
							this.MessageService.ShowInformation(Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MSG_CONNECT_QBO_SUCCEEDED), processCaption);
						}
						else
						{
							this.MessageService.ShowWarning(Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MSG_FAIL_CONNECT_QBO), processCaption);
						}
					}
				}
				catch (Exception ex)
				{
					Publisher.Publish(ex);
					this.MessageService.ShowError(Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.DO_CONNECT_QBO), processCaption);
				}
				finally
				{
					this.NotifyTaskFinished();
					// A reload runs even after a failure, so IsConnected shows what the server now
					// stores.
					this.RefreshCore();
				}
			}
		}

		/// <summary>
		/// This also keys on ViewModel.QBOConfigID, not the controller's id, so the record must be
		/// saved and reloaded before a connection can start.
		/// </summary>
		private bool CanConnect(object commandParameter)
		{
			//	can connect when our QBO configuration ID is set, we are not connected to QBO and the ViewModel
			//	has no unsaved/unpersisted changes.
			return
				this.ViewModel.IsConnected == false &&
				this.ViewModel.HasChanges == false &&
				this.ViewModel.QBOConfigID != 0;
		}

		private void NotifyTaskStarted()
		{
			Interlocked.Increment(ref numTasks);
			OnPropertyChanged(() => this.IsProcessing);
		}

		private void NotifyTaskFinished()
		{
			Interlocked.Decrement(ref numTasks);
			OnPropertyChanged(() => this.IsProcessing);
		}

		private bool OtherProfilesConnectedToQBOCompany(string qboCompanyID)
        {
			var qboConfigList = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<Interfaces.IProcess, Shared.Models.ModelCollection<Shared.Models.Accounting.QBOConfiguration>>(
				p => p.GetQBOConfigurationsForQBOCompany(this.ViewModel.Model.QBOCompanyID)
			);
			// Any other record with the same company counts; a null list is treated as none.
			if (qboConfigList != null && qboConfigList.Count(x => x.QBOConfigID != this.ViewModel.Model.QBOConfigID) > 0)
			{
				return true;
			}
			return false;
        }
		#endregion
	}
}
