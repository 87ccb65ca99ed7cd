using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.ViewModels.Location;
using NORDABEX.UMS.Client.ExternalInterfaces;
using NORDABEX.UMS.Client.Presentation.Windows;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Presentation.Converters;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.ExceptionManager;
using Nordabex.Ums.Client.ServiceProvider;
using Location = NORDABEX.UMS.Shared.Models.Location;
using Account = NORDABEX.UMS.Shared.Models.Account;
using Customer = NORDABEX.UMS.Shared.Models.Customer;
using AccountViewModel = NORDABEX.UMS.Client.ViewModels.Common.AccountViewModel;
using ICodeLibrary = NORDABEX.UMS.Interfaces.ICodeLibrary;
using MessageBox = System.Windows.Forms.MessageBox;
using NORDABEX.UMS.Client.ViewModels.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using SearchType = NORDABEX.UMS.Shared.Models.Search.SearchType;

namespace NORDABEX.UMS.Client.Common
{
	public partial class ControlPanelBase : NordabexBaseEditForm, ITransferSearch, ICustomerSearch,ISearch
	{
		#region methods

		#region AddAccountLookUpHistoryItem

		protected void AddAccountLookupHistoryItem(Customer CustomerModel,Location LocationModel)
		{
			// With both parts null there is nothing to record, so the history is left untouched.
			if (CustomerModel == null && LocationModel == null)
				return;

			var model = new Account() { Customer = CustomerModel, Location = LocationModel };
			var newAccountViewModel = new AccountViewModel(model);
			lock (AccountLookupHistory)
			{
				// The flag is raised while the history is rebuilt and the selection is set. The
				// finally block lowers it again even if an update throws.
				IsSettingAccountLookupHistoryItem = true;
				try
				{
					using (AccountLookupHistory.DeferUpdate())
					{
						// ToArray takes a snapshot first, because removing from AllItems while
						// enumerating it would throw. Removing every equal entry and adding it
						// again moves a repeat lookup to the end of the history, so the list never
						// holds two equal entries.
						foreach (var item in AccountLookupHistory.AllItems.Where(h => h.Equals(newAccountViewModel)).ToArray())
						{
							AccountLookupHistory.AllItems.Remove(item);
						}
						AccountLookupHistory.AllItems.Add(newAccountViewModel);
					}
					// The filter is applied after DeferUpdate is disposed, so it runs on the
					// finished list.
					AccountLookupHistory.ApplyFilter();
					// The new entry is selected only after filtering, so the selection points at
					// an item in the filtered view.
					AccountLookupHistory.SelectedItem = newAccountViewModel;
				}
				finally
				{
					IsSettingAccountLookupHistoryItem = false;
				}
			}
		}
		#endregion

		#region CustomerScreenClosing

		private void CustomerScreenClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				((Form)sender).Closing -= CustomerScreenClosing;
				blnCustomerMaintenanceOpen = false;

				//Queue 4400 fix we should enable/disable buttons in ControlPanel forms
				tsmAddCustomer.EnableControl(!blnCustomerMaintenanceOpen);

				// A CustomerID of 0 means no customer is loaded, so an edit recorded for ID 0 is
				// never copied in.
				if (NORDABEXInit.IsAccountNoEdited && NORDABEXInit.EditedCustomerID == CustomerID && CustomerID != 0)
				{
					AccountTextBox.Text = NORDABEXInit.NewAccountNo;
					AccountNumber = NORDABEXInit.NewAccountNo;
				}
				PopulateBaseCustomerInfo();
				blnAccountNumberTextChanged = false;
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
		#region CustomerScreenDisposed

