/*
 * Drives the software update configuration screen by reloading all of its data from the server and
 * rebuilding its view model on each refresh. Initialize and RefreshCore set IsInitializing and
 * queue Load, which makes a series of IAdministration calls and deletes this server's scheduled
 * update tasks whose date has passed. It then builds a new SoftwareUpdateViewModel inside
 * ThreadingHelper.SyncInvoke and subscribes to that view model's events. The refresh event, the
 * reset-and-focus event and the test-mode toggle all lead back to a full reload, so state such as
 * IsTestMode and the page to focus travels only through the next view model's constructor.
 * DoConfig opens the screen through a singleton helper that wires the host form, the controller
 * and a closing guard.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Database;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate;
using NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Pagination;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Forms.Admin;

namespace NORDABEX.UMS.Client.Controllers.Admin
{
  public class SoftwareUpdatesConfigurationController : UmsPersistController<SoftwareUpdateViewModel>
  {
    #region PRIVATE FIELDS
    private ICommand _changePageCommand;
    private ICommand _toggleTestModeCommand;
    /// <summary>
    /// Set to true by RefreshCore and ToggleTestMode, and cleared only at the end of
    /// InitializeViewModel, so it stays true if Load throws.
    /// </summary>
    private bool _isInitializing;
    private bool _isTestMode;
    /// <summary>
    /// Type of the page that last asked for reset and focus. It is passed to the next view model
    /// and then cleared, so it affects only one rebuild.
    /// </summary>
    private Type _focusRequestingPage;
    #endregion

    #region CONSTRUCTORS
    public SoftwareUpdatesConfigurationController(IUmsView host, IUmsMessageService messageService, IUmsErrorService errorService)
      : base(host, messageService, errorService)
    {
      // Page changes are gated by CanDoChangePage, while toggling test mode is always allowed.
      ChangePageCommand = new DelegateCommand<ISoftwareUpdatePageViewModel>(DoChangePage, CanDoChangePage);
      ToggleTestModeCommand = new DelegateCommand(ToggleTestMode, () => { return true; });
    }
    #endregion
    #region PUBLIC METHODS
    /// <summary>
    /// Initialize just calls Refresh, so opening the screen and later reloads follow the same path.
    /// </summary>
    public override bool Initialize()
    {
      return Refresh();
    }
    #endregion

    #region PUBLIC PROPERTIES
    public bool IsInitializing
    {
      get
      {
        return this._isInitializing;
      }
      set
      {
        if (this._isInitializing != value)
        {
          this._isInitializing = value;
          OnPropertyChanged("IsInitializing");
        }
      }
    }
    /// <summary>
    /// Passed into each newly built view model, which is why toggling it requires a full reload.
    /// </summary>
    public bool IsTestMode
    {
      get
      {
        return this._isTestMode;
      }
      set
      {
        if (this._isTestMode != value)
        {
          this._isTestMode = value;
          OnPropertyChanged("IsTestMode");
        }
      }
    }

    /// <summary>
    /// Returns false when no view model has been built yet, for example while the first Load is
    /// still pending.
    /// </summary>
    public override bool CanSave
    {
      get
      {
        return ViewModel?.CanSave == true;
      }
    }
    #endregion

    #region PROTECTED METHODS
    /// <summary>
    /// Returns false without touching the view model.
    /// </summary>
    protected override bool PersistCore()
    {
      return false;
    }

    protected override bool RefreshCore()
    {
      // Returns true as soon as Load is queued, not when it finishes; completion is signalled by
      // IsInitializing going back to false.
      IsInitializing = true;

      return TryExecute(() =>
      {
        this.QueueLoad();
        return true;
      });
    }

    public static void DoConfig()
    {
      AccessManager.CUSIMDI.ShowFormEx<SoftwareUpdatesConfigurationHost>(SoftwareUpdatesConfigurationHostHelper.Instance, ShowWindowStyle.WindowActive);
    }
    #endregion

    #region COMMAND METHODS
    public ICommand ChangePageCommand
    {
      get { return this._changePageCommand; }
      private set
      {
        this._changePageCommand = value;
        OnPropertyChanged("ChangePageCommand");
      }
    }
    public ICommand ToggleTestModeCommand
    {
      get { return this._toggleTestModeCommand; }
      private set
      {
        this._toggleTestModeCommand = value;
        OnPropertyChanged("ToggleTestModeCommand");
      }
    }
    #endregion

    #region PRVATE METHODS
    private void QueueLoad()
    {
      ThreadingHelper.QueueWork(this.Load);
    }

    /// <summary>
    /// Re-raises each view model property change under the same name on the controller, so bindings
    /// through the controller, such as CanSave, update.
    /// </summary>
    protected override void OnViewModelPropertyChanged(string propertyName)
    {
      this.OnPropertyChanged(propertyName);
    }

    private void Load()
    {
      try
      {

        #region Get UpdateConfiguration
        // Each value below comes from a separate remote call; a failure in any of them falls to
        // the outer catch, and the view model is not replaced.
        var _config = WcfFactoryController.Invoke<IAdministration, SoftwareUpdateConfiguration>(a => a.GetSoftwareUpdateConfigurationOrDefault());
        #endregion

        #region Get Last Update Check
        var _lastUpdateCheck = WcfFactoryController.Invoke<IAdministration, SoftwareUpdateHistory>(a => a.GetLastSoftwareUpdateCheck());
        #endregion

        #region Get UpdateHistory
        var _updateHistoryPagedResult = WcfFactoryController.Invoke<IAdministration, PagedResult<SoftwareUpdateHistory>>(a => a.GetSoftwareUpdateHistory(null));
        // The last operation is the first item of the history result, or null when the result or
        // its item list is null or empty.
        var _lastOperation = _updateHistoryPagedResult?.Items?.Any() == true ? _updateHistoryPagedResult.Items.First() : null;
        #endregion

        #region Get Server Name
        var myServerName = WcfFactoryController.Invoke<IAdministration, string>(a => a.GetThisServerName());
        #endregion

        #region Get all my server tasks
        var myServerActiveSchedules = WcfFactoryController.Invoke<IAdministration, ModelCollection<SoftwareUpdateSchedule>>(a => a.GetServerAutoUpdateSchedulesForThisServerName());
        #endregion

        #region Get DatabaseRecovery Levels
        var databaseRecoveryLevels = WcfFactoryController.Invoke<IAdministration, ModelCollection<DatabaseRecoveryLevel>>(a => a.GetDatabaseRecoveryLevels());
        #endregion

        #region Determine if Has Last Connection Profile
        var hasLcp = WcfFactoryController.Invoke<IAdministration, bool>(c => c.SoftwareUpdateScheduleCanGetLastConnectionProfile());
        #endregion

        // check if we can delete stale files
        var hasDeletableStaleFiles = WcfFactoryController.Invoke<IAdministration, bool>(a => a.HasSoftwareUpdatesStaleDirectories());
        
        #region Database Auto Update Configuration
        var databaseConfiguration = WcfFactoryController.Invoke<IAdministration, DatabaseConfiguration>(c => c.GetDatabaseAutoUpdateConfiguration());
        #endregion


        #region Auto-delete stale scheduled tasks
        // Deletes every schedule whose DateScheduled, converted to local time, is earlier than
        // now, then re-reads the list. For example, a task set for 09:00 local is removed at
        // 10:00. ToArray fixes the set before deleting, and any failure is only logged, leaving
        // the list as it was before the re-read.
        if (myServerActiveSchedules?.Any() == true)
        {
          try
          {
            foreach (var staleSchedule in myServerActiveSchedules.Where(s => s.DateScheduled.ToLocalTime() < DateTime.Now).ToArray())
            {
              WcfFactoryController.Invoke<IAdministration, bool>(a => a.DeleteServerAutoUpdateTask(AccessManager.UserIDNo, staleSchedule));
            }
            myServerActiveSchedules = WcfFactoryController.Invoke<IAdministration, ModelCollection<SoftwareUpdateSchedule>>(a => a.GetServerAutoUpdateSchedulesForThisServerName());
          }
          catch (Exception e)
          {
            Publisher.Debug($"Exception while auto-cleanup is removing stale scheduled tasks: {e.Message}");
          }
        }
        #endregion

        // The view model is built and its post-initialize actions run inside SyncInvoke, after all
        // remote calls have finished.
        ThreadingHelper.SyncInvoke(() =>
        {
          this.InitializeViewModel(_config, _lastUpdateCheck, _lastOperation, _updateHistoryPagedResult, myServerName, myServerActiveSchedules, databaseRecoveryLevels, hasLcp, hasDeletableStaleFiles, databaseConfiguration);
          this.ViewModel.DoPostInitializeActions();
        });
      }
      catch (Exception ex)
      {
        // Errors are published, and the message is shown through SyncInvoke.
        NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
        ThreadingHelper.SyncInvoke(() => this.MessageService.ShowError(ex.Message));
      }
    }

    private void ViewModel_ResetPageEventHandler(object sender, ISoftwareUpdatePageViewModel e)
    {
      ChangeContentViewModel(e);
    }

    private void ViewModel_RequiresRefreshEventHandler(object sender, EventArgs e)
    {
      Refresh();
    }

    private void ViewModel_PageRequestsResetAndFocusEventHandler(object sender, EventArgs e)
    {
      // The sender is expected to be a page view model; only its type is kept so the rebuilt view
      // model can reset and focus the matching page.
      this._focusRequestingPage = (sender as ISoftwareUpdatePageViewModel).GetType();
      Refresh();
    }

    private void DoChangePage(ISoftwareUpdatePageViewModel pageViewModel)
    {
      ChangeContentViewModel(pageViewModel);
    }

    /// <summary>
    /// A page change is allowed only when a current page exists and reports no changes. A null view
    /// model or page gives false.
    /// </summary>
    private bool CanDoChangePage(ISoftwareUpdatePageViewModel model)
    {
      return ViewModel?.CurrentPage?.HasChanges == false;
    }

    /// <summary>
    /// Flips the mode and reloads everything, because the mode is only read when the view model is
    /// constructed.
    /// </summary>
    private void ToggleTestMode()
    {
      IsTestMode = !IsTestMode;
      IsInitializing = true;

      Initialize();
    }

    private void ChangeContentViewModel(ISoftwareUpdatePageViewModel pageViewModel)
    {
      this.ViewModel.CurrentPage = pageViewModel;
    }


    private void InitializeViewModel(SoftwareUpdateConfiguration config, SoftwareUpdateHistory lastUpdateCheck,
                                     SoftwareUpdateHistory lastOperation, PagedResult<SoftwareUpdateHistory> updateHistoryCollection, string myServerName, ModelCollection<SoftwareUpdateSchedule> myServerSchedule, ModelCollection<DatabaseRecoveryLevel> databaseRecoveryLevels,
                                     bool hasLcp, bool hasDeletableStaleFiles, DatabaseConfiguration databaseConfiguration)
    {
      this.ViewModel = new SoftwareUpdateViewModel(this.MessageService, this.ErrorService, config,
          lastUpdateCheck, lastOperation, updateHistoryCollection, IsTestMode, myServerName, myServerSchedule, databaseRecoveryLevels, hasLcp, hasDeletableStaleFiles, databaseConfiguration, this._focusRequestingPage);
      // The event subscriptions are made inside DeferUpdate on the new view model.
      using (ViewModel.DeferUpdate())
      {
        this.ViewModel.RequiresRefresh += this.ViewModel_RequiresRefreshEventHandler;
        this.ViewModel.PageRequestsResetAndFocus += this.ViewModel_PageRequestsResetAndFocusEventHandler;
      }
      this._focusRequestingPage = null;
      // Clears the change state so a freshly loaded screen does not start out with changes.
      this.ResetHasChanges();

      this.IsInitializing = false;
    }
    #endregion

    #region HELPER CLASSES
    /// <summary>
    /// Lazily creates one shared helper that ShowFormEx uses to name and build the host form.
    /// </summary>
    private class SoftwareUpdatesConfigurationHostHelper : IFormInstanceController<SoftwareUpdatesConfigurationHost>
    {
      private static SoftwareUpdatesConfigurationHostHelper _instance;
      public static SoftwareUpdatesConfigurationHostHelper Instance
      {
        get
        {
          if (SoftwareUpdatesConfigurationHostHelper._instance == null)
          {
            SoftwareUpdatesConfigurationHostHelper._instance = new SoftwareUpdatesConfigurationHostHelper();
          }
          return SoftwareUpdatesConfigurationHostHelper._instance;
        }
      }

      public string CustomName
      {
        get
        {
          return ResourceHolder.GetString("mnuConfigureSoftwareUpdates");
        }
      }

      public SoftwareUpdatesConfigurationHost CreateInstance()
      {
        SoftwareUpdatesConfigurationHost softwareUpdatesConfigurationHost = new SoftwareUpdatesConfigurationHost();
        // The controller wraps the WPF view hosted in the form's ElementHost, with the form as
        // owner of message and error display.
        SoftwareUpdatesConfigurationController softwareUpdatesConfigurationController = new SoftwareUpdatesConfigurationController((softwareUpdatesConfigurationHost.ElementHost.Child as IUmsView), new UmsMessageService(softwareUpdatesConfigurationHost), new UmsErrorService(softwareUpdatesConfigurationHost));
        softwareUpdatesConfigurationHost.FormClosing += delegate (object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
          // Closing the form is cancelled whenever the controller's UnloadCommand cannot execute.
          if (!softwareUpdatesConfigurationController.UnloadCommand.CanExecute(null))
          {
            e.Cancel = true;
          }
        };
        (softwareUpdatesConfigurationHost.ElementHost.Child as IUmsView).DataContext = softwareUpdatesConfigurationController;
        (softwareUpdatesConfigurationHost.ElementHost.Child as IUmsView).Presenter = softwareUpdatesConfigurationHost;
        // Only a false result from Initialize disposes the form and returns null. Since Load runs
        // after queueing, errors there are reported inside Load and do not stop the form from
        // opening.
        if (!softwareUpdatesConfigurationController.Initialize())
        {
          softwareUpdatesConfigurationHost.Dispose();
          return null;
        }
        return softwareUpdatesConfigurationHost;
      }
    }
    #endregion
  }
}
