/*
 * Wraps a system-settings view model in a security control-panel page and saves it through a
 * command. Initializing or refreshing the page reloads the inner settings. Its saved event is
 * passed on as OptionsSaved. Saving is allowed only for an admin while no refresh or save is
 * running. When the form closes with unsaved setting changes, the user is asked, and the close is
 * cancelled only on a No answer.
 */
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
  public class SecurityControlPanelOptionsViewModel : SecurityControlPanelPageViewModelBase
  {
    #region Variables and Settings

    /// <summary>
    /// Counter behind IsSaving, changed through Interlocked; the page counts as saving while it is
    /// above zero.
    /// </summary>
    private Int32 _IsSaving;
    private readonly SecuritySystemSettingsViewModel _SecuritySystemSettingsViewModel;
    private readonly DelegateCommand _SaveOptionsCommand;

    public SecuritySystemSettingsViewModel SecuritySystemSettingsViewModel
    {
      get { return _SecuritySystemSettingsViewModel; }
    }

    public Boolean IsSaving
    {
      get { return _IsSaving > 0; }

      set
      {
        // Setting true increments and setting false decrements, so nested true/false pairs keep
        // IsSaving true until the outermost pair ends.
        if (value) Interlocked.Increment(ref _IsSaving);
        else Interlocked.Decrement(ref _IsSaving);

        OnPropertyChanged(() => IsSaving);
      }
    }

    public ICommand SaveOptionsCommand
    {
      get { return _SaveOptionsCommand; }
    }

    #endregion

    #region Events

    public event EventHandler OptionsSaved;

    #endregion

    #region Constructor

    public SecurityControlPanelOptionsViewModel()
    {
      _SecuritySystemSettingsViewModel = new SecuritySystemSettingsViewModel();
      // Passes the inner view model's save notification on to this page's listeners.
      _SecuritySystemSettingsViewModel.SystemSettingsSaved += SecuritySystemSettingsViewModel_SystemSettingsSaved;

      _SaveOptionsCommand = new DelegateCommand(DoSaveOptionsCommand, CanDoSaveOptionsCommand);
    }
    #endregion

    #region Methods

    private void SecuritySystemSettingsViewModel_SystemSettingsSaved(object sender, EventArgs e)
    {
      OptionsSaved.RaiseEvent(this);
    }

    protected override void InitializeCore(Object state)
    {
      base.InitializeCore(state);
      // Runs a refresh right after initialization, so the settings are loaded when the page first
      // opens.
      RefreshCore(null);
    }

    protected override void RefreshCore(Object[] state)
    {
      base.RefreshCore(state);
      SecuritySystemSettingsViewModel.Refresh();
    }

    private void DoSaveOptionsCommand()
    {
      // Checks the guard again because the method can run even when the bound control's CanExecute
      // state is stale.
      if (!CanDoSaveOptionsCommand())
        return;

      IsSaving = true;
      UseWaitCursor = true;

      try
      {
        // A false result ends the save without the success message, but the finally block still
        // clears the wait cursor and IsSaving.
        if (!SecuritySystemSettingsViewModel.Save())
          return;

        this.ShowMessageBox(ResourceHolder.GetMessage(ClientExceptionName.Security_SavedSystemSettings), MessageBoxButton.OK, MessageBoxImage.Asterisk);
      }
      catch (FacadeException ex)
      {
        this.ShowMessageBox(ex);
      }
      catch (Exception ex)
      {
        this.ShowMessageBox(ex, ErrorType.Error);
      }
      finally
      {
        UseWaitCursor = false;
        IsSaving = false;
      }
    }

    private Boolean CanDoSaveOptionsCommand()
    {
      // IsSaving blocks a second save from starting while one is running.
      return IsAdmin && !IsRefreshing && !IsSaving;
    }

    protected override void OnIsRefreshingChanged()
    {
      base.OnIsRefreshingChanged();
      // Makes bound controls ask CanExecute again on the dispatcher thread, so buttons enable or
      // disable as refreshing starts and stops.
      ThreadingHelper.SyncInvoke(DelegateCommand.InvalidateRequerySuggested);
    }

    protected override void OnFormClosed(Object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      base.OnFormClosed(sender, e);

      // Skips the prompt if another handler already cancelled the close or there are no unsaved
      // setting changes.
      if (e.Cancel || !SecuritySystemSettingsViewModel.GetHasSystemSettingsChanges())
        return;

      var result = this.ShowFormClosingMessageBox();
      // Only an explicit No keeps the form open; any other answer lets the close go ahead.
      if (result != MessageBoxResult.No)
        return;

      e.Cancel = true;
    }
    #endregion
  }
}
