/*
 * Builds the software-update admin screen as one parent view model over five page view models
 * (status, hub link, advanced settings, automatic updates, history), which all share state through
 * the SoftwareUpdateSharedSettingsViewModel singleton. The constructor resets and fills that
 * singleton first, then builds the pages, picks a start page, and only then wires their events.
 * Save and reset commands, and the ability to save or reset, are forwarded from whichever page is
 * current. Changes on any page lock page switching until the pages report no changes.
 * History-creation requests go to the server on a worker thread, and then the history and the
 * last-operation dates on other pages are refreshed.
 */
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Database;
using NORDABEX.UMS.Shared.Models.Licensing;
using NORDABEX.UMS.Shared.Pagination;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate
{
  public class SoftwareUpdateViewModel : ViewModelBase
  {
    private ObservableCollection<ISoftwareUpdatePageViewModel> _Pages;
    private ISoftwareUpdatePageViewModel _CurrentPage;
    private readonly UpdateStatusViewModel _UpdateStatusPageVM;
    private readonly HubLinkViewModel _HubLinkPageVM;
    private readonly AdvancedSettingsViewModel _AdvancedSettingsPageVM;
    private readonly AutomaticUpdatesViewModel _AutomaticUpdatesPageVM;
    private readonly UpdateHistoryViewModel _UpdateHistoryPageVM;

    public SoftwareUpdateViewModel(
      IUmsMessageService messageService,
      IUmsErrorService errorService,
      SoftwareUpdateConfiguration config,
      SoftwareUpdateHistory lastUpdateCheck,
      SoftwareUpdateHistory lastOperation,
      PagedResult<SoftwareUpdateHistory> updateHistory,
      bool isTestMode,
      string myServerName,
      ModelCollection<SoftwareUpdateSchedule> myServerActiveSchedules,
      ModelCollection<DatabaseRecoveryLevel> databaseRecoveryLevels,
      bool hasLcp,
      bool hasDeletableStaleFiles,
      DatabaseConfiguration databaseConfiguration,
      Type pageRequestsFocusAfterLoad)
    {
      using (this.DeferUpdate())
      {
        // The singleton is reinitialised before any page is built, so the pages created below read
        // this screen's services, configuration and test mode rather than values left from an
        // earlier instance.
        SoftwareUpdateSharedSettingsViewModel.Instance.ReInitInstance();
        SoftwareUpdateSharedSettingsViewModel.Instance.MessageService = messageService;
        SoftwareUpdateSharedSettingsViewModel.Instance.ErrorService = errorService;
        SoftwareUpdateSharedSettingsViewModel.Instance.Config = config;
        SoftwareUpdateSharedSettingsViewModel.Instance.DatabaseConfiguration = databaseConfiguration;
        SoftwareUpdateSharedSettingsViewModel.Instance.IsTestMode = isTestMode;
        // The installed version is filled only if it is still null. The server version from the
        // licensing manager is preferred; otherwise the client's product version is used, with the
        // build date taken from the creation time of the assembly that defines UMSMain.
        if (SoftwareUpdateSharedSettingsViewModel.Instance.InstalledVersion == null)
        {
          if (LicensingManager.Instance.ServerVersion is ServerVersion serverVersion)
          {
            SoftwareUpdateSharedSettingsViewModel.Instance.InstalledVersion = new Version(serverVersion.FileVersion);
            SoftwareUpdateSharedSettingsViewModel.Instance.InstalledVersionBuildDate = serverVersion.BuildDate;
          }
          else
          {
            string productVersion = Application.ProductVersion;
            if (!string.IsNullOrEmpty(productVersion))
            {
              SoftwareUpdateSharedSettingsViewModel.Instance.InstalledVersion = new Version(productVersion);
              SoftwareUpdateSharedSettingsViewModel.Instance.InstalledVersionBuildDate = File.GetCreationTime(typeof (UMSMain).Assembly.Location);
            }
          }
        }
        // The list of available versions is fetched only when the shared settings report a hub
        // link.
        if (SoftwareUpdateSharedSettingsViewModel.Instance.IsLinked)
          SoftwareUpdateSharedSettingsViewModel.Instance.UpdateAvailableVersions();
        this._UpdateStatusPageVM = new UpdateStatusViewModel(lastUpdateCheck);
        this._HubLinkPageVM = new HubLinkViewModel(lastOperation);
        this._AdvancedSettingsPageVM = new AdvancedSettingsViewModel();
        this._AutomaticUpdatesPageVM = new AutomaticUpdatesViewModel(myServerName, myServerActiveSchedules, databaseRecoveryLevels, hasLcp, hasDeletableStaleFiles);
        this._UpdateHistoryPageVM = new UpdateHistoryViewModel(updateHistory);
        // The order of this collection is the order in which pages are searched below for a
        // requested page type.
        this._Pages = new ObservableCollection<ISoftwareUpdatePageViewModel>()
        {
          (ISoftwareUpdatePageViewModel) this._UpdateStatusPageVM,
          (ISoftwareUpdatePageViewModel) this._HubLinkPageVM,
          (ISoftwareUpdatePageViewModel) this._AdvancedSettingsPageVM,
          (ISoftwareUpdatePageViewModel) this._AutomaticUpdatesPageVM,
          (ISoftwareUpdatePageViewModel) this._UpdateHistoryPageVM
        };
        // Default start page: a linked system opens on update status, or on automatic updates if
        // that page has an active schedule; an unlinked system opens on the hub-link page.
        if (SoftwareUpdateSharedSettingsViewModel.Instance.IsLinked)
        {
          this.CurrentPage = (ISoftwareUpdatePageViewModel) this._UpdateStatusPageVM;
          if (this._AutomaticUpdatesPageVM.HasActiveSchedule)
            this.CurrentPage = (ISoftwareUpdatePageViewModel) this._AutomaticUpdatesPageVM;
        }
        else
          this.CurrentPage = (ISoftwareUpdatePageViewModel) this._HubLinkPageVM;
        // A requested page type overrides the default. If no page has exactly that runtime type,
        // First throws and the empty catch keeps the default choice.
        if ((object) pageRequestsFocusAfterLoad != null)
        {
          try
          {
            this.CurrentPage = this.Pages.First<ISoftwareUpdatePageViewModel>((Func<ISoftwareUpdatePageViewModel, bool>) (p => p.GetType() == pageRequestsFocusAfterLoad));
          }
          catch
          {
          }
        }
        // Handlers are attached only after the start page is chosen, so page activity during
        // construction cannot set HasChanges and block the CurrentPage setter.
        this.Pages.ForEach<ISoftwareUpdatePageViewModel>((Action<ISoftwareUpdatePageViewModel>) (p => p.RequiresRefresh += new EventHandler(this.ChildViewModel_RequiresRefreshEventHandler)));
        this.Pages.ForEach<ISoftwareUpdatePageViewModel>((Action<ISoftwareUpdatePageViewModel>) (p => p.TriggerHistoryCreation += new EventHandler<EventArgs<SoftwareUpdateOperation>>(this.CreateHistoryEventHandler)));
        this.Pages.ForEach<ISoftwareUpdatePageViewModel>((Action<ISoftwareUpdatePageViewModel>) (p => ((INotifyPropertyChanged) p).PropertyChanged += new PropertyChangedEventHandler(this.HasChangesHandler)));
        this.Pages.ForEach<ISoftwareUpdatePageViewModel>((Action<ISoftwareUpdatePageViewModel>) (p => p.PageRequestsResetAndFocus += new EventHandler(this.PageRequestsResetAndFocusHandler)));
        // Only the status page can ask for a history refresh or a switch to the automatic-updates
        // page.
        this._UpdateStatusPageVM.RequiresHistoryRefresh += new EventHandler(this.PageVM_RequiresHistoryRefreshEventHandler);
        this._UpdateStatusPageVM.RequestChangePageToAutomaticUpdates += new EventHandler(this.UpdateStatusPage_RequestChangePageToAutomaticUpdatesEventHandler);
      }
    }

    public event EventHandler RequiresRefresh;

    public virtual event EventHandler PageRequestsResetAndFocus;

    /// <summary>
    /// When there is no current page or it has no save command, a command that can never execute is
    /// returned, so bindings never receive null.
    /// </summary>
    public ICommand PageSaveCommand
    {
      get
      {
        return this.CurrentPage?.PageSaveCommand ?? (ICommand) this.NonSaveableCommand;
      }
    }

    /// <summary>
    /// Unlike PageSaveCommand, this can be null when there is no current page or the page has no
    /// reset command.
    /// </summary>
    public ICommand PageResetChangesCommand
    {
      get
      {
        return this.CurrentPage?.PageResetChangesCommand;
      }
    }

    public ObservableCollection<ISoftwareUpdatePageViewModel> Pages
    {
      get
      {
        if (this._Pages == null)
          this._Pages = new ObservableCollection<ISoftwareUpdatePageViewModel>();
        return this._Pages;
      }
    }

    public ISoftwareUpdatePageViewModel CurrentPage
    {
      get
      {
        return this._CurrentPage;
      }
      // Requests to set the same page are ignored, and so are all requests while HasChanges is
      // true. Unsaved edits therefore keep the user on the current page, including switches
      // requested by the status page.
      set
      {
        if (this._CurrentPage == value || this.HasChanges)
          return;
        using (this.DeferUpdate())
        {
          this._CurrentPage = value;
          // Every listed property is derived from CurrentPage, so each one is re-announced when
          // the page changes.
          this.OnPropertyChanged(nameof (CurrentPage));
          this.OnPropertyChanged("CanSave");
          this.OnPropertyChanged("PageSaveCommand");
          this.OnPropertyChanged("CanResetChanges");
          this.OnPropertyChanged("PageResetChangesCommand");
        }
      }
    }

    /// <summary>
    /// True only when the current page exists, its CanSave is true, and it has a save command. A
    /// null page yields null here, which is not true, so the result is false.
    /// </summary>
    public bool CanSave
    {
      get
      {
        bool? canSave = this.CurrentPage?.CanSave;
        if (canSave != true)
          return false;
        return this.CurrentPage?.PageSaveCommand != null;
      }
    }

    public bool CanResetChanges
    {
      get
      {
        bool? canResetChanges = this.CurrentPage?.CanResetChanges;
        if (canResetChanges != true)
          return false;
        return this.CurrentPage?.PageResetChangesCommand != null;
      }
    }

    /// <summary>
    /// Has no action and a can-execute check that always returns false; it serves as the save
    /// fallback.
    /// </summary>
    private readonly DelegateCommand NonSaveableCommand = new DelegateCommand((Action) null, (Func<bool>) (() => false));

    public void DoPostInitializeActions()
    {
    }

    private void ChildViewModel_RequiresRefreshEventHandler(object sender, EventArgs e)
    {
      // Re-raised with this view model as the sender, so listeners cannot tell which page asked
      // for the refresh.
      Events.RaiseEvent((object) this, this.RequiresRefresh);
    }

    private void PageVM_RequiresHistoryRefreshEventHandler(object sender, EventArgs e)
    {
      this.RefreshHistory();
    }

    /// <summary>
    /// Reloads the history page and then updates dates on two other pages from the reloaded items.
    /// The newest entry with OpId 5 sets the status page's LastChecked. The newest entry of any
    /// kind sets the hub-link page's LastOperation. For example, with an OpId 5 entry at 10:00 and
    /// an OpId 3 entry at 11:00, LastChecked becomes 10:00 and LastOperation becomes 11:00. If the
    /// collection or its items are null, neither date changes. Errors are published, not thrown.
    /// </summary>
    private void RefreshHistory()
    {
      try
      {
        this._UpdateHistoryPageVM.RefreshHistory();
        HistoryViewModel updateStatusPage_Value = this._UpdateHistoryPageVM.UpdateHistoryCollection?.Items?.Where<HistoryViewModel>((Func<HistoryViewModel, bool>) (c => c.Model.OpId == 5))?.OrderByDescending<HistoryViewModel, DateTime>((Func<HistoryViewModel, DateTime>) (d => d.Model.OpDate))?.FirstOrDefault<HistoryViewModel>();
        if (updateStatusPage_Value != null)
          this._UpdateStatusPageVM.LastChecked = updateStatusPage_Value.Model.OpDate;
        HistoryViewModel hubLinkPage_Value = this._UpdateHistoryPageVM.UpdateHistoryCollection?.Items?.OrderByDescending<HistoryViewModel, DateTime>((Func<HistoryViewModel, DateTime>) (d => d.Model.OpDate))?.FirstOrDefault<HistoryViewModel>();
        if (hubLinkPage_Value == null)
          return;
        this._HubLinkPageVM.LastOperation = hubLinkPage_Value.Model.OpDate;
      }
      catch (Exception ex)
      {
        Publisher.Publish(ex);
      }
    }

    private void HasChangesHandler(object o, PropertyChangedEventArgs e)
    {
      // Only HasChanges notifications matter. The parent's flag is recomputed from all pages, so
      // one page clearing its changes does not unlock switching while another page still has
      // changes.
      if (!e.PropertyName.Equals("HasChanges"))
        return;
      if (this.Pages.Any<ISoftwareUpdatePageViewModel>((Func<ISoftwareUpdatePageViewModel, bool>) (c => c.HasChanges)))
      {
        this.SetHasChanges();
        this.OnPropertyChanged<bool>((Expression<Func<bool>>) (() => this.HasChanges));
      }
      else
      {
        this.ResetHasChanges();
        this.OnPropertyChanged<bool>((Expression<Func<bool>>) (() => this.HasChanges), true);
      }
    }

    private void CreateHistoryEventHandler(
      object sender,
      EventArgs<SoftwareUpdateOperation> e)
    {
      try
      {
        // The server call runs as queued work. The outer catch covers only failures while
        // queueing, not failures of the call itself.
        ThreadingHelper.QueueWork((Action) (() =>
        {
          try
          {
            // The operation carried by the event is stored on the server under the current user's
            // ID.
            WcfFactoryController.Invoke<IAdministration>((Action<IAdministration>) (a => a.CreateSoftwareUpdateHistory(e.Value, AccessManager.UserIDNo)));
          }
          finally
          {
            // The refresh runs on the UI thread once the server call has returned.
            ThreadingHelper.SyncInvoke(new Action(this.RefreshHistory));
          }
        }));
      }
      catch (Exception ex)
      {
        Publisher.Publish(ex);
      }
    }

    private void UpdateStatusPage_RequestChangePageToAutomaticUpdatesEventHandler(
      object sender,
      EventArgs e)
    {
      // Goes through the CurrentPage setter, so the switch is ignored while any page has changes.
      this.CurrentPage = (ISoftwareUpdatePageViewModel) this._AutomaticUpdatesPageVM;
    }

    private void PageRequestsResetAndFocusHandler(object sender, EventArgs e)
    {
      // Forwarded with the page as the original sender, unlike RequiresRefresh, which is re-raised
      // with this view model as the sender.
      this.PageRequestsResetAndFocus?.Invoke(sender, e);
    }
  }
}
