using System;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Accounting;

using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI.Views;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Client.Forms.Accounting;

namespace NORDABEX.UMS.Client.Controllers.Accounting
{

	//	Developer Notes
	//		************************************************************
	//		Dated: 03/26/2019
	//		Redmine# 40674 - 4.6.3 Web - Quickbooks Integration
	//		************************************************************
	//		QBO Integration development notes

	/// <summary>
	/// QuickBooksOnline Setup controller.
	/// </summary>
	public class QuickBooksOnlineSetupController : UmsCodeSetupControllerBase<QuickBooksOnlineSetupViewModel>
	{
		/// <summary>
		/// *** DO_NOT_DELETE ***
		/// Adding this to support using a DelegateCommand to bind to
		/// the Ok Button so it can be selectively disabled if required.
		/// </summary>
		public DelegateCommand OKCommand { get; private set; }

		#region Constructors

		/// <summary>
		/// OKCommand's CanExecute is always true and does not depend on the base Add, Update and
		/// Delete checks.
		/// </summary>
		public QuickBooksOnlineSetupController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
			: base(uView, uMsgSvc, uErrSvc)
		{
			//	Issue#39180, do not honor the Add, Update, Delete CanExecutes.
			OKCommand = new DelegateCommand(DoOk, CanDoOk);
		}

		#endregion

		#region Static API

		/// <summary>
		/// Caption for the error boxes in this class, resolved once when the type loads.
		/// </summary>
		private static string _caption = Client.Utils.Globalization.GetString("QUICKBOOKS_ONLINE_CAPTION");

		/// <summary>
		/// View data for the setup list of QuickBooks Online Connections.
		/// </summary>
		/// <remarks>
		/// This is important to abide by the restrictions by which you can register a type in the switchboard of MainForm.cs.  
		/// Subclass the type; return true for the IFormInstanceController.CreateInstance method and then:  form.[View].DataContext = this; 
		/// if the ctrl.Initialize() returns true.
		/// 
		/// Or... use the Host helper below which wraps this calling the class as a type instead of the instance.
		/// </remarks>
		class QuickBooksOnlineSetupHostHelper : IFormInstanceController<SetupListQuickbooksOnline>
		{
			/// <summary>
			/// Lazy singleton with no locking; it assumes creation on the UI thread.
			/// </summary>
			private static QuickBooksOnlineSetupHostHelper _instance;
			public static QuickBooksOnlineSetupHostHelper Instance
			{
				get
				{
					if (_instance == null)
					{
						_instance = new QuickBooksOnlineSetupHostHelper();
					}
					return _instance;
				}
			}

			// ctor
			public QuickBooksOnlineSetupHostHelper()
			{ }

			#region IFormInstanceController<SetupListQuickbooksOnline> Members

			/// <summary>
			/// Create and bind the instance or return NULL.
			/// </summary>
			public SetupListQuickbooksOnline CreateInstance()
			{
				var f = new SetupListQuickbooksOnline();
				// If Initialize fails, the form is disposed and null is returned so the host opens
				// nothing.
				var ctrl = new QuickBooksOnlineSetupController(f.View, new UmsMessageService(f), new UmsErrorService(f));

				if (ctrl.Initialize())
				{
					return f;
				}
				else
				{
					f.Dispose();
					return null;
				}
			}

			/// <summary>
			/// Get a custom name to identify the specific form instance.
			/// </summary>
			public string CustomName
			{
				get { return FWK.UI.ResourceHolder.GetString("mnuSetupQuickBooksOnline"); }
			}

			#endregion
		}

