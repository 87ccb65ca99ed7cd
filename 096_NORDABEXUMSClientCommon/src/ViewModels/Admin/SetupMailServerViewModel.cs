/*
 * Lets an administrator maintain the mail server settings list and send test emails. Refresh
 * reloads the list from the IAdministration service on a background thread into FilterConditions.
 * Non-admins get an empty list. The add and edit commands open a modal EditMailServerWindow, and
 * the list is reloaded only when that dialog returns true. Delete asks for confirmation, calls the
 * service and reloads. Every remote call is wrapped so that failures are shown in a message box
 * rather than thrown.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin {
	public class SetupMailServerViewModel : FormViewModelBase {

		private readonly BindingListFilterConditionsViewModel<MailSettingsViewModel> _FilterConditions;

		private readonly DelegateCommand _AddMailServerCommand;
		private readonly DelegateCommand _EditMailServerCommand;
		private readonly DelegateCommand _DeleteMailServerCommand;
		private readonly DelegateCommand _SendTestEmailCommand;
		private readonly DelegateCommand _CloseCommand;

		public BindingListFilterConditionsViewModel<MailSettingsViewModel> FilterConditions {
			get {
				return _FilterConditions;
			}
		}

		public System.Collections.Generic.IEnumerable<MailSettingsViewModel> AllMailSettings {
			get {
				return FilterConditions.AllItems;
			}
		}

		public System.Collections.Generic.IEnumerable<MailSettingsViewModel> DisplayMailSettings {
			get {
				return FilterConditions.DisplayItems;
			}
		}

		public MailSettingsViewModel SelectedMailSetting {
			get {
				return FilterConditions.SelectedItem;
			}
			set {
				FilterConditions.SelectedItem = value;
			}
		}

		/// <summary>
		/// Counter behind IsRefreshing. Each set to true increments it and each set to false
		/// decrements it, so the setters must be paired; the flag reads true while any refresh is
		/// still counted.
		/// </summary>
		private int _IsRefreshing = 0;

		public bool IsRefreshing {
			get {
				return _IsRefreshing > 0;
			}

			set {
				if (value) {
					Interlocked.Increment(ref _IsRefreshing);
				} else {
					Interlocked.Decrement(ref _IsRefreshing);
				}

				OnPropertyChanged(() => IsRefreshing);
			}
		}

		public bool IsAdmin {
			get {
				return AccessManager.IsAdmin;
			}
		}


		public ICommand AddMailServerCommand {
			get {
				return _AddMailServerCommand;
			}
		}

		public ICommand EditMailServerCommand {
			get {
				return _EditMailServerCommand;
			}
		}

		public ICommand DeleteMailServerCommand {
			get {
				return _DeleteMailServerCommand;
			}
		}

		public ICommand SendTestEmailCommand {
			get {
				return _SendTestEmailCommand;
			}
		}

		public ICommand CloseCommand {
			get {
				return _CloseCommand;
			}
		}

		#region Construction

		public SetupMailServerViewModel() {
			_FilterConditions = new BindingListFilterConditionsViewModel<MailSettingsViewModel>();
			_FilterConditions.SelectedItemChanged += FilterConditions_SelectedItemChanged;

			_AddMailServerCommand = new DelegateCommand(DoAddCommand, CanDoAddCommand);
			_EditMailServerCommand = new DelegateCommand(DoEditCommand, CanDoEditCommand);
			_DeleteMailServerCommand = new DelegateCommand(DoDeleteCommand, CanDoDeleteCommand);
			_SendTestEmailCommand = new DelegateCommand(DoSendTestEmailCommand, CanDoSendTestEmailCommand);
			_CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
		}

		#endregion Construction

		#region Event Handlers

		/// <summary>
		/// Re-raises the filter list's selection change as a SelectedMailSetting property change so
		/// that bindings on this view model see it.
		/// </summary>
		private void FilterConditions_SelectedItemChanged(object sender, EventArgs e) {
			OnPropertyChanged(() => SelectedMailSetting);
		}

		#endregion Event Handlers

		/// <summary>
		/// Serializes RefreshCore runs so that two overlapping Refresh calls cannot interleave
		/// clearing and reloading the list.
		/// </summary>
		private readonly object RefreshLock = new object();

		/// <summary>
		/// Returns at once; the load runs on a background thread, which does not keep the process
		/// alive on shutdown.
		/// </summary>
		public void Refresh() {
			var t = new Thread(RefreshCore);
			t.IsBackground = true;
			t.Start();
		}

		private void RefreshCore() {
			lock (RefreshLock) {
				IsRefreshing = true;
				base.UseWaitCursor = true;
				try {
					// The list is cleared before the admin check, so a non-admin ends up with an
					// empty list.
					FilterConditions.ClearItems();
					if (!IsAdmin) {
						return;
					}

					// DeferUpdate batches the additions. If the service call fails, the error is
					// shown, the list stays empty and ApplyFilter still runs.
					using (FilterConditions.DeferUpdate()) {
						try {
							var models = RemoteObjects.Invoke<IAdministration, ModelCollection<MailSettings>>(r => r.ListMailSettings());
							_FilterConditions.AllItems.AddRange(models.Select(o => new MailSettingsViewModel(o)));
						} catch (FacadeException ex) {
							this.ShowMessageBox(ex);
						} catch (Exception ex) {
							this.ShowMessageBox(ex);
						}
					}

					_FilterConditions.ApplyFilter();
				} finally {
					base.UseWaitCursor = false;
					IsRefreshing = false;
				}
			}
		}

		#region AddMailServerCommand

		private void DoAddCommand() {
			if (!CanDoAddCommand()) {
				return;
			}

			try {
				// A new entry starts active on port 25 and is not sent to the server here; saving
				// is left to the edit dialog.
				var m = new MailSettings() {
					IsActive = true,
					MailServerPort = 25
				};
				EditMailSettings(new MailSettingsViewModel(m));
			} catch (FacadeException ex) {
				this.ShowMessageBox(ex);
			} catch (Exception ex) {
				this.ShowMessageBox(ex);
			}
		}

		private bool CanDoAddCommand() {
			return IsAdmin && !IsRefreshing;
		}

		#endregion AddMailServerCommand

		#region EditMailServerCommand

		private void DoEditCommand() {
			if (!CanDoEditCommand()) {
				return;
			}
			var ViewModel = SelectedMailSetting;
			if (ViewModel == null) {
				return;
			}

			try {
				// Edits a fresh copy fetched from the server instead of the listed instance. A
				// null result means the entry no longer exists, so the list is reloaded instead.
				var m = RemoteObjects.Invoke<IAdministration, MailSettings>(r => r.GetMailSettings(ViewModel.MailSettingID));
				if (m == null) {
					Refresh();
					return;
				}
				EditMailSettings(new MailSettingsViewModel(m));
			} catch (FacadeException ex) {
				this.ShowMessageBox(ex);
			} catch (Exception ex) {
				this.ShowMessageBox(ex);
			}
		}

		private bool CanDoEditCommand() {
			return IsAdmin && !IsRefreshing && SelectedMailSetting != null;
		}

		/// <summary>
		/// Shows the modal editor owned by this form. Throws ArgumentNullException on null. A true
		/// dialog result triggers Refresh; cancelling leaves the list untouched. The owner is
		/// cleared again after the dialog closes.
		/// </summary>
		private void EditMailSettings(MailSettingsViewModel ViewModel) {
			if (ViewModel == null) {
				throw new ArgumentNullException(nameof(ViewModel));
			}

			using (EditMailServerViewModel eVM = new EditMailServerViewModel()) {
				eVM.ActiveMailSettings = ViewModel;

				using (var frm = new EditMailServerWindow()) {
					frm.ViewModel = eVM;
					frm.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
					SetWindowOwner(frm);

					var result = frm.ShowDialog();
					if (result.HasValue && result.Value) {
						Refresh();
					}

					ClearWindowOwner(frm);
				}
			}
		}

		#endregion EditMailServerCommand

		#region DeleteMailServerCommand

		private void DoDeleteCommand() {
			if (!CanDoDeleteCommand()) {
				return;
			}
			var ViewModel = SelectedMailSetting;
			if (ViewModel == null) {
				return;
			}

			// The confirmation text is the resource message formatted with the selected server's
			// name.
			string Message = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.Confirm_SETUP_MAIL_SERVER), ViewModel.MailServer);
			if (this.ShowMessageBox(Message, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning) != System.Windows.MessageBoxResult.Yes) {
				return;
			}

			try {
				RemoteObjects.Invoke<IAdministration>(r => {
					r.DeleteMailSettings(ViewModel.Model);
				});
				// Reached only when the delete call did not throw, so a failed delete leaves the
				// list as it was.
				Refresh();
			} catch (FacadeException ex) {
				this.ShowMessageBox(ex);
			} catch (Exception ex) {
				this.ShowMessageBox(ex);
			}
		}

		private bool CanDoDeleteCommand() {
			return IsAdmin && !IsRefreshing && SelectedMailSetting != null;
		}

		#endregion DeleteMailServerCommand

		#region SendTestEmailCommand

		private void DoSendTestEmailCommand() {
			if (!CanDoSendTestEmailCommand()) {
				return;
			}
			var ViewModel = SelectedMailSetting;
			if (ViewModel == null) {
				return;
			}

			string DestinationEmail;
			try {
				// The prompt is prefilled with the last destination used. Cancelling returns
				// without saving anything. The address is stored before sending, so it is kept
				// even if the send fails.
				bool Success = CommonUtils.ShowPromptWindow(OwnerForm, ResourceHolder.GetString("DestinationEmailPromptLabel"), ResourceHolder.GetString("DestinationEmailPromptTitle"), ClientSettingsManager.Instance.LastTestDestinationEmail, true, 0, out DestinationEmail);
				if (!Success) {
					return;
				}
				ClientSettingsManager.Instance.LastTestDestinationEmail = DestinationEmail;

				RemoteObjects.Invoke<IAdministration>(r => {
					r.SendTestEmail(ViewModel.Model, DestinationEmail);
				});
			} catch (FacadeException ex) {
				this.ShowMessageBox(ex);
			} catch (Exception ex) {
				this.ShowMessageBox(ex);
			}
		}

		private bool CanDoSendTestEmailCommand() {
			// Unlike add, edit and delete, this command is not blocked while a refresh is running.
			return IsAdmin && SelectedMailSetting != null;
		}

		#endregion SendTestEmailCommand

		#region CloseCommand

		private void DoCloseCommand() {
			if (!CanDoCloseCommand()) {
				return;
			}
			base.RaiseRequestClose(false);
		}

		private bool CanDoCloseCommand() {
			return true;
		}

		#endregion CloseCommand

		/// <summary>
		/// The window title comes from the resource string "SetupMailServer".
		/// </summary>
		protected override string GetFormText() {
			return ResourceHolder.GetString("SetupMailServer");
		}
	}
}
