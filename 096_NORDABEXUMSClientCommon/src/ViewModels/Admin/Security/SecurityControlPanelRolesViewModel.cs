/*
 * Lists security roles in a filterable grid and runs clone, add, edit and delete actions on them,
 * plus a request to focus the filter box. The filter view model holds the full list, the displayed
 * subset and the selection, so this class delegates those properties to it. Clone and edit read
 * the selected role fresh from the administration service. Add starts from a new active role
 * stamped with the current user. Clone, edit and add all go through EditRoleCore, which puts the
 * page in edit mode. RolesUpdated is raised after a delete, or when the edit page closes with a
 * true result. A refresh replaces the whole list from the service and reapplies the filter.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
  public class SecurityControlPanelRolesViewModel : SecurityControlPanelPageViewModelBase
  {
    #region Variables and Settings

    /// <summary>
    /// Holds all roles, the filtered display list and the selected item; SelectedRole and both role
    /// lists read through it.
    /// </summary>
    private readonly BindingListFilterConditionsViewModel<RoleViewModel> _FilterConditions;
    private readonly DelegateCommand _CloneRoleCommand;
    private readonly DelegateCommand _AddRoleCommand;
    private readonly DelegateCommand _EditRoleCommand;
    private readonly DelegateCommand _DeleteRoleCommand;
    private readonly DelegateCommand _RequestFilterFocusCommand;

    public BindingListFilterConditionsViewModel<RoleViewModel> FilterConditions
    {
      get { return _FilterConditions; }
    }

    public IEnumerable<RoleViewModel> AllRoles
    {
      get { return _FilterConditions.AllItems; }
    }

    public IEnumerable<RoleViewModel> DisplayRoles
    {
      get { return _FilterConditions.DisplayItems; }
    }

    public RoleViewModel SelectedRole
    {
      get { return _FilterConditions.SelectedItem; }

      set { _FilterConditions.SelectedItem = value; }
    }

    public ICommand CloneRoleCommand
    {
      get { return _CloneRoleCommand; }
    }

    public ICommand AddRoleCommand
    {
      get { return _AddRoleCommand; }
    }

    public ICommand EditRoleCommand
    {
      get { return _EditRoleCommand; }
    }

    public ICommand DeleteRoleCommand
    {
      get { return _DeleteRoleCommand; }
    }

    public ICommand RequestFilterFocusCommand
    {
      get { return _RequestFilterFocusCommand; }
    }

    #endregion

    #region Events

    public event EventHandler RolesUpdated;

    public event EventHandler RequestFilterFocus;

    #endregion

    #region Constructor

    public SecurityControlPanelRolesViewModel()
    {
      _FilterConditions = new BindingListFilterConditionsViewModel<RoleViewModel>();
      _FilterConditions.SelectedItemChanged += FilterConditions_SelectedItemChanged;

      // Filters can be set on RoleName and Description, and RoleName is the default field of the
      // first condition.
      var filterField = _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("Roles.RoleName"), "RoleName");
      _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("Roles.Description"), "Description");
      _FilterConditions.FirstFilterCondition.FilterFieldInfo = filterField;
      // FirstOrDefault leaves WildcardType null if the ContainsOrStartsWith wildcard is not among
      // the available types.
      _FilterConditions.FirstFilterCondition.WildcardType = _FilterConditions.AllWildcardTypes.Where(o => o.SearchWildcard == SearchWildcard.ContainsOrStartsWith).FirstOrDefault();

      _CloneRoleCommand = new DelegateCommand(DoCloneRoleCommand, CanDoCloneRoleCommand);
      _AddRoleCommand = new DelegateCommand(DoAddRoleCommand, CanDoAddRoleCommand);
      _EditRoleCommand = new DelegateCommand(DoEditRoleCommand, CanDoEditRoleCommand);
      _DeleteRoleCommand = new DelegateCommand(DoDeleteRoleCommand, CanDoDeleteRoleCommand);
      _RequestFilterFocusCommand = new DelegateCommand(DoRequestFilterFocusCommand, CanDoRequestFilterFocusCommand);
    }
    #endregion

    #region Methods

    private void FilterConditions_SelectedItemChanged(object sender, EventArgs e)
    {
      // SelectedRole stores nothing itself, so a selection change inside the filter view model has
      // to be announced again here for bindings.
      OnPropertyChanged(() => SelectedRole);
    }

    private void DoCloneRoleCommand()
    {
      if (!CanDoCloneRoleCommand())
        return;

      Role read = null;

      try
      {
        // If the read throws, the error is shown and read stays null, so the null check below
        // stops the clone.
        read = RemoteObjects.Invoke<IAdministration, Role>((IAdministration r) => r.ReadRole(SelectedRole.RoleID));
      }
      catch (FacadeException ex)
      {
        this.ShowMessageBox(ex);
      }
      catch (Exception ex)
      {
        this.ShowMessageBox(ex, ErrorType.Error);
      }

      if (read == null)
        return;

      // A clone edits a new, empty, active role stamped with the current user, and the freshly
      // read role is passed as CloneSource, so the original role itself is not the one being
      // edited.
      var ViewModel = new RoleViewModel(new Role() { IsActive = true, UserAltered = new User() { UserIDNo = AccessManager.UserIDNo } });
      EditRoleCore(ViewModel, new RoleViewModel(read));
    }

    private Boolean CanDoCloneRoleCommand()
    {
      return IsAdmin && !IsRefreshing && SelectedRole != null;
    }

    private void DoAddRoleCommand()
    {
      if (!CanDoAddRoleCommand())
        return;

      var viewModel = new RoleViewModel(new Role() { IsActive = true, UserAltered = new User() { UserIDNo = AccessManager.UserIDNo } });
      EditRoleCore(viewModel, null);
    }

    private Boolean CanDoAddRoleCommand()
    {
      return IsAdmin && !IsRefreshing;
    }

    private void DoEditRoleCommand()
    {
      if (!CanDoEditRoleCommand())
        return;

      // The selection is copied to a local so the service call below uses this role even if the
      // selection changes meanwhile.
      var activeRole = SelectedRole;
      if (activeRole == null)
        return;

      Role read = null;

      try
      {
        read = RemoteObjects.Invoke<IAdministration, Role>((IAdministration r) => r.ReadRole(activeRole.RoleID));
      }
      catch (FacadeException ex)
      {
        this.ShowMessageBox(ex);
      }
      catch (Exception ex)
      {
        this.ShowMessageBox(ex, ErrorType.Error);
      }

      if (read == null)
        return;

      var ViewModel = new RoleViewModel(read);
      // Edit passes no CloneSource, so the editor works on the freshly read role itself.
      EditRoleCore(ViewModel, null);
    }

    private Boolean CanDoEditRoleCommand()
    {
      return IsAdmin && !IsRefreshing && SelectedRole != null;
    }

    private void EditRoleCore(RoleViewModel ViewModel, RoleViewModel CloneSource)
    {
      try
      {
        var actionViewModel = new EditRoleViewModel();
        actionViewModel.ActiveRole = ViewModel;
        actionViewModel.CloneSource = CloneSource;
        // Initialization starts asynchronously before the edit view model is installed, so the
        // edit page may appear before its data has loaded.
        actionViewModel.InitializeAsync();

        SetEditViewModel(actionViewModel, SecurityPageMode.Edit);
      }
      catch (FacadeException ex)
      {
        this.ShowMessageBox(ex);
      }
      catch (Exception ex)
      {
        this.ShowMessageBox(ex, ErrorType.Error);
      }
    }

    protected override void OnEditViewModelRequestClose(IUmsFormViewModel EditViewModel, RequestCloseEventArgs e)
    {
      base.OnEditViewModelRequestClose(EditViewModel, e);

      // DialogResult is nullable; a null or false result, such as a cancel, does not raise
      // RolesUpdated.
      if (e.DialogResult.HasValue && e.DialogResult.Value)
        RolesUpdated.RaiseEvent(this);
    }

    private void DoDeleteRoleCommand()
    {
      if (!CanDoDeleteRoleCommand())
        return;

      var activeRole = SelectedRole;
      if (activeRole == null)
        return;

      // The confirmation text includes the role name, and any answer other than Yes leaves the
      // role untouched.
      var question = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.Security_DeleteRoleQuestion), activeRole.RoleName);
      if (this.ShowMessageBox(question, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
        return;

      try
      {
        RemoteObjects.Invoke<IAdministration>((IAdministration r) => r.DeleteRole(activeRole.Model));

        // The refresh and the event run only after DeleteRole returns; if it throws, the list
        // keeps the deleted-role attempt unreflected and only the error is shown.
        RefreshAsync();
        RolesUpdated.RaiseEvent(this);
      }
      catch (FacadeException ex)
      {
        this.ShowMessageBox(ex);
      }
      catch (Exception ex)
      {
        this.ShowMessageBox(ex, ErrorType.Error);
      }
    }

    private Boolean CanDoDeleteRoleCommand()
    {
      return IsAdmin && !IsRefreshing && SelectedRole != null;
    }

    private void DoRequestFilterFocusCommand()
    {
      if (!CanDoRequestFilterFocusCommand())
        return;

      RequestFilterFocus.RaiseEvent(this);
    }

    private bool CanDoRequestFilterFocusCommand()
    {
      // Focusing the filter only makes sense while the list page, not the edit page, is active.
      return ActivePageType == SecurityPageMode.List;
    }

    protected override void InitializeCore(Object state)
    {
      base.InitializeCore(state);
      RefreshCore(null);
    }

    protected override void RefreshCore(Object[] state)
    {
      base.RefreshCore(state);

      // The list is emptied first, so if ListRoles throws, the grid stays empty and the exception
      // leaves RefreshCore.
      FilterConditions.ClearItems();

      // Roles are added while updates are deferred, and the filter is applied only after the scope
      // ends, so the display list is rebuilt from the complete set.
      using (FilterConditions.DeferUpdate())
      {
        var roles = RemoteObjects.Invoke<IAdministration, ModelCollection<Role>>(r => r.ListRoles());

        FilterConditions.AllItems.AddRange(roles.Select(o => new RoleViewModel(o)));
      }
      FilterConditions.ApplyFilter();
    }

    protected override void OnIsRefreshingChanged()
    {
      base.OnIsRefreshingChanged();
      // Refreshing changes what every CanDo method returns, so command states are re-queried on
      // the dispatcher thread.
      ThreadingHelper.SyncInvoke(DelegateCommand.InvalidateRequerySuggested);
    }
    #endregion
  }
}
