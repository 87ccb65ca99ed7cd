/*
 * Backs a control panel that lists test results for a date range and lets the user add, import,
 * edit and delete them. Loading runs on a background thread: RefreshAsync starts RefreshCore,
 * which clears FilterConditions, asks the device service for results between FromDate and ToDate,
 * wraps each one in a GenericTestResultViewModel and then reapplies the filter. The add and import
 * commands open a wizard built from an ordered list of page view models. Edit opens one of two
 * dialogs, chosen by whether the tested item has backflow data. Commands that change data are
 * blocked while a refresh runs, through the IsRefreshing counter; after their dialog closes or
 * their service call succeeds, Add, Import, Edit and Delete reload the list.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Forms.Utility;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages;
using NORDABEX.UMS.Client.Common.Windows.Utility;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

#endregion

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility
{
  public class BackflowTestResultControlPanelViewModel : ViewModelBase
  {
    #region Field(s)

    /// <summary>
    /// Date range sent to the service on each refresh. The constructor sets it to yesterday through
    /// today, both at midnight. Changing it only raises a notification; the new range is used on
    /// the next refresh.
    /// </summary>
    private DateTime _FromDate;

    private DateTime _ToDate;
    /// <summary>
    /// Holds every loaded item, the filtered subset on display and the current selection. The
    /// result and filter properties below forward to it.
    /// </summary>
    private BindingListFilterConditionsViewModel<GenericTestResultViewModel> _FilterConditions;
    private DelegateCommand _CloseCommand;
    private DelegateCommand _RefreshCommand;

    private DelegateCommand _AddCommand;
    private DelegateCommand _EditCommand;
    private DelegateCommand _DeleteCommand;
    private DelegateCommand _ImportCommand;

    /// <summary>
    /// These are counters, not flags: setting the matching property to true adds one and false
    /// subtracts one, and the property reads true while the count is above zero. For example, true,
    /// true, false leaves 1, which still reads true, so each true needs a matching false.
    /// </summary>
    private int _IsRefreshing;    
    private int _UseWaitCursor;
    
    #endregion

    #region Properties

    #region Public

    #region BackflowTestResultsViewModel
    public BindingListFilterConditionsViewModel<GenericTestResultViewModel> FilterConditions
    {
      get { return _FilterConditions; }
    }    
    #endregion

    #region Date Filters

    public DateTime FromDate
    {
      get { return _FromDate; }
      set
      {
        // The equality check skips change notifications when the value is the same.
        if (_FromDate == value) return;
        _FromDate = value;
        OnPropertyChanged(() => FromDate);
      }
    }

    public DateTime ToDate
    {
      get { return _ToDate; }
      set
      {
        if (_ToDate == value) return;
        _ToDate = value;
        OnPropertyChanged(() => ToDate);
      }
    }

    #endregion

    #region Backflow Test Results

    /// <summary>
    /// The full set from the last refresh, before the filter conditions are applied.
    /// </summary>
    public IEnumerable<GenericTestResultViewModel> AllBackflowTestResults
    {
      get { return FilterConditions.AllItems; }
    }

    public IEnumerable<GenericTestResultViewModel> DisplayBackflowTestResults
    {
      get { return FilterConditions.DisplayItems; }
    }

    /// <summary>
    /// Only forwards to FilterConditions. The change notification for this property comes from
    /// FilterConditions_SelectedItemChanged.
    /// </summary>
    public GenericTestResultViewModel SelectedTestResult
    {
      get { return FilterConditions.SelectedItem; }
      set { FilterConditions.SelectedItem = value; }
    }
    #endregion

    #region CommandBar

    #region Closing group

    public ICommand CloseCommand
    {
      get { return _CloseCommand; }
    }

    #endregion

    #region Backflow Test Results group
    #region Active Tests

    public ICommand RefreshCommand
    {
      get { return _RefreshCommand; }
    }

    #endregion

    #region Filters

    /// <summary>
    /// This command belongs to FilterConditions. Its filter passes go through
    /// FilterConditions_ApplyingFilter, so they are cancelled while a refresh is running.
    /// </summary>
    public ICommand ApplyFilterCommand
    {
      get { return FilterConditions.ApplyFilterCommand; }
    }
    #endregion
    #endregion

    #region Editing group

    public ICommand AddCommand
    {
      get { return _AddCommand; }
    }

    public ICommand EditCommand
    {
      get { return _EditCommand; }
    }

    public ICommand DeleteCommand
    {
      get { return _DeleteCommand; }
    }

    public ICommand ImportCommand
    {
      get { return _ImportCommand; }
    }

    #endregion

    #endregion

    #region Refreshing

    public bool IsRefreshing
    {
      get
      {
        return _IsRefreshing > 0;
      }
      set
      {
        // Interlocked keeps the count correct when the refresh thread and the UI thread change it
        // at the same time.
        if (value)
          Interlocked.Increment(ref _IsRefreshing);
        else
          Interlocked.Decrement(ref _IsRefreshing);

        // Raised on every set, even when the true/false result does not change, such as going from
        // 2 to 1.
        OnPropertyChanged(() => IsRefreshing);
      }
    }
    #endregion

    #region ForceApplyFilter

    /// <summary>
    /// Lets the ApplyFilter call that RefreshCore makes get past the cancel in
    /// FilterConditions_ApplyingFilter, because IsRefreshing is still true at that point.
    /// </summary>
    private bool ForceApplyFilter { get; set; }

    #endregion

    /// <summary>
    /// Uses the same counter scheme as IsRefreshing. RefreshCore raises and lowers it together with
    /// IsRefreshing.
    /// </summary>
    public bool UseWaitCursor
    {
      get
      {
        return _UseWaitCursor > 0;
      }
      set
      {
        if (value)
          Interlocked.Increment(ref _UseWaitCursor);
        else
          Interlocked.Decrement(ref _UseWaitCursor);

        OnPropertyChanged(() => UseWaitCursor);
      }
    }

    /// <summary>
    /// Eg: <see cref="MessageBox"/> owner.
    /// </summary>
    public System.Windows.Forms.IWin32Window Owner { get; set; }

    #endregion

    #endregion

    #region Event(s)

    /// <summary>
    /// Raised only by the close command, always with a false dialog result.
    /// </summary>
    public event EventHandler<RequestCloseEventArgs> RequestClose;

    #endregion

    #region Constructor(s)

    /// <summary>
    /// The order matters here: the filter fields and handlers are registered before RefreshAsync
    /// starts the first load. The constructor returns before any data arrives.
    /// </summary>
    public BackflowTestResultControlPanelViewModel()
    {
      // Filters updating
      _FromDate = DateTime.Today.AddDays(-1);
      _ToDate = DateTime.Today;

      // Backflow Tests Results
      _FilterConditions = new BindingListFilterConditionsViewModel<GenericTestResultViewModel>();
      // Each call pairs a localized grid header with a property name given as a string. The string
      // must match a property on GenericTestResultViewModel.
      _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("BackflowTestResultControlPanelControl.BackflowTestResult.TestResult"), "TestResult");
      _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("BackflowTestResultControlPanelControl.BackflowTestResult.TesterName"), "TesterName");
      _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("BackflowTestResultControlPanelControl.BackflowTestResult.TestingCompanyName"), "TestingCompanyName");
      _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("BackflowTestResultControlPanelControl.BackflowTestResult.Certificate"), "CertificateNo");
      _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("BackflowTestResultControlPanelControl.BackflowTestResult.TestKit"), "TestKitDescription");
      _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("BackflowTestResultControlPanelControl.BackflowTestResult.Device"), "DeviceSerialNo");
      // Hooked before the first refresh so that selection and filter events raised during loading
      // reach these handlers.
      _FilterConditions.SelectedItemChanged += FilterConditions_SelectedItemChanged;
      _FilterConditions.ApplyingFilter += FilterConditions_ApplyingFilter;

      // Create command region.
      _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
      _RefreshCommand = new DelegateCommand(DoRefreshCommand, CanDoRefreshCommand);
      _AddCommand = new DelegateCommand(DoAddCommand, CanDoAddCommand);
      _EditCommand = new DelegateCommand(DoEditCommand, CanDoEditCommand);
      _DeleteCommand = new DelegateCommand(DoDeleteCommand, CanDoDeleteCommand);
      _ImportCommand = new DelegateCommand(DoImportCommand, CanDoImportCommand);

      RefreshAsync();
    }

    #endregion

    #region Method(s)

    #region Private

    #region FilterConditions_SelectedItemChanged

    private void FilterConditions_SelectedItemChanged(object sender, EventArgs e)
    {
      // SelectedTestResult only forwards to FilterConditions, so its change is raised here for
      // bindings.
      OnPropertyChanged(() => SelectedTestResult);
    }
    #endregion

    #region FilterConditions_ApplyingFilter

    /// <summary>
    /// Cancels a filter pass, such as one the user starts during a load, while IsRefreshing is
    /// true, unless RefreshCore has set ForceApplyFilter for its own pass.
    /// </summary>
    private void FilterConditions_ApplyingFilter(object sender, CancelEventArgs e)
    {
      if (ForceApplyFilter)
        return;

      e.Cancel = IsRefreshing;
    }
    #endregion

    #region Commands

    #region DoCloseCommand

    private void DoCloseCommand()
    {
      // Each Do method checks its CanDo predicate again, so a call made after the state has
      // changed does nothing.
      if (!CanDoCloseCommand())
        return;

      // Reports false as the dialog result to whatever handles RequestClose.
      RaiseRequestClose(false);
    }

    private bool CanDoCloseCommand()
    {
      return true;
    }
    #endregion

    #region DoRefreshCommand

    private void DoRefreshCommand()
    {
      if (!CanDoRefreshCommand())
        return;

      RefreshAsync();
    }

    private bool CanDoRefreshCommand()
    {
      return !IsRefreshing;
    }
    #endregion

    #endregion

    #region RefreshCore

    /// <summary>
    /// Each call starts a new background thread, so the remote call does not block the caller and
    /// the thread does not keep the process alive on exit. If a refresh is already running, the new
    /// thread returns at once through the IsRefreshing check.
    /// </summary>
    private void RefreshAsync()
    {
      var Thread = new Thread(RefreshCore) { IsBackground = true };
      Thread.Start();
    }

    private void RefreshCore()
    {
      if (IsRefreshing)
        return;

      // Both counters are raised before any work starts, so the commands disable and the wait
      // cursor shows while loading.
      IsRefreshing = true;
      UseWaitCursor = true;

      try
      {
        // The list is cleared before the remote call, so it stays empty if the call throws.
        FilterConditions.ClearItems();
        // The company and user from AccessManager, plus the current FromDate and ToDate, decide
        // which results the service returns.
        var Collection = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<GenericTestResult>>(r =>
          r.ListGenericTestingResults(AccessManager.CompanyID, AccessManager.UserIDNo, FromDate, ToDate));

        var CreateFunc = new Func<GenericTestResult, GenericTestResultViewModel>(CreateGenericTestResultViewModel);
        // Each model is wrapped through base.Invoke with CreateFunc before being added to
        // AllItems. Only AllItems is filled here; DisplayItems changes when the filter is applied.
        FilterConditions.AllItems.AddRange(Collection.Select(o => base.Invoke(CreateFunc, o)));

        // ForceApplyFilter is set around this call because IsRefreshing is still true. Without it,
        // the ApplyingFilter handler would cancel the pass and the displayed list would not show
        // the new items.
        ForceApplyFilter = true;
        FilterConditions.ApplyFilter();
        ForceApplyFilter = false;
      }
      catch (FacadeException Ex)
      {
        // A FacadeException is shown with the message built from it. Any other exception is shown
        // as a generic error. Both use the panel's form title.
        this.ShowMessageBox(Owner, CustomMessage.Get(Ex), GetFormText(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
      catch (Exception Ex)
      {
        this.ShowMessageBox(Owner, CustomMessage.Get(Ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Error), GetFormText(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
      finally
      {
        // Lowers each counter once, even on failure, undoing the single increment made above, so
        // the commands become available again.
        IsRefreshing = false;
        UseWaitCursor = false;
      }
    }

    private BackflowTestResultViewModel CreateBackflowTestResultViewModel(BackflowTestResult TestResult)
    {
      return new BackflowTestResultViewModel(TestResult);
    }

    /// <summary>
    /// Used as CreateFunc in RefreshCore to wrap each fetched result.
    /// </summary>
    private GenericTestResultViewModel CreateGenericTestResultViewModel(GenericTestResult TestResult)
    {
      return new GenericTestResultViewModel(TestResult);
    }
    #endregion

    #region Editing

    #region Add

    /// <summary>
    /// Builds the entry wizard, shows it as a modal dialog and then reloads on the calling thread,
    /// whatever the user did in the wizard.
    /// </summary>
    private void DoAddCommand()
    {
      if (!CanDoAddCommand())
        return;

      try
      {
        // Add pages to wizard.
        using (BackflowTestResultEntryWizardViewModel Model = new BackflowTestResultEntryWizardViewModel())
        {
          // Create the wizard pages.
          BackflowTestResultEntryTesterPageViewModel PageModel = new BackflowTestResultEntryTesterPageViewModel();
          BackflowTestResultEntryCertificatePageViewModel PageModel1 = new BackflowTestResultEntryCertificatePageViewModel();
          BackflowTestResultEntryTestKitPageViewModel PageModel2 = new BackflowTestResultEntryTestKitPageViewModel();
          BackflowTestResultEntryDevicePageViewModel PageModel3 = new BackflowTestResultEntryDevicePageViewModel();
          BackflowTestResultEntryDetailsPageViewModel PageModel4 = new BackflowTestResultEntryDetailsPageViewModel();
          TestResultEntryDetailsPageViewModel PageModel5 = new TestResultEntryDetailsPageViewModel();
          BackflowTestResultEntryReviewPageViewModel PageModel6 = new BackflowTestResultEntryReviewPageViewModel();
          TestResultEntryReviewPageViewModel PageModel7 = new TestResultEntryReviewPageViewModel();
          BackflowTestResultEntryEndPageViewModel PageModel8 = new BackflowTestResultEntryEndPageViewModel();

          // The order of these Add calls sets the order of the wizard pages: tester, certificate,
          // test kit, device, details, review and end.
          Model.PageModels.Add(PageModel);
          Model.PageModels.Add(PageModel1);
          Model.PageModels.Add(PageModel2);
          Model.PageModels.Add(PageModel3);
          Model.PageModels.Add(PageModel4);
          Model.PageModels.Add(PageModel5);
          Model.PageModels.Add(PageModel6);
          Model.PageModels.Add(PageModel7);
          Model.PageModels.Add(PageModel8);

          // Create and show the wizard.
          using (BackflowTestResultEntryWizard Wizard = new BackflowTestResultEntryWizard())
          {
            Wizard.ViewModel = Model;
            Wizard.ShowDialog(Owner);
          }
        }

        // Calls RefreshCore directly rather than RefreshAsync, so the reload finishes on this
        // thread before the method returns. RefreshCore handles its own errors.
        RefreshCore();
      }
      catch (FacadeException Ex)
      {
        this.ShowMessageBox(Owner, CustomMessage.Get(Ex), GetFormText(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
      catch (Exception Ex)
      {
        this.ShowMessageBox(Owner, CustomMessage.Get(Ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Error), GetFormText(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    private bool CanDoAddCommand()
    {
      return !IsRefreshing;
    }
    #endregion

    #region Import

    /// <summary>
    /// Uses the same wizard and wizard view model as Add, but with six pages: the shared tester,
    /// certificate and test kit pages, then the import and import review pages, then the same end
    /// page.
    /// </summary>
    private void DoImportCommand()
    {
      if (!CanDoImportCommand())
        return;

      try
      {
        // Add pages to wizard.
        using (BackflowTestResultEntryWizardViewModel Model = new BackflowTestResultEntryWizardViewModel())
        {
          // Create the wizard pages.
          var PageModel = new BackflowTestResultEntryTesterPageViewModel();
          var PageModel1 = new BackflowTestResultEntryCertificatePageViewModel();
          var PageModel2 = new BackflowTestResultEntryTestKitPageViewModel();
          var PageModel3 = new TestResultImportPageViewModel();
          var PageModel4 = new TestResultImportReviewPageViewModel();
          var PageModel5 = new BackflowTestResultEntryEndPageViewModel();

          Model.PageModels.Add(PageModel);
          Model.PageModels.Add(PageModel1);
          Model.PageModels.Add(PageModel2);
          Model.PageModels.Add(PageModel3);
          Model.PageModels.Add(PageModel4);
          Model.PageModels.Add(PageModel5);

          // Create and show the wizard.
          using (BackflowTestResultEntryWizard Wizard = new BackflowTestResultEntryWizard())
          {
            Wizard.ViewModel = Model;
            Wizard.ShowDialog(Owner);
          }
        }

        RefreshCore();
      }
      catch (FacadeException Ex)
      {
        this.ShowMessageBox(Owner, CustomMessage.Get(Ex), GetFormText(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
      catch (Exception Ex)
      {
        this.ShowMessageBox(Owner, CustomMessage.Get(Ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Error), GetFormText(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    private bool CanDoImportCommand()
    {
      return !IsRefreshing;
    }
    #endregion

    #region Edit

    /// <summary>
    /// Branches on whether the tested item has InventoryItemBackflow. If it does, the full
    /// BackflowTestResult is fetched by ID and edited in the backflow window. If not, the generic
    /// result is edited, together with its custom fields.
    /// </summary>
    private void DoEditCommand()
    {
      if (!CanDoEditCommand())
        return;

      try
      {
        // CanDoEditCommand has already made sure SelectedTestResult is not null.
        if (SelectedTestResult.ItemTested.InventoryItemBackflow != null)
        {
          using (EditBackflowTestResultDetailsViewModel Model = new EditBackflowTestResultDetailsViewModel())
          {
            // Create the view model.
            BackflowTestResult TestResult = RemoteObjects.Invoke<IDevice, BackflowTestResult>(r => 
              r.FetchBackflowTestResult(SelectedTestResult.InventoryItemTestingResultID));

            // The backflow window edits a view model built from the freshly fetched record, not
            // from the row in the list.
            Model.ActiveBackflowTestResult = new BackflowTestResultViewModel(TestResult);
            using (EditBackflowTestResultDetailsWindow Window = new EditBackflowTestResultDetailsWindow())
            {
              Window.ViewModel              = Model;
              Window.OwnerForm              = Owner;
              Window.WindowStartupLocation  = System.Windows.WindowStartupLocation.CenterOwner;
              Window.ShowDialog();
            }
          }
        }
        else
        {
          using (EditTestResultDetailsViewModel Model = new EditTestResultDetailsViewModel(true))
          {
            Model.ActiveTestResult = new GenericTestResultViewModel(SelectedTestResult.Model);

            // Custom fields are loaded for this result ID and for the item type of the tested
            // item. Their link models are then copied onto the result being edited.
            var CustomFieldsModel = new EditCustomFieldsViewModel(CustomFieldTableType.InventoryItemTestingResult, SelectedTestResult.InventoryItemTestingResultID, true, SelectedTestResult.ItemTested.InventoryItemType.InventoryItemTypeID);
            Model.ActiveTestResult.CustomFields = CustomFieldsModel.Links.Select(x => x.Model).ToModelCollection();

            using (EditTestResultDetailsWindow Window = new EditTestResultDetailsWindow())
            {
              Window.ViewModel              = Model;
              Window.OwnerForm              = Owner;
              Window.WindowStartupLocation  = System.Windows.WindowStartupLocation.CenterOwner;
              Window.ShowDialog();
            }
          }
        }

        // Reloads after either window closes.
        RefreshCore();
      }
      catch (FacadeException Ex)
      {
        this.ShowMessageBox(Owner, CustomMessage.Get(Ex), GetFormText(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
      catch (Exception Ex)
      {
        this.ShowMessageBox(Owner, CustomMessage.Get(Ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Error), GetFormText(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    private bool CanDoEditCommand()
    {
      return !IsRefreshing && SelectedTestResult != null;
    }
    #endregion

    #region Delete

    private void DoDeleteCommand()
    {
      if (!CanDoDeleteCommand())
        return;

      // The selection is captured so that its DisplayName can be used in the confirmation text.
      var SelectedRow = SelectedTestResult;
      string Message = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DeleteTestResultConfirm), SelectedRow.DisplayName);

      // Ask for their confirmation.
      if (this.ShowMessageBox(Owner, Message, GetFormText(), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
        return;

      try
      {
        RemoteObjects.Invoke<IDevice>(r => r.DeleteTestResult(SelectedTestResult.Model));
        // After a successful delete, the list reloads in the background, unlike Add, Import and
        // Edit, which reload on the calling thread.
        RefreshAsync();
      }
      catch (FacadeException Ex)
      {
        this.ShowMessageBox(Owner, CustomMessage.Get(Ex), GetFormText(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
      catch (Exception Ex)
      {
        this.ShowMessageBox(Owner, CustomMessage.Get(Ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Error), GetFormText(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    private bool CanDoDeleteCommand()
    {
      // Delete needs both an idle panel and a selected row.
      return !IsRefreshing && SelectedTestResult != null;
    }
    #endregion

    #endregion

    /// <summary>
    /// The handler is copied to a local before the null check, so an unsubscribe between the check
    /// and the call cannot cause a call through null.
    /// </summary>
    private void RaiseRequestClose(bool DialogResult)
    {
      // See if anybody is subscribed to the event
      EventHandler<RequestCloseEventArgs> @Event = RequestClose;
      if (@Event != null)
        @Event(this, new RequestCloseEventArgs(DialogResult));
    }

    /// <summary>
    /// Supplies the title for every message box this panel shows.
    /// </summary>
    private string GetFormText()
    {
      return AccessManager.GetFormText("BackflowTestResultControlPanel", FormMode.ControlPanel);
    }
    #endregion

    #endregion
  }
}
