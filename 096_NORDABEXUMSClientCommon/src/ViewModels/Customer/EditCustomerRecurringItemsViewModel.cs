/*
 * Backs a grid for editing the recurring item associations of the active customer, location or
 * both. Populate runs on a background thread. It loads the company's recurring items and
 * association types once, then reloads the associations from the remote ICompany service into a
 * filterable binding list. Each loaded or added row's property changes are hooked so that edits
 * raise NotifyStateChange. The grid handlers decide which cells may be edited and narrow the
 * association type combo. Save asks the view to end any pending cell edit, validates new or
 * changed rows, then creates or updates each row remotely.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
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
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Discounts;
using FontStyle = System.Drawing.FontStyle;

namespace NORDABEX.UMS.Client.Common.ViewModels.Customer;

public class EditCustomerRecurringItemsViewModel : FormViewModelBase
{
    #region Public Properties

    #region RecurringItemAssociations

    /// <summary>
    /// Holds every association in AllItems and exposes a view filtered by the filter fields set up
    /// in the constructor and by ShowActiveOnly.
    /// </summary>
    private readonly BindingListFilterConditionsViewModel<RecurringItemAssocationViewModel> _RecurringItemAssociations;

    public BindingListFilterConditionsViewModel<RecurringItemAssocationViewModel> RecurringItemAssociations
    {
        get { return _RecurringItemAssociations; }
    }

    #endregion

    #region RecurringItems

    /// <summary>
    /// Company-wide recurring items, sorted by Code and filled only by PrepopulateCore. Loaded rows
    /// are matched against this list by ID, and new rows take its first entry as their default.
    /// </summary>
    private readonly SyncSortableBindingList<RecurringItemViewModel> _RecurringItems;

    public IEnumerable<RecurringItemViewModel> RecurringItems
    {
        get { return _RecurringItems; }
    }

    #endregion

    #region RecurringAssociationTypes

    /// <summary>
    /// Association types filled by PrepopulateCore; ApplyRecurringAssociationTypeFilter binds
    /// either all of them or a filtered copy to the combo cell.
    /// </summary>
    private readonly SyncSortableBindingList<RecurringAssociationTypeViewModel> _RecurringAssociationTypes;

    public IEnumerable<RecurringAssociationTypeViewModel> RecurringAssociationTypes
    {
        get { return _RecurringAssociationTypes; }
    }

    #endregion

    #region ActiveCustomer

    private CustomerViewModel _ActiveCustomer;

    public CustomerViewModel ActiveCustomer
    {
        get { return _ActiveCustomer; }
        // Also raises ActiveCustomerID and HasActiveCustomerOrLocation because both are derived
        // from this value; setting it does not reload the grid, so Populate must be called
        // afterwards.
        set
        {
            if (_ActiveCustomer == value)
                return;

            _ActiveCustomer = value;
            OnPropertyChanged(() => ActiveCustomer);
            OnPropertyChanged(() => ActiveCustomerID);
            OnPropertyChanged(() => HasActiveCustomerOrLocation);
        }
    }

    #endregion

    #region ActiveCustomerID

    /// <summary>
    /// Returns 0 when there is no customer, and that 0 is passed unchanged to the remote
    /// association query.
    /// </summary>
    public int ActiveCustomerID
    {
        get
        {
            if (ActiveCustomer == null)
                return 0;

            return ActiveCustomer.CustomerID;
        }
    }

    #endregion

    #region ActiveLocation

    private LocationViewModel _ActiveLocation;

    public LocationViewModel ActiveLocation
    {
        get { return _ActiveLocation; }
        set
        {
            if (_ActiveLocation == value)
                return;

            _ActiveLocation = value;
            OnPropertyChanged(() => ActiveLocation);
            OnPropertyChanged(() => ActiveLocationID);
            OnPropertyChanged(() => HasActiveCustomerOrLocation);
        }
    }

    #endregion

    #region ActiveLocationID

    public int ActiveLocationID
    {
        get
        {
            if (ActiveLocation == null)
                return 0;

            return ActiveLocation.LocationID;
        }
    }

    #endregion

    #region HasActiveCustomerOrLocation

    /// <summary>
    /// True when either ID is positive; both the add and delete commands require it.
    /// </summary>
    public bool HasActiveCustomerOrLocation
    {
        get { return (ActiveCustomerID > 0) || (ActiveLocationID > 0); }
    }

    #endregion

    #region IsPopulating

    /// <summary>
    /// Counter rather than a flag: each true increments and each false decrements, so two true sets
    /// followed by one false leaves 1 and IsPopulating still reads true.
    /// </summary>
    private int _IsPopulating;

    public bool IsPopulating
    {
        get { return _IsPopulating > 0; }
        set
        {
            if (value)
                Interlocked.Increment(ref _IsPopulating);
            else
                Interlocked.Decrement(ref _IsPopulating);

            OnPropertyChanged(() => IsPopulating);
        }
    }

    #endregion

    #region ShowActiveOnly

    private bool _ShowActiveOnly;

    public bool ShowActiveOnly
    {
        get { return _ShowActiveOnly; }
        // Assigning a new value re-applies the filter at once, so saved inactive rows appear or
        // disappear immediately.
        set
        {
            if (_ShowActiveOnly == value)
                return;

            _ShowActiveOnly = value;
            OnPropertyChanged(() => ShowActiveOnly);
            RefreshView();
        }
    }

    #endregion

    #region Commands

    #region AddCommand

    private readonly DelegateCommand _AddCommand;

    public ICommand AddCommand
    {
        get { return _AddCommand; }
    }

    #endregion

    #region DeleteCommand

    private readonly DelegateCommand _DeleteCommand;

    public ICommand DeleteCommand
    {
        get { return _DeleteCommand; }
    }

    #endregion

    #endregion

    #endregion

    #region Public Events

    public event EventHandler NotifyStateChange;

    public event EventHandler RequestGridFocus;

    public event EventHandler RequestEndEdit;

    public event EventHandler ItemsPopulated;

    public event EventHandler ItemsSaved;

    public event EventHandler ItemDeleted;

    public event EventHandler ItemsCleared;

    #endregion

    #region Other Members

    /// <summary>
    /// Serialises PopulateCore, so populates started back to back on separate background threads
    /// run one after another.
    /// </summary>
    private readonly object PopulateLock = new();

    /// <summary>
    /// Cleared when the company changes, so the next populate reloads the lookup lists for the new
    /// company.
    /// </summary>
    private bool HasPrepopulated;

    private Guid PopulateGuid;

    /// <summary>
    /// Set by OnCellBeginEdit and cleared by OnCellEndEdit; GetIsValid and Save use it to decide
    /// whether to ask the view to commit the current cell.
    /// </summary>
    private bool IsEditing;

    #endregion

    #region Public Constructors

    /// <summary>
    /// The EffectiveDate filter field uses a date range comparison. ShowActiveOnly is set through
    /// its field, so the constructor does not trigger RefreshView. The CompanyIDChanged
    /// subscription made here is removed in OnDispose.
    /// </summary>
    public EditCustomerRecurringItemsViewModel()
    {
        // Init
        _RecurringItemAssociations = new();
        _RecurringItems            = new();
        _RecurringAssociationTypes = new();

        _RecurringItemAssociations.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerRecurringItems.RecurringItem"), "RecurringItemCode");
        _RecurringItemAssociations.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerRecurringItems.RecurringItemDescription"), "RecurringItemDescription");
        _RecurringItemAssociations.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerRecurringItems.RecurringAssociationType"), "RecurringAssociationType");
        _RecurringItemAssociations.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerRecurringItems.EffectiveDate"), "EffectiveDate", FieldPropertyCompareType.DateRange);
        _RecurringItemAssociations.AdditionalFilter = RecurringItemAssociations_AdditionalFilter;
        _RecurringItemAssociations.AllItemsCollectionChanged += RecurringItemAssociations_AllItemsCollectionChanged;

        // Commands
        _AddCommand    = new(DoAddCommand, CanDoAddCommand);
        _DeleteCommand = new(DoDeleteCommand, CanDoDeleteCommand);

        // Assign Initial Values
        _ShowActiveOnly = true;

        // Hook Other Events
        CompanyOptions.CompanyIDChanged += CompanyOptions_CompanyIDChanged;
    }

    #endregion

    /// <summary>
    /// The lookup lists belong to the company, so the flag is reset before Populate to make
    /// PrepopulateCore fetch them again.
    /// </summary>
    private void CompanyOptions_CompanyIDChanged(object sender, EventArgs e)
    {
        HasPrepopulated = false;
        Populate();
    }

    /// <summary>
    /// Hides anything that is not an association view model. With ShowActiveOnly set, it also hides
    /// saved rows (ID &gt; 0) whose InitialIsActive is false. Unsaved rows always stay visible,
    /// even though new rows start with IsActive false. The test reads InitialIsActive rather than
    /// IsActive.
    /// </summary>
    private bool RecurringItemAssociations_AdditionalFilter(object item)
    {
        RecurringItemAssocationViewModel ItemViewModel = item as RecurringItemAssocationViewModel;
        if (ItemViewModel == null)
            return false;

        if (ShowActiveOnly && (ItemViewModel.RecurringItemAssociationID > 0) && !ItemViewModel.InitialIsActive)
            return false;

        return true;
    }

    /// <summary>
    /// Hooks added rows and unhooks removed rows so that their edits reach
    /// RecurringItemAssocationViewModel_PropertyChanged. Adds and removes made while populating do
    /// not raise NotifyStateChange.
    /// </summary>
    private void RecurringItemAssociations_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        switch (e.Action)
        {
            case NotifyCollectionChangedAction.Add:
                foreach (RecurringItemAssocationViewModel Item in e.NewItems)
                    Item.PropertyChanged += RecurringItemAssocationViewModel_PropertyChanged;

                if (!IsPopulating)
                    RaiseNotifyStateChange();

                break;

            case NotifyCollectionChangedAction.Remove:
                foreach (RecurringItemAssocationViewModel Item in e.OldItems)
                    Item.PropertyChanged -= RecurringItemAssocationViewModel_PropertyChanged;

                if (!IsPopulating)
                    RaiseNotifyStateChange();

                break;
        }
    }

    /// <summary>
    /// Only these five properties count as user edits; changes to any other property are ignored
    /// here.
    /// </summary>
    private void RecurringItemAssocationViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(RecurringItemAssocationViewModel.IsActive):
            case nameof(RecurringItemAssocationViewModel.RecurringAssociationType):
            case nameof(RecurringItemAssocationViewModel.RecurringItem):
            case nameof(RecurringItemAssocationViewModel.EffectiveDate):
            case nameof(RecurringItemAssocationViewModel.TimesToApply):
                RaiseNotifyStateChange();
                break;
        }
    }

    /// <summary>
    /// Makes a synchronous remote call on the caller's thread.
    /// </summary>
    public bool GetRecurringItemAssociationExists(int customerID, int locationID)
    {
        return RemoteObjects.Invoke<ICompany, bool>(r => r.GetRecurringItemAssociationExists(customerID, locationID));
    }

    #region RecurringItemAssociationsGridView

    /// <summary>
    /// Cancels the edit when GetCanCellEdit refuses it. For the association type column, the
    /// combo's choices are narrowed before the editor opens. IsEditing is set only when the edit
    /// actually proceeds.
    /// </summary>
    internal void OnCellBeginEdit(DataGridViewCellCancelRoutedEventArgs e, string columnName, Func<DataGridViewCell> getCellFunc)
    {
        if (getCellFunc == null)
            throw new ArgumentNullException(nameof(getCellFunc));

        if (!GetCanCellEdit(columnName, getCellFunc))
        {
            e.Cancel = true;
            return;
        }

        switch (columnName)
        {
            case "RecurringAssociationType":
                ApplyRecurringAssociationTypeFilter(getCellFunc);
                break;
        }

        IsEditing = true;
    }

    /// <summary>
    /// Rows with no bound association are never editable. Already saved rows (initial ID &gt; 0)
    /// are read-only except for IsActive, which stays editable only while InitialIsActive is true.
    /// A saved active association can therefore be switched off but not back on. Unsaved rows are
    /// fully editable.
    /// </summary>
    private bool GetCanCellEdit(string columnName, Func<DataGridViewCell> getCellFunc)
    {
        if (getCellFunc == null)
            throw new ArgumentNullException(nameof(getCellFunc));

        DataGridViewCell Cell = getCellFunc();
        if (Cell == null)
            throw new InvalidOperationException("No cell returned.");

        RecurringItemAssocationViewModel ItemViewModel = Cell.OwningRow.SafeGetDataBoundItem() as RecurringItemAssocationViewModel;
        if (ItemViewModel == null)
            return false;

        switch (columnName)
        {
            case "IsActive":
                return ItemViewModel.InitialIsActive || (ItemViewModel.InitialRecurringItemAssociationID <= 0);
        }

        return ItemViewModel.InitialRecurringItemAssociationID <= 0;
    }

    /// <summary>
    /// Example: customer 12 with location 0 binds only the CUSTOMER types, and customer 0 with
    /// location 7 binds only the LOCATION types. When both IDs are positive, the full list is
    /// bound. When neither is positive, the cell's DataSource is left as it was.
    /// </summary>
    private void ApplyRecurringAssociationTypeFilter(Func<DataGridViewCell> getCellFunc)
    {
        if (getCellFunc == null)
            throw new ArgumentNullException(nameof(getCellFunc));

        DataGridViewComboBoxCell Cell = getCellFunc() as DataGridViewComboBoxCell;
        if (Cell == null)
            throw new InvalidOperationException("Invalid cell type.");

        if ((ActiveCustomerID > 0) && (ActiveLocationID > 0))
            Cell.DataSource = RecurringAssociationTypes;
        else
        {
            if (ActiveCustomerID > 0)
                Cell.DataSource = RecurringAssociationTypes.Where(o => o.RecurringAssociationType == RecurringAssociationType.CUSTOMER).ToList();
            else
            {
                if (ActiveLocationID > 0)
                    Cell.DataSource = RecurringAssociationTypes.Where(o => o.RecurringAssociationType == RecurringAssociationType.LOCATION).ToList();
            }
        }
    }

    internal void OnCellEndEdit(DataGridViewCellRoutedEventArgs e)
    {
        IsEditing = false;
    }

    /// <summary>
    /// Only the TimesToApply column is handled. A value of 0 is shown as a localized text in
    /// italics, and FormattingApplied stops further conversion. Any other value gets the default
    /// font back, since the cell style can carry the italic font from an earlier value.
    /// </summary>
    internal void OnCellFormatting(DataGridViewCellFormattingRoutedEventArgs e, Font defaultFont, string columnName, RecurringItemAssocationViewModel itemViewModel)
    {
        if (defaultFont == null)
            throw new ArgumentNullException(nameof(defaultFont));
        if (itemViewModel == null)
            throw new ArgumentNullException(nameof(itemViewModel));

        switch (columnName)
        {
            case "TimesToApply":
                if (itemViewModel.TimesToApply == 0)
                {
                    e.Value = ResourceHolder.GetString("dgvRecurringItemWhileActive");
                    e.CellStyle.Font = new(defaultFont, FontStyle.Italic);
                    e.FormattingApplied = true;
                }
                else
                    e.CellStyle.Font = defaultFont;

                break;
        }
    }

    #endregion

    #region Populate

    /// <summary>
    /// Returns at once; the work runs on a background thread, and completion is signalled by
    /// ItemsPopulated.
    /// </summary>
    public void Populate()
    {
        Thread t = new Thread(TryPopulateCore);
        t.IsBackground = true;
        t.Start();
    }

    /// <summary>
    /// Any exception from the populate, remote or local, is shown in a message box, because nothing
    /// else would observe it on the background thread.
    /// </summary>
    private void TryPopulateCore()
    {
        try
        {
            PopulateCore();
        }
        catch (FacadeException ex)
        {
            this.ShowMessageBox(ex);

        }
        catch (Exception ex)
        {
            this.ShowMessageBox(ex);
        }
    }

    /// <summary>
    /// IsPopulating is raised first: PrepopulateCore requires it, and it keeps the collection
    /// handler quiet while rows are added. Items and filter values are cleared before the remote
    /// fetch. Rows without a RecurringItem are skipped. ItemsPopulated is raised outside the lock
    /// and only when no exception occurred.
    /// </summary>
    private void PopulateCore()
    {
        lock (PopulateLock)
        {
            IsPopulating = true;
            UseWaitCursor = true;

            try
            {
                PrepopulateCore();

                PopulateGuid = Guid.NewGuid();
                RecurringItemAssociations.ClearItems();
                RecurringItemAssociations.ClearFilterConditionValues();

                ModelCollection<RecurringItemAssociation> Items = RemoteObjects.Invoke<ICompany, ModelCollection<RecurringItemAssociation>>(r => r.GetRecurringItemAssociations(ActiveCustomerID, ActiveLocationID));
                // Batches the updates so that the list does not refresh once per added row.
                using (RecurringItemAssociations.DeferUpdate())
                {
                    foreach (RecurringItemAssociation Item in Items)
                    {
                        if (Item.RecurringItem == null)
                            continue;

                        RecurringItemAssocationViewModel RecurringItemAssocationViewModel = new RecurringItemAssocationViewModel(Item);
                        using (RecurringItemAssocationViewModel.DeferUpdate())
                        {
                            // Validation is turned off so that loaded rows show no errors until
                            // GetIsValid switches it back on.
                            RecurringItemAssocationViewModel.IsDataAnnotationValidationEnabled = false;
                            // Replaces the row's RecurringItem with the matching instance from the
                            // shared lookup list, for example the entry whose RecurringItemID
                            // equals the item's ID. If no entry matches, the row keeps the object
                            // built from the model.
                            RecurringItemViewModel RecurringItemViewModel = RecurringItems.Where(o => o.RecurringItemID == Item.RecurringItem.RecurringItemID).FirstOrDefault();
                            if (RecurringItemViewModel != null)
                                RecurringItemAssocationViewModel.RecurringItem = RecurringItemViewModel;
                        }

                        RecurringItemAssociations.AllItems.Add(RecurringItemAssocationViewModel);
                    }
                }

                RecurringItemAssociations.ApplyFilter();
            }
            finally
            {
                UseWaitCursor = false;
                IsPopulating = false;
            }
        }

        Events.RaiseEvent(this, ItemsPopulated);
    }

    /// <summary>
    /// Runs once per company and requires IsPopulating. Both lists are cleared before the remote
    /// call. If that call throws, HasPrepopulated stays false, so the next populate tries again.
    /// Recurring items are sorted by Code, while types keep the order in which the service returned
    /// them.
    /// </summary>
    private void PrepopulateCore()
    {
        if (HasPrepopulated)
            return;
        if (!IsPopulating)
            throw new InvalidOperationException("Can only call while populating.");

        _RecurringItems.Clear();
        _RecurringAssociationTypes.Clear();
        EditCustomerRecurringItemPrepopulate Prepopulate = RemoteObjects.Invoke<ICompany, EditCustomerRecurringItemPrepopulate>(r => r.EditCustomerRecurringItemPrepopulate(AccessManager.CompanyID));

        _RecurringItems.AddRange(Prepopulate.RecurringItems.OrderBy(o => o.Code).Select(o => new RecurringItemViewModel(o)));
        _RecurringAssociationTypes.AddRange(Prepopulate.ItemTypes.Select(o => new RecurringAssociationTypeViewModel(o)));

        HasPrepopulated = true;
    }
    #endregion

    #region RefreshView

    /// <summary>
    /// Re-applies the filter; ShowActiveOnly calls it after each change.
    /// </summary>
    private void RefreshView()
    {
        RecurringItemAssociations.ApplyFilter();
    }
    #endregion

    #region Validation

    #region GetIsValid

    /// <summary>
    /// Asks the view to commit any open cell edit first. Only new rows (ID 0) and changed rows are
    /// checked, and an empty set is valid. Validation is switched on for each checked row, and
    /// NotifyAllPropertiesChanged makes its errors show. The loop does not stop at the first
    /// invalid row, so every bad row shows its errors.
    /// </summary>
    public bool GetIsValid()
    {
        if (IsEditing)
            RaiseRequestEndEdit();

        RecurringItemAssocationViewModel[] Items = RecurringItemAssociations.AllItems.Where(o => (o.RecurringItemAssociationID == 0) || o.HasChanges).ToArray();
        if (!Items.Any())
            return true;

        bool Result = true;
        foreach (RecurringItemAssocationViewModel Item in Items)
        {
            if (!Item.IsDataAnnotationValidationEnabled)
                Item.IsDataAnnotationValidationEnabled = true;

            Item.NotifyAllPropertiesChanged();
            if (Result && !Item.IsValid)
                Result = false;
        }

        return Result;
    }

    #endregion
    #endregion

    #region Save

    /// <summary>
    /// IsEditing is checked again after RequestEndEdit: if the view could not end the edit, the
    /// save is abandoned silently.
    /// </summary>
    public void Save()
    {
        if (IsEditing)
            RaiseRequestEndEdit();

        if (IsEditing)
            return;

        if (!GetIsValid())
            return;

        RecurringItemAssocationViewModel[] Items = RecurringItemAssociations.AllItems.Where(o => (o.RecurringItemAssociationID == 0) || o.HasChanges).ToArray();
        if (!Items.Any())
            return;

        UseWaitCursor = true;
        try
        {
            // A positive ID selects update and anything else selects create. If a call throws, the
            // remaining rows are skipped, but rows already sent stay saved.
            foreach (RecurringItemAssocationViewModel Item in Items)
            {
                Item.Model.UserAlteredID = AccessManager.UserIDNo;

                RecurringItemAssociation Result = null;
                if (Item.RecurringItemAssociationID > 0)
                    Result = RemoteObjects.Invoke<ICompany, RecurringItemAssociation>(r => r.UpdateRecurringItemAssociation(Item.Model));
                else
                    Result = RemoteObjects.Invoke<ICompany, RecurringItemAssociation>(r => r.CreateRecurringItemAssociation(Item.Model));

                // Copying the new ID and RowVersion back makes the next save update this row
                // instead of creating it again. A null result leaves the row marked as changed.
                if (Result != null)
                {
                    Item.Model.RecurringItemAssociationID = Result.RecurringItemAssociationID;
                    Item.Model.RowVersion = Result.RowVersion;
                    Item.ResetHasChanges();
                }
            }
        }
        catch (FacadeException ex)
        {
            this.ShowMessageBox(ex);
        }
        catch (Exception ex)
        {
            this.ShowMessageBox(ex);
        }
        finally
        {
            UseWaitCursor = false;
            // Raised in finally, so ItemsSaved fires even after a failed or partial save.
            Events.RaiseEvent(this, ItemsSaved);
        }
    }
    #endregion

    #region Clear

    /// <summary>
    /// Empties the grid locally without any remote call; the lookup lists and HasPrepopulated are
    /// kept.
    /// </summary>
    public void Clear()
    {
        PopulateGuid = Guid.Empty;
        RecurringItemAssociations.ClearItems();

        Events.RaiseEvent(this, ItemsCleared);
    }
    #endregion

    #region Command Methods

    /// <summary>
    /// The new row is tied to the current customer and location IDs, starts inactive and dated
    /// today, and defaults to the first recurring item. Validation stays off until GetIsValid. The
    /// grid is asked for focus before the new row is selected.
    /// </summary>
    private void DoAddCommand()
    {
        if (!CanDoAddCommand())
            return;

        RecurringItemAssociation RecurringItemAssociation = new RecurringItemAssociation()
        {
            CustomerID = ActiveCustomerID,
            LocationID = ActiveLocationID,
            IsActive = false,
            EffectiveDate = DateTime.Today,
            UserAlteredID = AccessManager.UserIDNo,
        };

        RecurringItemAssocationViewModel Item = new RecurringItemAssocationViewModel(RecurringItemAssociation);
        using (Item.DeferUpdate())
        {
            Item.IsDataAnnotationValidationEnabled = false;
            Item.RecurringItem = RecurringItems.FirstOrDefault();
        }

        RecurringItemAssociations.AllItems.Add(Item);

        RaiseRequestGridFocus();
        RecurringItemAssociations.SelectedItem = Item;
    }

    /// <summary>
    /// Requiring at least one recurring item means a new row always gets a non-null default item.
    /// </summary>
    private bool CanDoAddCommand()
    {
        return !IsPopulating && HasActiveCustomerOrLocation && RecurringItems.Any();
    }

    /// <summary>
    /// Only rows that were unsaved when loaded or added can be deleted. After the user confirms,
    /// the remote delete is called only if the row currently has a positive ID; otherwise the row
    /// is just removed from AllItems. A remote failure leaves the row in place.
    /// </summary>
    private void DoDeleteCommand()
    {
        if (!CanDoDeleteCommand())
            return;

        RecurringItemAssocationViewModel Item = RecurringItemAssociations.SelectedItem;
        if ((Item == null) || (Item.InitialRecurringItemAssociationID > 0))
            return;

        string Message;
        if (!string.IsNullOrEmpty(Item.RecurringItemDescription))
            Message = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.S_CONFIRM_RECURRING_ITEM_REMOVE), Item.RecurringItemDescription);
        else
            Message = ResourceHolder.GetMessage(ClientExceptionName.S_CONFIRM_DELETE);

        if (this.ShowMessageBox(Message, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            return;

        UseWaitCursor = true;
        try
        {
            if (Item.RecurringItemAssociationID > 0)
                RemoteObjects.Invoke<ICompany>(r => r.DeleteRecurringItemAssociation(Item.Model));

            RecurringItemAssociations.AllItems.Remove(Item);
            Events.RaiseEvent(this, ItemDeleted);
        }
        catch (FacadeException ex)
        {
            this.ShowMessageBox(ex);
        }
        catch (Exception ex)
        {
            this.ShowMessageBox(ex);
        }
        finally
        {
            UseWaitCursor = false;
        }
    }

    /// <summary>
    /// Mirrors the checks in DoDeleteCommand: nothing is selected, or the selected row was saved
    /// when loaded, both disable the command.
    /// </summary>
    private bool CanDoDeleteCommand()
    {
        if (IsPopulating || !HasActiveCustomerOrLocation)
            return false;

        RecurringItemAssocationViewModel Item = RecurringItemAssociations.SelectedItem;
        return (Item != null) && (Item.InitialRecurringItemAssociationID <= 0);
    }
    #endregion

    #region Event Methods

    /// <summary>
    /// Public so that callers outside this class can also ask the view to commit a pending cell
    /// edit.
    /// </summary>
    public void RaiseRequestEndEdit()
    {
        Events.RaiseEvent(this, RequestEndEdit);
    }

    private void RaiseNotifyStateChange()
    {
        Events.RaiseEvent(this, NotifyStateChange);
    }

    private void RaiseRequestGridFocus()
    {
        Events.RaiseEvent(this, RequestGridFocus);
    }
    #endregion

    /// <summary>
    /// Unsubscribes from company changes so that a disposed instance no longer repopulates.
    /// </summary>
    protected override void OnDispose()
    {
        CompanyOptions.CompanyIDChanged -= CompanyOptions_CompanyIDChanged;
        base.OnDispose();
    }
}
