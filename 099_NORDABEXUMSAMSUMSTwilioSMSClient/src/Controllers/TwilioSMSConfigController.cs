/*
 * Drives a screen that lists Twilio SMS configurations and their per-company assignments, all
 * loaded through the ITwilioSMSService WCF service. Show checks licensing, builds the host view
 * and controller, calls Initialize and then displays the view. If anything there throws, the user
 * gets a message box and Show returns false. Adding or editing opens a separate dialog, and when
 * that dialog returns true, Refresh merges the server's list into the view model. Deleting sends
 * the ID and row version to the service and then removes the row locally. OK saves the company
 * assignments and closes the screen, and it is enabled only while the view model reports changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.ViewModels;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.Controllers
{
	public class TwilioSMSConfigController : UmsCodeSetupControllerBase<TwilioSMSConfigurationMasterViewModel>
	{
		private DelegateCommand _okCommand;

		public virtual System.Windows.Input.ICommand OKCommand
		{
			// Initialize assigns a new command to this field, so a command read before Initialize
			// runs is a different instance.
			get { return _okCommand ?? (_okCommand = new DelegateCommand(DoOk, CanOk)); }
		}

		protected override UMSActivity Activity
		{
			get { return (UMSActivity)460; }
		}

		public TwilioSMSConfigController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
			: base(view, messageService, errorService)
		{
		}

		public static bool? Show(IWin32Window owner)
		{
			try
			{
				// Both licenses are required. The exception is caught below, so the user sees the
				// localized message and Show returns false.
				if (!LicensingManager.Instance.IsAMSInterfaceLicensed || !LicensingManager.Instance.IsMobileMessagingServiceLicensed)
				{
					throw new Exception(NORDABEX.UMS.Client.Utils.Globalization.GetMessage("MOBILE_MESSAGING_NOT_LICENSED"));
				}

				var view = new TwilioSMSConfigHost();
				var controller = new TwilioSMSConfigController(view.View, new UmsMessageService(view), new UmsErrorService(view));
				controller.Initialize();
				bool isDisposed;
				// When the call reports the view as disposed, the view is disposed here as well.
				view.ShowMdiUnlessOwnerIsModal(owner, false, out isDisposed);
				if (isDisposed)
				{
					view.Dispose();
				}
				// The result is true whenever the view was shown, whatever the user then did in
				// it.
				return true;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "Twilio SMS Configuration",
					MessageBoxButtons.OK, MessageBoxIcon.Error);

				return false;
			}
		}

		public override bool Initialize()
		{
			_okCommand = new DelegateCommand(DoOk, CanOk);

			var configurations = WcfFactoryController.Invoke<ITwilioSMSService, ModelCollection<TwilioSMSConfiguration>>(t => t.ListConfigurations());
			var companyConfigurations = WcfFactoryController.Invoke<ITwilioSMSService, ModelCollection<CompanyTwilioSMSConfiguration>>(t => t.ListCompanyConfigurations());

			ViewModel = new TwilioSMSConfigurationMasterViewModel(configurations, companyConfigurations);
			View.DataContext = this;
			return true;
		}

		private bool CanAdd()
		{
			return true;
		}

		private void DoAdd()
		{
			if (!CanAdd())
			{
	    		return;
	    	}

			try
	        {
				var result = EditTwilioSMSConfigController.Show(Owner, null);
				Refresh(result);
	        }
	        catch (Exception ex)
	        {
				MessageService.ShowError(ex.Message, "Add Twilio SMS Configuration");
	        }
	    }

		private bool CanEdit()
		{
			// A selected row whose SMSConfigurationID is 0 cannot be edited or deleted.
			return this.ViewModel.SelectedConfiguration != null &&
				this.ViewModel.SelectedConfiguration.SMSConfigurationID != 0;
		}

		private void DoEdit()
		{
			if (!CanEdit())
			{
	    		return;
	    	}

			try
			{
				var result = EditTwilioSMSConfigController.Show(Owner, this.ViewModel.SelectedConfiguration);
				Refresh(result);
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ex.Message, "Edit Twilio SMS Configuration");
			}
		}

		protected override bool CanDeleteCore()
		{
			return this.ViewModel.SelectedConfiguration != null &&
				this.ViewModel.SelectedConfiguration.SMSConfigurationID != 0;
		}

		private void Refresh(bool? result)
		{
			// A null or false dialog result leaves the view model untouched.
			if (result.HasValue && result.Value)
			{
				// the user clicked OK, need to refresh the grid to show the added Twilio SMS Configuration

				// get all configurations
				var configurations = WcfFactoryController.Invoke<ITwilioSMSService, ModelCollection<TwilioSMSConfiguration>>(t => t.ListConfigurations()); 

				// add the new ones
				foreach (var config in configurations)
				{
					var m = new TwilioSMSConfigurationViewModel(config);
					// Rows are merged by ID. If the server returns IDs 1, 2 and 3 and the grid
					// holds 1 and 2, then 3 is added and rows 1 and 2 are updated in place. Rows
					// the server no longer returns stay in the list.
					var match = ViewModel.Configurations.Where(o => o.SMSConfigurationID == m.SMSConfigurationID).FirstOrDefault();
					if (match == null)
					{
						ViewModel.Configurations.Add(m);
					}
					else
					{
						match.SMSConfiguration = m.SMSConfiguration;
						match.SMSConfigurationName = m.SMSConfigurationName;
						// The RowVersion is copied so that a later delete sends the server's
						// current version.
						match.Model.RowVersion = m.Model.RowVersion;
					}
				}
				ViewModel.NotifyAllPropertiesChanged();

				// The company assignments are replaced as a whole collection rather than merged.
				using (ViewModel.DeferUpdate())
				{
					var companyConfigurations = WcfFactoryController.Invoke<ITwilioSMSService, ModelCollection<CompanyTwilioSMSConfiguration>>(t => t.ListCompanyConfigurations()); 
					ViewModel.CompanyConfigurations = new CompanyTwilioSMSConfigurationViewModel.CompanyTwilioSMSConfigurationViewModelCollection(companyConfigurations);
				}
			}
		}

		protected override void DoAddCore()
		{
			// The check is repeated inside DoAdd, which also catches its own errors and reports
			// them.
			if (CanAdd())
				TryExecute(DoAdd);
		}

		protected override void DoEditCore()
		{
			if (CanEdit())
				TryExecute(DoEdit);
		}

		protected override void DoDeleteCore()
		{
			try
			{
				// The row version is sent along with the ID for the server's use.
				WcfFactoryController.Invoke<ITwilioSMSService>(o => o.DeleteConfiguration(this.ViewModel.SelectedConfiguration.SMSConfigurationID, this.ViewModel.SelectedConfiguration.Model.RowVersion));
				// If updating the local list throws, Refresh(true) reloads the data from the
				// server instead.
				try
				{
					// remove the configuration from the list of configurations
					ViewModel.Configurations.Remove(this.ViewModel.SelectedConfiguration);
					ViewModel.SelectedConfiguration = null;
					ViewModel.NotifyAllPropertiesChanged();
					ViewModel.ResetHasChanges();
				}
				catch (Exception)
				{
					// something went wrong refreshing the grid, just reload from the server
					Refresh(true);
				}
			}
			catch (Exception e)
			{
				// When the service call fails, the list and the selection are left unchanged.
				MessageService.ShowError(e.Message, "Delete SMS Configuration");
			}
		}

		private void DoSave()
		{
			// Every company assignment is sent, not only the changed ones, together with the
			// current user's ID.
			WcfFactoryController.Invoke<ITwilioSMSService>(o => o.SaveCompanyConfigurations(ViewModel.CompanyConfigurations.Select(c => c.Model).ToModelCollection(), AccessManager.UserIDNo));
		}

		private bool CanOk()
		{
			return ViewModel.HasChanges;
		}

		private void DoOk()
		{
			if (CanOk())
				TryExecute(() => {
					// DoCloseCore runs only if DoSave returns without throwing.
					DoSave();
					DoCloseCore();
				});
		}

	}
}
