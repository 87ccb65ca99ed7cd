/*
 * View model for editing the special conditions attached to the active customer, the active
 * location or both. Lookup lists of special conditions and their types, and then the condition
 * rows themselves, are loaded from the remote ICompany service on background threads. The rows are
 * kept in a filterable binding list, and deleted rows are parked in a second list until Save sends
 * them. The grid's cell handlers decide which columns may be edited, while events ask the view to
 * focus the grid, end an edit or refresh its state. A change of company reloads everything, and
 * Save validates the rows, then inserts or updates the changed ones and deletes the removed ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.DataGridView;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Customer
{
    // The server's update calls take the form-mode numbers in their Mode parameter.
    using DataBaseActionType = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
	public class EditCustomerSpecialConditionsViewModel : FormViewModelBase
	{
		#region Fields

		/// <summary>
		/// Rows shown in the grid; AdditionalFilter hides some of them while ShowActiveOnly is set,
		/// and each row's property changes are watched for state notifications.
		/// </summary>
		private readonly BindingListFilterConditionsViewModel<CustomerLocationSpecialConditionViewModel>
			_CustomerLocationSpecialCondition;

		/// <summary>
		/// Lookup list filled by PrePopulateCore in SpecialConditionCode order; it resolves each
		/// loaded row's SpecialCondition and supplies the default for new rows.
		/// </summary>
		private readonly SyncSortableBindingList<SpecialConditionViewModel>
			_SpecialConditions;

		/// <summary>
		/// Types offered by the SpecialConditionType combo cell; ApplySpecialConditionTypeFilter
		/// narrows them to the active customer or location.
		/// </summary>
		private readonly SyncSortableBindingList<SpecialConditionTypeViewModel>
			_SpecialConditionTypes;

		private CustomerViewModel _ActiveCustomer;
		private LocationViewModel _ActiveLocation;

		/// <summary>
		/// Counters rather than flags, so overlapping true/false pairs keep the property true until
		/// the last one is cleared.
		/// </summary>
		private int _IsPopulating;
		private int _IsPrepopulating;
		/// <summary>
		/// Set to a new Guid on each populate and to Guid.Empty by Clear.
		/// </summary>
		private Guid PopulateGrid;

		/// <summary>
		/// Set when a cell edit starts and cleared when it ends; GetIsValid and Save ask the view
		/// to finish the edit while it is set.
		/// </summary>
		private bool IsEditing;
		private bool _ShowActiveOnly;

		private readonly DelegateCommand
			_AddCommand;
		private readonly DelegateCommand
			_DeleteCommand;

		/// <summary>
		/// Rows removed by the delete command; saved ones are deleted on the server at Save, and
		/// the list is emptied by Save and by each populate.
		/// </summary>
		private readonly BindingListFilterConditionsViewModel<CustomerLocationSpecialConditionViewModel> _DeletedConditions;
		#endregion

		#region Properties

		public BindingListFilterConditionsViewModel<CustomerLocationSpecialConditionViewModel>
			CustomerLocationSpecialConditions
		{
			get
			{
				return _CustomerLocationSpecialCondition;
			}
		}

		public IEnumerable<SpecialConditionViewModel>
			SpecialConditions
		{
			get
			{
				return _SpecialConditions;
			}
		}

		public IEnumerable<SpecialConditionTypeViewModel>
			SpecialConditionTypes
		{
			get
			{
				return _SpecialConditionTypes;
			}
		}

		public CustomerViewModel
			ActiveCustomer
		{
			get
			{
				return _ActiveCustomer;
			}
			set
			{
				if(_ActiveCustomer == value) return;
				_ActiveCustomer = value;
				OnPropertyChanged(() => ActiveCustomer);
				OnPropertyChanged(() => ActiveCustomerID);
				OnPropertyChanged(() => HasActiveCustomerOrLocation);
			}
		}

		/// <summary>
		/// Returns 0 when there is no customer, which HasActiveCustomerOrLocation treats as none.
		/// </summary>
		public int
			ActiveCustomerID
		{
			get
			{
				if(ActiveCustomer == null) return 0;
				return ActiveCustomer.CustomerID;
			}
		}

		public LocationViewModel
			ActiveLocation
		{
			get
			{
				return _ActiveLocation;
			}
			set
			{
				if(_ActiveLocation == value) return;
				_ActiveLocation = value;
				OnPropertyChanged(() => ActiveLocation);
				OnPropertyChanged(() => ActiveLocationID);
				OnPropertyChanged(() => HasActiveCustomerOrLocation);
			}
		}

		public int
			ActiveLocationID
		{
			get
			{
				if(ActiveLocation == null) return 0;
				return ActiveLocation.LocationID;
			}
		}

		/// <summary>
		/// True when at least one of the two IDs is positive; the add and delete commands depend on
		/// it.
		/// </summary>
		public bool
			HasActiveCustomerOrLocation
		{
			get
			{
				return ActiveCustomerID > 0 || ActiveLocationID > 0;
			}
		}

		/// <summary>
		/// Hides the base member; reads true while the counter is above zero, and Interlocked is
		/// used because population runs on background threads.
		/// </summary>
		public new bool
			IsPopulating
		{
			get
			{
				return _IsPopulating > 0;
			}
			set
			{
				if(value) Interlocked.Increment(ref _IsPopulating);
				else Interlocked.Decrement(ref _IsPopulating);
				OnPropertyChanged(() => IsPopulating);
			}
		}

		public bool
			IsPrepopulating
		{
			get
			{
				return _IsPrepopulating > 0;
			}
			set
			{
				if(value) Interlocked.Increment(ref _IsPrepopulating);
				else Interlocked.Decrement(ref _IsPrepopulating);
				OnPropertyChanged(() => IsPrepopulating);
			}
		}

		/// <summary>
		/// Re-applies the filter at once so that inactive saved rows appear or disappear.
		/// </summary>
		public bool
			ShowActiveOnly
		{
			get
			{
				return _ShowActiveOnly;
			}
			set
			{
				if(_ShowActiveOnly == value) return;
				_ShowActiveOnly = value;
				OnPropertyChanged(() => ShowActiveOnly);
				RefreshView();
			}
		}

		public ICommand AddCommand
		{
			get
			{
				return _AddCommand;
			}
		}

		public ICommand DeleteCommand
		{
			get
			{
				return _DeleteCommand;
			}
		}

		public BindingListFilterConditionsViewModel<CustomerLocationSpecialConditionViewModel> DeletedConditions
		{
			get
			{
				return _DeletedConditions;
			}
		}
		#endregion

		#region Events

		public event EventHandler NotifyStateChange;
		public event EventHandler RequestGridFocus;
		public event EventHandler RequestEndEdit;

		public event EventHandler ItemsPopulated;
		public event EventHandler ItemsSaved;
		public event EventHandler ItemDeleted;
		public event EventHandler ItemsCleared;
		#endregion

		#region Lock Objects

		private readonly object
			PrePopulateLock = new object();
		private readonly object
			PopulateLock = new object();
		#endregion		

		public EditCustomerSpecialConditionsViewModel()
		{
			_CustomerLocationSpecialCondition = new BindingListFilterConditionsViewModel<CustomerLocationSpecialConditionViewModel>();
			_DeletedConditions = new BindingListFilterConditionsViewModel<CustomerLocationSpecialConditionViewModel>();

			_SpecialConditions = new SyncSortableBindingList<SpecialConditionViewModel>();
			_SpecialConditionTypes = new SyncSortableBindingList<SpecialConditionTypeViewModel>();

			// Each filterable column is registered with its resource header text and property
			// name; the two date columns are compared as DateTime.
			_CustomerLocationSpecialCondition.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerSpecialConditions.SpecialCondition"), "SpecialConditionCode");
			_CustomerLocationSpecialCondition.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerSpecialConditions.SpecialConditionDesc"), "SpecialConditionDesc");
			_CustomerLocationSpecialCondition.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerSpecialConditions.SpecialConditionType"), "SpecialConditionType");
			_CustomerLocationSpecialCondition.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerSpecialConditions.EffectiveDate"), "EffectiveDate", FieldPropertyCompareType.DateTime);
			_CustomerLocationSpecialCondition.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerSpecialConditions.ExpirationDate"), "ExpirationDate", FieldPropertyCompareType.DateTime);

			_CustomerLocationSpecialCondition.AdditionalFilter += CustomerLocationSpecialCondition_AdditionalFilter;

			// Hooks PropertyChanged on every added row and unhooks it on removal, so cell edits
			// raise NotifyStateChange.
			_CustomerLocationSpecialCondition.AllItemsCollectionChanged += CustomerLocationSpecialCondition_AllItemsCollectionChanged;

			// Create Commands

			_AddCommand = new DelegateCommand(
				new Action(DoAddCommand),
				new Func<bool>(CanDoAddCommand));

			_DeleteCommand = new DelegateCommand(
				new Action(DoDeleteCommand),
				new Func<bool>(CanDoDeleteCommand));

			// Set on the field so the constructor raises no PropertyChanged and runs no filter
			// refresh.
			_ShowActiveOnly = true;

			// A company change reloads lookups and rows; the handler is removed in OnDispose.
			CompanyOptions.CompanyIDChanged += CompanyOptions_CompanyIDChanged;
		}

		private void CompanyOptions_CompanyIDChanged(object sender, EventArgs e)
		{
			Reset();
		}

		/// <summary>
		/// Non-row items are rejected. With ShowActiveOnly set, only saved rows (ID above 0) that
		/// were loaded inactive are hidden, so a saved row with ID 12 and InitialIsActive false is
		/// hidden, while a new row with ID 0 stays visible even with IsActive false.
		/// </summary>
		private bool CustomerLocationSpecialCondition_AdditionalFilter(object item)
		{
			CustomerLocationSpecialConditionViewModel itemViewModel = item as CustomerLocationSpecialConditionViewModel;
			if(itemViewModel == null)
				return false;

			if(ShowActiveOnly)
				if(itemViewModel.CustomerLocationSpecialConditionID > 0 && !itemViewModel.InitialIsActive)
					return false;

			return true;
		}

		private void CustomerLocationSpecialCondition_AllItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			switch(e.Action)
			{
				case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
					foreach(var item in e.NewItems)
						((CustomerLocationSpecialConditionViewModel)item).PropertyChanged += CustomerLocationSpecialCondition_PropertyChanged;
					// Skipped during populate, so loading rows does not report a change to the
					// view.
					if(!IsPopulating) RaiseNotifyStateChange();
					break;
				case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
					foreach(var item in e.OldItems)
						((CustomerLocationSpecialConditionViewModel)item).PropertyChanged -= CustomerLocationSpecialCondition_PropertyChanged;
					if(!IsPopulating) RaiseNotifyStateChange();
					break;
				default:
					break;
			}
		}

		private void CustomerLocationSpecialCondition_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				// Besides the state notification, the filter is re-applied when expiration is
				// switched.
				case "HasExpiration":
					RefreshView();
					RaiseNotifyStateChange();
					break;
				case "IsActive":
				case "SpecialConditionCode":
				case "SpecialConditionDesc":
				case "EffectiveDate":
				case "ExpirationDate":
					RaiseNotifyStateChange();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Asks the server whether any special condition exists for the given customer and location
		/// pair.
		/// </summary>
		public bool GetCustomerSpecialConditionExists(int customerID, int locationID)
		{
			return RemoteObjects.Invoke<Interfaces.ICompany, bool>(r => r.GetCustomerSpecialConditionExists(customerID, locationID));
		}

		/// <summary>
		/// Cancels the edit when the column is locked for the row; for the type column the combo's
		/// choices are narrowed before editing starts.
		/// </summary>
		internal void OnCellBeginEdit(DataGridViewCellCancelRoutedEventArgs e, string columnName, Func<DataGridViewCell> getCellFunc)
		{
			if(getCellFunc == null)
				throw new ArgumentNullException("getCellFunc");

			if(!GetCanCellEdit(columnName, getCellFunc))
			{
				e.Cancel = true;
				return;
			}

			if(columnName == "SpecialConditionType")
				ApplySpecialConditionTypeFilter(getCellFunc);

			IsEditing = true;
		}

		/// <summary>
		/// Rows that are not condition view models are never editable. Reading a cell here can
		/// change the row, because the HasExpiration branch seeds a date.
		/// </summary>
		private bool GetCanCellEdit(string columnName, Func<DataGridViewCell> getCellFunc)
		{
			if(getCellFunc == null)
				throw new ArgumentNullException("getCellFunc");

			DataGridViewCell cell = getCellFunc();
			if(cell == null)
				throw new InvalidOperationException("No cell returned.");

			CustomerLocationSpecialConditionViewModel item = cell.OwningRow.SafeGetDataBoundItem() as CustomerLocationSpecialConditionViewModel;

			if(item == null)
				return false;

			// A saved row that was inactive when loaded cannot have IsActive edited; only rows that
			// started active, or rows not yet saved, can be switched.
			if(columnName == "IsActive")
				return item.InitialIsActive || item.InitialCustomerLocationSpecialConditionID <= 0;

			else if(columnName == "ExpirationDate")
			{
				if(!item.HasExpiration)
					return false;
				else
					return true;
			}

			else if(columnName == "HasExpiration")
			{
				// Seeds tomorrow's date before the checkbox edit, so switching expiration on never
				// leaves DateTime.MinValue as the expiry.
				if(item.ExpirationDate == DateTime.MinValue)
					item.ExpirationDate = DateTime.Today.AddDays(1);

				return true;
			}

			else if(columnName == "EffectiveDate")
				return true;

			// Any other column, such as SpecialConditionCode or the type, is editable only on rows
			// not yet saved (initial ID 0 or less).
			return item.InitialCustomerLocationSpecialConditionID <= 0;
		}

		/// <summary>
		/// Throws unless the cell is a combo cell. With both IDs set, all types are offered; with
		/// only a customer, only Customer types; with only a location, only Location types. With
		/// neither, the data source is left unchanged.
		/// </summary>
		private void ApplySpecialConditionTypeFilter(Func<DataGridViewCell> getCellFunc)
		{
			if(getCellFunc == null)
				throw new ArgumentNullException("getCellFunc");

			DataGridViewComboBoxCell cell = getCellFunc() as DataGridViewComboBoxCell;
			if(cell == null)
				throw new InvalidOperationException("Invalid cell type.");

			if(ActiveCustomerID > 0 && ActiveLocationID > 0)
				cell.DataSource = SpecialConditionTypes;
			else if(ActiveCustomerID > 0)
				cell.DataSource = SpecialConditionTypes.Where(o => o.SpecialConditionType == SpecialConditionType.Customer).ToList();
			else if(ActiveLocationID > 0)
				cell.DataSource = SpecialConditionTypes.Where(o => o.SpecialConditionType == SpecialConditionType.Location).ToList();
		}

		internal void OnCellEndEdit(DataGridViewCellRoutedEventArgs e)
		{
			IsEditing = false;
		}

		/// <summary>
		/// Only checks its arguments; it applies no formatting.
		/// </summary>
		internal void OnCellFormatting(DataGridViewCellFormattingRoutedEventArgs e, System.Drawing.Font defaultFont, string columnName, CustomerLocationSpecialConditionViewModel itemViewModel)
		{
			if(defaultFont == null)
				throw new ArgumentNullException("defaultFont");

			if(itemViewModel == null)
				throw new ArgumentNullException("itemViewModel");
		}

		/// <summary>
		/// Loads the lookups on a background thread so the UI stays responsive; errors are shown in
		/// a message box instead of escaping the thread.
		/// </summary>
		public void Prepopulate()
		{
			new Thread(TryPrepopulateCore)
				{
					IsBackground = true
				}.Start();
		}

		private void TryPrepopulateCore()
		{
			try
			{
				PrePopulateCore();
			}
			catch(FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch(Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		/// <summary>
		/// The lock serializes concurrent loads. The lists are cleared before the remote call, so
		/// they stay empty if the call fails, and the lookups are fetched for
		/// AccessManager.CompanyID.
		/// </summary>
		private void PrePopulateCore()
		{
			lock(PrePopulateLock)
			{
				IsPrepopulating = true;
				UseWaitCursor = true;

				try
				{
					_SpecialConditions.Clear();
					_SpecialConditionTypes.Clear();

					EditCustomerSpecialConditionsPrepopulate prepopulate =
						RemoteObjects.Invoke<Interfaces.ICompany, EditCustomerSpecialConditionsPrepopulate>(r => r.EditCustomerSpecialConditionsPrepopulate(AccessManager.CompanyID));

					// Sorted by code, so DoAddCommand's FirstOrDefault picks the lowest code.
					_SpecialConditions.AddRange(prepopulate.SpecialConditions.OrderBy(o => o.SpecialConditionCode).Select(o => new SpecialConditionViewModel(o)));
					_SpecialConditionTypes.AddRange(prepopulate.ItemTypes.Select(o => new SpecialConditionTypeViewModel(o)));
				}
				finally
				{
					UseWaitCursor = false;
					IsPrepopulating = false;
				}
			}
		}

		/// <summary>
		/// Reloads lookups and rows on a background thread; errors are shown by TryPopulateCore.
		/// </summary>
		public void Populate()
		{
			new Thread(TryPopulateCore)
				{
					IsBackground = true
				}.Start();
		}

		private void TryPopulateCore()
		{
			try
			{
				PopulateCore();
			}
			catch(FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch(Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		/// <summary>
		/// Lookups are loaded first so rows resolve against the fresh list. Unsaved deletions and
		/// filter values are discarded, and rows without a SpecialCondition are skipped. Validation
		/// is disabled so loaded rows show no errors until GetIsValid, and DeferUpdate batches the
		/// list notifications.
		/// </summary>
		private void PopulateCore()
		{
			lock(PopulateLock)
			{
				IsPopulating = true;
				UseWaitCursor = true;

				try
				{
					PrePopulateCore();

					PopulateGrid = Guid.NewGuid();

					DeletedConditions.ClearItems();

					CustomerLocationSpecialConditions.ClearItems();
					CustomerLocationSpecialConditions.ClearFilterConditionValues();

					ModelCollection<CustomerLocationSpecialConditionModel> Items =
						RemoteObjects.Invoke<Interfaces.ICompany, ModelCollection<CustomerLocationSpecialConditionModel>>(r => r.GetCustomerLocationSpecialConditions(ActiveCustomerID, ActiveLocationID));

					using(CustomerLocationSpecialConditions.DeferUpdate())
						foreach(CustomerLocationSpecialConditionModel Item in Items)
							if(Item.SpecialCondition != null)
							{
								CustomerLocationSpecialConditionViewModel itemViewModel = new CustomerLocationSpecialConditionViewModel(Item);
								using(itemViewModel.DeferUpdate())
								{
									itemViewModel.IsDataAnnotationValidationEnabled = false;

									var specialConditionViewModel = SpecialConditions
										.Where(o => o.SpecialConditionID == Item.SpecialCondition.SpecialConditionID)
										.FirstOrDefault();

									// When no lookup entry matches, the row keeps the
									// SpecialCondition its constructor set.
									if(specialConditionViewModel != null)
										itemViewModel.SpecialCondition = specialConditionViewModel;
								}

								CustomerLocationSpecialConditions.AllItems.Add(itemViewModel);
							}

					CustomerLocationSpecialConditions.ApplyFilter();
				}
				finally
				{
					UseWaitCursor = false;
					IsPopulating = false;
				}
			}

			// Raised after the lock is released, and not reached when the load throws.
			this.RaiseEvent(ItemsPopulated);
		}

		private void Reset()
		{
			new Thread(TryResetCore)
				{
					IsBackground = true
				}.Start();
		}

		private void TryResetCore()
		{
			try
			{
				ResetCore();
			}
			catch(FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch(Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		/// <summary>
		/// A full reload of lookups and rows for the new company.
		/// </summary>
		private void ResetCore()
		{
			PrePopulateCore();

			PopulateCore();
		}

		private void RefreshView()
		{
			CustomerLocationSpecialConditions.ApplyFilter();
		}

		/// <summary>
		/// Validates only new rows (ID 0) and changed ones, returning true when there are none.
		/// Each checked row gets validation enabled and all properties re-notified so its errors
		/// show. The loop continues after the first failure so every invalid row displays its
		/// errors.
		/// </summary>
		public bool GetIsValid()
		{
			if(IsEditing)
				RaiseRequestEndEdit();

			var conditions = CustomerLocationSpecialConditions.AllItems
				.Where(o => o.CustomerLocationSpecialConditionID == 0 || o.HasChanges)
				.ToArray();

			if(!conditions.Any())
				return true;

			bool IsValid = true;
			foreach(var item in conditions)
			{
				if(!item.IsDataAnnotationValidationEnabled)
					item.IsDataAnnotationValidationEnabled = true;

				item.NotifyAllPropertiesChanged();

				if(IsValid && !item.IsValid)
					IsValid = false;
			}

			return IsValid;
		}

		/// <summary>
		/// Returns early if the view did not end the open edit, if validation fails, or if nothing
		/// is pending. Rows with an ID above 0 are sent as Update and others as Insert. The
		/// returned ID and RowVersion are copied back and change flags are reset, so a later save
		/// will not insert the row again. Only deleted rows that had been saved reach the server.
		/// An exception stops the loop, and rows not reached stay pending. ItemsSaved is raised
		/// even after a failure.
		/// </summary>
		public void Save()
		{
			if(IsEditing)
				RaiseRequestEndEdit();

			if(IsEditing)
				return;

			if(!GetIsValid())
				return;

			var conditions = CustomerLocationSpecialConditions.AllItems
				.Where(o => o.CustomerLocationSpecialConditionID == 0 || o.HasChanges)
				.ToArray();

			var deletedConditions = DeletedConditions.AllItems.ToArray();

			if(!deletedConditions.Any() && !conditions.Any())
				return;

			UseWaitCursor = true;

			try
			{
				foreach(CustomerLocationSpecialConditionViewModel Item in conditions)
				{
					Item.Model.UserAlteredID = AccessManager.UserIDNo;
					CustomerLocationSpecialConditionModel Result = null;

					if(Item.CustomerLocationSpecialConditionID > 0)
						Result = RemoteObjects.Invoke<Interfaces.ICompany, CustomerLocationSpecialConditionModel>(r => r.UpdateCustomerLocationSpecialCondition(Item.Model, DataBaseActionType.Update));
					else
						Result = RemoteObjects.Invoke<Interfaces.ICompany, CustomerLocationSpecialConditionModel>(r => r.UpdateCustomerLocationSpecialCondition(Item.Model, DataBaseActionType.Insert));

					if(Result != null)
					{
						Item.Model.CustomerLocationSpecialConditionID = Result.CustomerLocationSpecialConditionID;
						Item.Model.RowVersion = Result.RowVersion;
						Item.ResetHasChanges();
					}
				}

				foreach(CustomerLocationSpecialConditionViewModel Item in deletedConditions)
				{
					if(Item.CustomerLocationSpecialConditionID > 0)
						RemoteObjects.Invoke<Interfaces.ICompany>(r => r.DeleteCustomerLocationSpecialCondition(Item.Model));

					DeletedConditions.AllItems.Remove(Item);
				}
			}
			catch(FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch(Exception ex)
			{
				this.ShowMessageBox(ex);
			}
			finally
			{
				UseWaitCursor = false;
				this.RaiseEvent(ItemsSaved);
			}
		}

		/// <summary>
		/// Empties only the rows; the deleted rows and lookups are kept.
		/// </summary>
		public void Clear()
		{
			PopulateGrid = Guid.Empty;
			CustomerLocationSpecialConditions.ClearItems();
			this.RaiseEvent(ItemsCleared);
		}

		/// <summary>
		/// New rows start unsaved (ID 0) and inactive, effective today and expiring tomorrow, with
		/// the first special condition. Their validation stays off until GetIsValid. The grid is
		/// focused before the row is selected.
		/// </summary>
		private void DoAddCommand()
		{
			if(!CanDoAddCommand()) return;

			CustomerLocationSpecialConditionViewModel itemViewModel = new CustomerLocationSpecialConditionViewModel(
				new CustomerLocationSpecialConditionModel()
				{
					CustomerID = ActiveCustomerID,
					LocationID = ActiveLocationID,
					IsActive = false,
					EffectiveDate = DateTime.Today,
					ExpirationDate = DateTime.Today.AddDays(1)
					,UserAlteredID = AccessManager.UserIDNo
				}
				);

			using(itemViewModel.DeferUpdate())
			{
				itemViewModel.IsDataAnnotationValidationEnabled = false;
				itemViewModel.SpecialCondition = SpecialConditions.FirstOrDefault();
			}

			CustomerLocationSpecialConditions.AllItems.Add(
				itemViewModel
				);

			RaiseRequestGridFocus();

			CustomerLocationSpecialConditions.SelectedItem = itemViewModel;
		}

		/// <summary>
		/// Needs no load in progress, a customer or location, and at least one special condition to
		/// default to.
		/// </summary>
		private bool CanDoAddCommand()
		{
			return !IsPopulating && HasActiveCustomerOrLocation && SpecialConditions.Any();
		}

		/// <summary>
		/// Asks for confirmation, naming the condition when it has a description. The row only
		/// moves to DeletedConditions; the server delete waits for Save.
		/// </summary>
		private void DoDeleteCommand()
		{
			if(!CanDoDeleteCommand()) return;

			CustomerLocationSpecialConditionViewModel itemViewModel = CustomerLocationSpecialConditions.SelectedItem;
			if(itemViewModel == null)
				return;

			string message;
			if(!string.IsNullOrEmpty(itemViewModel.SpecialConditionDesc))
				message = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.AreYouSureDeleteItem), new string[] { itemViewModel.SpecialConditionDesc });
			else
				message = ResourceHolder.GetMessage(ClientExceptionName.AreYouSure);
			if(this.ShowMessageBox(message, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
				return;

			UseWaitCursor = true;

			try
			{
				DeletedConditions.AllItems.Add(itemViewModel);
				CustomerLocationSpecialConditions.AllItems.Remove(itemViewModel);
				this.RaiseEvent(ItemDeleted);
			}
			catch(FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch(Exception ex)
			{
				this.ShowMessageBox(ex);
			}
			finally
			{
				UseWaitCursor = false;
			}
		}

		/// <summary>
		/// Needs no load in progress, a customer or location, and a selected row.
		/// </summary>
		private bool CanDoDeleteCommand()
		{
			if(IsPopulating || !HasActiveCustomerOrLocation)
				return false;

			return CustomerLocationSpecialConditions.SelectedItem != null;
		}

		public void RaiseRequestEndEdit()
		{
			this.RaiseEvent(RequestEndEdit);
		}

		private void RaiseNotifyStateChange()
		{
			this.RaiseEvent(NotifyStateChange);
		}

		private void RaiseRequestGridFocus()
		{
			this.RaiseEvent(RequestGridFocus);
		}

		/// <summary>
		/// Removes the handler added in the constructor, so a later company change no longer
		/// reloads this instance.
		/// </summary>
		protected override void OnDispose()
		{
			CompanyOptions.CompanyIDChanged -= CompanyOptions_CompanyIDChanged;
			base.OnDispose();
		}
	}
}