		/// <summary>
		/// Display the setup in a list window.
		/// </summary>
		/// <remarks>
		/// Refer to MainForm.cs in ClientAppUI for registering the main switchboard "pull" style
		/// MDI Window (not a ZSETUPFORM2['s] push style).
		/// </remarks>
		public static void Show()
		{
			try
			{
				// The helper instance lets the MDI host create the form itself, so a failed
				// Initialize leaves no empty window.
				AccessManager.CUSIMDI.ShowFormEx(QuickBooksOnlineSetupHostHelper.Instance,
					 FWK.UI.UMSActivity.OCM_SETUP_LIST_QBONLINE,
					 ShowWindowStyle.Parented);
			}
			catch (Exception ex)
			{
				Publisher.Publish(ex);

				MessageBox.Show(ex.Message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region UmsCodeSetupControllerBase<T> overrides
		/// <summary>
		/// Get the activity that is appropriate for the setup.
		/// </summary>
		protected override FWK.UI.UMSActivity Activity
		{
			get { return FWK.UI.UMSActivity.OCM_SETUP_LIST_QBONLINE; }
		}

		/// <summary>
		/// Respond to a request to add.
		/// </summary>
		protected override void DoAddCore()
		{
			try
			{
				this.AddNewQBO();
			}
			catch (Exception ex)
			{
				Publisher.Publish(ex);

				MessageBox.Show(ex.Message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Refresh();
			}
		}

		/// <summary>
		/// Create new QBO binding information.
		/// </summary>
		private void AddNewQBO()
		{
			// An id of 0 makes the dialog start from the server's default configuration.
			QuickBooksOnlineConfigurationController.ShowQboConfig(this.Owner, 0);
		}


		protected override bool CanEditCore()
		{
			return (ViewModel.SelectedConfiguration != null && base.CanEditCore());
		}

		/// <summary>
		/// Respond to a request to edit.
		/// </summary>
		protected override void DoEditCore()
		{
			try
			{
				this.EditProfile();
			}
			catch (Exception ex)
			{
				Publisher.Publish(ex);

				MessageBox.Show(ex.Message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				//DevNote:	Added this Refresh because after closing the Profile Detail, the List should refresh;
				//			otherwise it shows old information.  This is by design.  The programmers on this form's factor is that when
				//			other forms are modal, the list form behind will refresh if closed down with the Select button, but not with the Cancel (or Back) button.
				//			This allows the selected/new configuraiton to be added to the list collection if it doesn't already exist in the list,
				//			as seen in the OCMDOCData.  Suffice to say that after editing the Profile details you want to see those change be reflected in the list.
				//			Thus refreshing.
				this.Refresh();
			}
		}

		/// <summary>
		/// Edit a profile configuration.
		/// </summary>
		private void EditProfile()
		{
			if (ViewModel.SelectedConfiguration != null)
			{
				QuickBooksOnlineConfigurationController.ShowQboConfig(this.Owner, ViewModel.SelectedConfiguration.QBOConfigID);
			}
		}

		protected override bool CanDeleteCore()
		{
			// Delete uses the base delete permission check.
			return (ViewModel.SelectedConfiguration != null && base.CanDeleteCore());
		}

		/// <summary>
		/// Respond to a request to delete active profile configuration.
		/// </summary>
		protected override void DoDeleteCore()
		{


			try
			{
				// The server delete runs before the local removal, so if the call throws, the list
				// still has the item until the Refresh in finally reloads it.
				Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<Interfaces.IProcess>(
					o => { o.DeleteQBOConfiguration(ViewModel.SelectedConfiguration.Model, FWK.UI.AccessManager.UserIDNo); }
				);

				this.ViewModel.Configurations.Remove(this.ViewModel.SelectedConfiguration);
				this.ViewModel.SelectedConfiguration = null;
				this.ViewModel.NotifyAllPropertiesChanged();
				this.ViewModel.ResetHasChanges();
			}
			catch (Exception ex)
			{
				Publisher.Publish(ex);

				MessageService.ShowError(Utils.Globalization.GetMessage("MSG_FAIL_DELETE_SERVICE_ORDER_CONFIGURATION"), "Delete Configuration");
			}
			finally
			{

				// This reloads from the server in every case, so the local removal above is soon
				// replaced.
				this.Refresh();
			}
		}
		#endregion

		#region IUmsController implementation
		/// <summary>
		/// Initialize the setup list window.
		/// </summary>
		/// <returns>True when the initialize succeeds; otherwise, false.</returns>
		/// <remarks>
		/// As part of the control initialization the data context should be set, if successful.
		/// </remarks>
		public override bool Initialize()
		{
			try
			{
				// DataContext is set only after a successful load, so the view never binds to an
				// empty view model.
				if (Refresh())
				{
					this.View.DataContext = this;
					return true;
				}
			}
			catch (FacadeException fex)
			{
				this.MessageService.ShowError(this.ErrorService.GetErrorMessage(fex));
			}
			catch (Exception ex)
			{
				this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
			}

			return false;
		}

		/// <summary>
		/// Reloads the list of services in view model.
		/// </summary>
		/// <returns>True when the initialize succeeds; otherwise, false.</returns>
		public override bool Refresh()
		{
			try
			{
				// The list is built and sorted by profile name inside the WCF call, so the whole
				// list is read before the proxy is released.
				ViewModel = new QuickBooksOnlineSetupViewModel(
								Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<Interfaces.IProcess, System.Linq.IOrderedEnumerable<NORDABEX.UMS.Client.ViewModels.Accounting.QuickBooksOnlineConfigurationViewModel>>(
									w => (from c in w.GetQBOConfigurations(FWK.UI.AccessManager.CompanyID) select new QuickBooksOnlineConfigurationViewModel(c)).OrderBy(o => o.QBOProfileName)
				));

				return true;
			}
			catch (FacadeException fex)
			{
				this.MessageService.ShowError(this.ErrorService.GetErrorMessage(fex));
			}
			catch (Exception ex)
			{
				this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
			}
			return false;
		}
		#endregion

		private void DoOk()
		{
			DoCloseCore();
		}

		private bool CanDoOk()
		{
			return true;
		}
	}
}