		private void CustomerScreenDisposed(object sender, EventArgs e)
		{
			try
			{
				var cMaintenance = (Form)sender;
				// Both handlers are removed, because the form may be disposed without a Closing
				// event.
				cMaintenance.Closing -= CustomerScreenClosing;
				cMaintenance.Disposed -= CustomerScreenDisposed;
				blnCustomerMaintenanceOpen = false;
				//Queue 4400 fix we should enable/disable buttons in ControlPanel forms
				tsmAddCustomer.EnableControl(!blnCustomerMaintenanceOpen);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region LocationScreenClosing
		//**
		//* This event is an added listener for notifying this form when the location maintenance form closes
		//*/
		private void LocationScreenClosing(object sender, CancelEventArgs e)
		{
			// A cancelled close leaves the maintenance form open, so nothing is reset.
			if (!e.Cancel)
			{
				blnLocationMaintenanceOpen = false;

				// With no location loaded there is nothing to refresh.
				if (LocationNumber != string.Empty)
				{
					// If this screen closed after a location number edit, update the displayed location number in the
					//   search panel on this screen
					if (NORDABEXInit.IsLocationNoEdited && NORDABEXInit.EditedLocationID == LocationID && LocationID != 0)
					{
						LocationTextBox.Text = NORDABEXInit.NewLocationNo;
						LocationNumber = NORDABEXInit.NewLocationNo;
					}
					PopulateBaseLocationInfo();
					blnLocationNumberTextChanged = false;
				}

				//Queue 4400 fix we should enable/disable buttons in ControlPanel forms
				tsmAddLocation.EnableControl(!blnLocationMaintenanceOpen);
				// Applying a template also requires the template setting to allow it, not only
				// that the maintenance form is closed.
				tsdApplyLocationTemplate.EnableControl(!blnLocationMaintenanceOpen && SetupLocationTemplatesViewModel.CanAddLocationWithTemplate);
			}
		}
		#endregion

		#region Account / Location No. Field Leave Events
		public bool IsCreatingCustomer { get; set; }

		protected virtual void OnAccountNumberLeave()
		{
			//if OnAccountNumberLeave method called when creating an Account from the same form(Control panel add customer scenario) 
			//we should not call the search method since it is trying to set the Account as a search result, which does not exist yet.
			if (IsCreatingCustomer)
			{
				return;
			}

			try
			{
				if (blnAccountNumberTextChanged && !blnAccountNoLeaving)
				{
					//This flag is used to prevent an infinite Leave loop cycle, which can be caused by showing a MessageBox.
					// (IF a MessageBox is shown, one will receive a Leave event when it closes
					// which will cause an infinite loop!
					blnAccountNoLeaving = true;

					//if we have unsaved changes we should not be able to search for another account
					if (IsDirty)
					{
						MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CommonControlPanelBaseUnsavedTabError), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						// Undo puts back the previous number and both flags are cleared, so the
						// display keeps matching the loaded, unsaved record.
						AccountTextBox.Undo();
						blnAccountNumberTextChanged = false;
						blnAccountNoLeaving = false;
						return;
					}

					if (!string.IsNullOrEmpty(AccountTextBox.Text))
					{
						// Pads the typed number with leading zeros to NORDABEXInit.AccountNoLength
						// before the exact search. For example, with a length of 8, "123" becomes
						// "00000123". Text already at or over that length is searched unchanged.
						dtbCustomerSearchResult = Search(AccountTextBox.Text.PadLeft(NORDABEXInit.AccountNoLength, '0'), SearchType.AccountNo, false);
						bool challenge = true;
						if (dtbCustomerSearchResult != null)
						{
							if (dtbCustomerSearchResult.Rows.Count > 0)
							{
								// Challenge questions are asked for the customer on the first
								// result row only. If they are not passed, the search operation is
								// skipped and both text-changed flags stay set, so the next Leave
								// searches again.
								challenge = AskChallengeQuestions(Convert.ToInt32(dtbCustomerSearchResult.Rows[0]["CustomerID"]));
							}
						// This check is inside the null test, so a null search result changes
						// nothing on screen.
						if (challenge)
							{
								AccountNoSearchOperation();
								blnAccountNumberTextChanged = false;
								blnLocationNumberTextChanged = false;
							}
						}

					}
					else
					{
						// An emptied account box clears customer, account and location together,
						// then reports the change.
						ClearCustomerInfo();
						ClearAccountInfo();
						ClearLocationInfo();
						RaiseAccountOrLocationNumberChanged(ChangeType.AccountNumber, changedInfo);
						RequestCustomFormText();
					}
					// The re-entry guard is lowered on every exit path, including both catch
					// blocks. Otherwise Leave would stop working after one failure.
					blnAccountNoLeaving = false;
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				blnAccountNoLeaving = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				blnAccountNoLeaving = false;
			}
		}


		public bool IsCreatingLocation { get; set; }

		protected virtual void OnLocationNumberLeave()
		{
			//if OnLocationNumberLeave method called when creating an Location from the same form(Control panel add customer scenario) 
			//we should not call the search method since it is trying to set the Location as a search result, which does not exist yet.
			if (IsCreatingLocation)
			{
				return;
			}

			try
			{
				if (blnLocationNumberTextChanged && !blnLocationNoLeaving)
				{
					//This flag is used to prevent an infinite Leave loop cycle, which can be caused by showing a MessageBox.
					// (IF a MessageBox is shown, one will receive a Leave event when it closes
					// which will cause an infinite loop!
					blnLocationNoLeaving = true;
					//if we have unsaved changes we should not be able to search for another location
					if (IsDirty)
					{
						MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CommonControlPanelBaseUnsavedTabError), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						// Undo puts back the previous location number and both flags are cleared,
						// so the unsaved record stays displayed.
						LocationTextBox.Undo();
						blnLocationNumberTextChanged = false;
						blnLocationNoLeaving = false;
						return;
					}

					if (!string.IsNullOrEmpty(LocationTextBox.Text))
					{
						dtbLocationSearchResult = Search(LocationTextBox.Text.PadLeft(NORDABEXInit.LocationNoLength, '0'), SearchType.LocationNo, false);
						bool challenge = true;
						// Unlike the account path, a null or empty result leaves challenge true,
						// so LocationNumberSearchOperation still runs.
						if (dtbLocationSearchResult != null && dtbLocationSearchResult.Rows.Count > 0)
						{
							// Challenge questions are asked for the customer on the first location
							// result row.
							challenge = AskChallengeQuestions(Convert.ToInt32(dtbLocationSearchResult.Rows[0]["CustomerID"]));
						}
						if (challenge)
						{
							LocationNumberSearchOperation();
							blnLocationNumberTextChanged = false;
							blnAccountNumberTextChanged = false;
						}
					}
					else
					{
						// An emptied location box clears location, customer and account together,
						// then reports the change.
						ClearLocationInfo();
						ClearCustomerInfo();
						ClearAccountInfo();
						RaiseAccountOrLocationNumberChanged(ChangeType.LocationNumber, changedInfo);
						RequestCustomFormText();
					}
					// The re-entry guard is lowered on every exit path, including both catch
					// blocks.
					blnLocationNoLeaving = false;
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				blnLocationNoLeaving = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				blnLocationNoLeaving = false;
			}
		}

		#endregion

		#region Account / Location No. Field TextBox Changed Events

		protected virtual void OnAccountNoTextBoxTextChanged()
		{
			try
			{
				// This only marks the text as changed. The search waits until focus leaves the
				// box.
				blnAccountNumberTextChanged = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected virtual void OnLocationNoTextBoxTextChanged()
		{
			try
			{
				blnLocationNumberTextChanged = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		#region Search Clicked Events

		protected virtual void OnCustomerSearchClicked()
		{
			// If we have unsaved changes then don't allow search
			try
			{
				if (IsDirty)
				{
					MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CommonControlPanelBaseUnsavedTabError), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// If account-number text may not be used, the search starts from an empty string
				// instead of the box contents.
				dtbCustomerSearchResult = Search((_canSearchAccountNoText ? AccountTextBox.Text : string.Empty), SearchType.AccountNo, true);

				//determine if a location was selected.
				//yes present a location search
				if (dtbCustomerSearchResult != null && dtbCustomerSearchResult.Rows.Count > 0 && Convert.ToString(dtbCustomerSearchResult.Rows[0]["AccountNo"]).Length == 0 && Convert.ToString(dtbCustomerSearchResult.Rows[0]["LocationNo"]).Length > 0)
				{
					// A copy is taken, so the location result table is separate from the customer
					// result table.
					dtbLocationSearchResult = dtbCustomerSearchResult.Copy();
					LocationTextBox.IsEnabled = true;
					AccountTextBox.IsEnabled = true;
					LocationNumberSearchOperation();
					blnLocationNumberTextChanged = false;
					blnAccountNumberTextChanged = false;
				}
				else
				{
					AccountNoSearchOperation();
					blnAccountNumberTextChanged = false;
					blnLocationNumberTextChanged = false;
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected virtual void OnLocationSearchClicked()
		{
			// If we have unsaved changes then don't allow search
			try
			{
				if (IsDirty)
				{
					MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CommonControlPanelBaseUnsavedTabError), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// If location-number text may not be used, the search starts from an empty string
				// instead of the box contents.
				dtbLocationSearchResult = Search((_canSearchLocationNoText ? LocationTextBox.Text : string.Empty), SearchType.LocationNo, true);

				//determine if a customer was selected.
				//yes present an account search
				if (dtbLocationSearchResult != null && dtbLocationSearchResult.Rows.Count > 0 && Convert.ToString(dtbLocationSearchResult.Rows[0]["LocationNo"]).Length == 0 && Convert.ToString(dtbLocationSearchResult.Rows[0]["AccountNo"]).Length > 0)
				{
					dtbCustomerSearchResult = dtbLocationSearchResult.Copy();
					AccountNoSearchOperation();
					blnAccountNumberTextChanged = false;
					blnLocationNumberTextChanged = false;
				}
				else
				{
					//Auto generate location on clicking the search button - on location tab
					LocationTextBox.IsEnabled = true;
					AccountTextBox.IsEnabled = true;
					if ((this.Operation == ControlPanelOperation.Location) && (LocationMode == (int)LocationModes.Add) && NORDABEXInit.AutoGenerateLocationNo)
					{
						LocationTextBox.IsEnabled = false;
						AccountTextBox.IsEnabled = false;
					}
					LocationNumberSearchOperation();
					blnLocationNumberTextChanged = false;
					blnAccountNumberTextChanged = false;
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		#region Create/Delete Customer/Location

		public bool addCustomerClicked { get; set; } = false;

		private void CreateAccount(object sender, EventArgs e)
		{
			try
			{
				// If we have unsaved changes then don't allow search
				if (IsDirty)
				{
					MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CommonControlPanelBaseUnsavedTabError), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (this.CanCreateCustomerLocation)
				{
					//In the Search panel on a control panel form, when the user clicks the search button, 
					//this method is executed to ask for challenge questions
					//Now in this existing context, when the user clicks the add customer button, the chellenge questions should not be asked again
					addCustomerClicked = true;

					if (!NORDABEXInit.AutoGenerateAccountNo)
					{
						using (var frmNewAccountLocationNo = new NewAccountLocationNo())
						{
							frmNewAccountLocationNo.TypeAccountOrLocation = (int)TypeAccountOrLocation.CreateAccount;
							frmNewAccountLocationNo.FormParent = this;
							frmNewAccountLocationNo.ShowDialog(this);
							// A null, empty or whitespace-only number from the dialog means the
							// user cancelled, so creation stops before any state changes.
							if (frmNewAccountLocationNo.AccountORLocationNo != null && frmNewAccountLocationNo.AccountORLocationNo.Trim().Length > 0)
							{
								AccountTextBox.Text = frmNewAccountLocationNo.AccountORLocationNo;
								// The read sequence is reset for the new record.
								CurrentReadSequence = 0;
								RequestCustomFormText();
							}
							else
							{
								return;
							}
						}
					}
					else
					{
						AccountTextBox.IsEnabled = false;
						RequestCustomFormText();
					}
					AccountLookupHistory.SelectedItem = null;
					changedInfo.Clear();
					// The old numbers and IDs are captured before CreateCustomer changes them, so
					// listeners of the change event receive the values from before creation.
					changedInfo.Add("OldAccountNo", AccountNumber);
					changedInfo.Add("OldCustomerID", CustomerID.ToString());
					changedInfo.Add("OldLocationNo", LocationNumber);
					changedInfo.Add("OldLocationID", LocationID.ToString());

					// Bug#23666: Account "Add" is missing Location field
					//BEGIN CHANGE
					LocationTextBox.IsEnabled = true;
					// END CHANGE

					CreateCustomer();

					Operation = ControlPanelOperation.Customer;
					RaiseAccountOrLocationNumberChanged(ChangeType.AccountNumber, changedInfo);
					blnAccountNumberTextChanged = false;

					OnCustomerAddClicked();
				}

			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected virtual void OnCustomerAddClicked()
		{
		}

		protected virtual void OnDeleteCustomerClicked()
		{
		}

		private void DeleteCustomer(object sender, EventArgs e)
		{
			OnDeleteCustomerClicked();
		}

		protected virtual void OnDeleteLocationClicked()
		{
		}

		private void DeleteLocation(object sender, EventArgs e)
		{
			OnDeleteLocationClicked();
		}

		public bool addLocationClicked { get; set; } = false;

		private void CreateLocation(object sender, EventArgs e)
		{
			try
			{
				// If we have unsaved changes then don't allow search
				if (IsDirty)
				{
					MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CommonControlPanelBaseUnsavedTabError), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (this.CanCreateCustomerLocation)
				{
					//In the Search panel on a control panel form, when the user clicks the search button, 
					//this method is executed to ask for challenge questions
					//Now in this existing context, when the user clicks the add location button, the chellenge questions should not be asked again
					addLocationClicked = true;

					// This warning does not stop creation. The user can still continue after
					// closing it.
					if (LicensingManager.Instance.IsLocationCountCritical)
					{
						var sMsg = ResourceHolder.GetMessage(661.ToString());
						// Format arguments are the licensed total, the number used, and the number
						// available. For example, 1000 licensed with 50 available gives 1000 - 50
						// = 950 used.
						sMsg = string.Format(sMsg, NORDABEXInit.UMSServerLicense.Locations, NORDABEXInit.UMSServerLicense.Locations - LicensingManager.Instance.AvailableLocations, LicensingManager.Instance.AvailableLocations);
						MessageBox.Show(this, sMsg, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}

					// A location cannot be created without at least one bill cycle, so creation
					// stops on a null or empty table. This check runs after the licence warning.
					var cycleDataTable = RemoteObjects.Invoke((ICodeLibrary obj) => obj.ListBillCycle(NORDABEXInit.CompanyID, true));
					if (cycleDataTable == null || cycleDataTable.Rows.Count == 0)
					{
						MessageBox.Show(this, "The pre-requisite data \"Cycle\" to create location is missing. Please create and try again", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					if (!NORDABEXInit.AutoGenerateLocationNo)
					{
						using (var frmNewAccountLocationNo = new NewAccountLocationNo())
						{
							frmNewAccountLocationNo.TypeAccountOrLocation = (int)TypeAccountOrLocation.AddLocation;
							frmNewAccountLocationNo.FormParent = this;
							frmNewAccountLocationNo.ShowDialog(this);
							if (frmNewAccountLocationNo.AccountORLocationNo != null && frmNewAccountLocationNo.AccountORLocationNo.Trim().Length > 0)
							{
								LocationTextBox.Text = frmNewAccountLocationNo.AccountORLocationNo;
								CurrentReadSequence = 0;
								RequestCustomFormText();
							}
							else
							{
								return;
							}
						}
					}
					else
					{
						LocationTextBox.IsEnabled = false;
						RequestCustomFormText();
					}
					AccountLookupHistory.SelectedItem = null;
					changedInfo.Clear();
					// The old values are captured before CreateLocation changes them, so the
					// change event reports what was shown before.
					changedInfo.Add("OldAccountNo", AccountNumber);
					changedInfo.Add("OldCustomerID", CustomerID.ToString());
					changedInfo.Add("OldLocationNo", LocationNumber);
					changedInfo.Add("OldLocationID", LocationID.ToString());

					// Bug#23666: Account "Add" is missing Location field
					//BEGIN CHANGE
					AccountTextBox.IsEnabled = true;
					// END CHANGE

					// Bug#9653
					CreateLocation();

					Operation = ControlPanelOperation.Location;
					RaiseAccountOrLocationNumberChanged(ChangeType.LocationNumber, changedInfo);
					blnLocationNumberTextChanged = false;
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		private void AccountTextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			OnAccountNumberLeave();
		}

		private void AccountTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			OnAccountNoTextBoxTextChanged();
		}

		private void ControlPanelCustomerInfoCardControl_RequestCustomerSearch(object sender, RoutedEventArgs e)
		{
			OnCustomerSearchClicked();
		}

		private void ControlPanelLocationInfoCardControl_RequestLocationSearch(object sender, RoutedEventArgs e)
		{
			OnLocationSearchClicked();
		}

		#region Change Account / Location No.

		private void ControlPanelCustomerInfoCardControl_RequestChangeAccountNo(object sender, RoutedEventArgs e)
		{
			OnRequestChangeAccountNo();
		}

		protected virtual void OnRequestChangeAccountNo()
		{
			blnCntxChangeAccountNo = true;
		}

		private void ControlPanelCustomerInfoCardControl_RequestPreviousCustomer(object sender, RoutedEventArgs e)
		{
			GetPreviousCustomer();
		}

		private void ControlPanelCustomerInfoCardControl_RequestNextCustomer(object sender, RoutedEventArgs e)
		{
			GetNextCustomer();
		}

		private void ControlPanelLocationInfoCardControl_RequestPreviousLocation(object sender, RoutedEventArgs e)
		{
			GetPreviousLocation();
		}

		private void ControlPanelLocationInfoCardControl_RequestMapLocation(object sender, RoutedEventArgs e)
		{
			GetMapLocation();
		}

		private void ControlPanelLocationInfoCardControl_RequestNextLocation(object sender, RoutedEventArgs e)
		{
			GetNextLocation();
		}

		private void LocationTextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			OnLocationNumberLeave();
		}

		private void LocationTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			OnLocationNoTextBoxTextChanged();
		}

		private void ControlPanelLocationInfoCardControl_RequestChangeLocationNo(object sender, RoutedEventArgs e)
		{
			OnRequestChangeLocationNo();
		}

		protected virtual void OnRequestChangeLocationNo()
		{
			blnCntxChangeLocationNo = true;
		}

		private void ControlPanelLocationInfoCardControl_RequestChangeBillGroupOwner(object sender, RoutedEventArgs e)
		{
			OnRequestChangeBillGroupOwner();
		}


		protected virtual void OnRequestChangeBillGroupOwner()
		{
		}

		#endregion

		private void ControlPanelCustomerInfoCardControl_RequestResetWebLogin(object sender, RoutedEventArgs e)
		{
			OnRequestResetWebLogin();
		}

		protected virtual void OnRequestResetWebLogin()
		{
		}

		private int CurrentReadSequence
		{
			get { return currentReadSequence; }
			set
			{
				// The value is assigned only when it differs. No change notification is raised
				// either way.
				if (currentReadSequence != value)
				{
					currentReadSequence = value;
				}
			}
		}

		private int CurrentRouteID
		{
			get { return currentRouteID; }
			set
			{
				if (currentRouteID != value)
				{
					currentRouteID = value;
				}
			}
		}
		#endregion
	}
}
