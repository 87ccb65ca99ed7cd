/*
 * Edits one role through two child view models, one for its permissions and one for its members.
 * Attaching or detaching the role or a clone source is forwarded to both children, and owner form
 * and window assignments are copied down to them. Initialization needs an active role, initializes
 * both children with the same prepopulate data, and raises RequestViewOptions for an unsaved role.
 * Saving runs a fixed chain of remote calls: persist the role, read it back for its row version,
 * persist permissions, then persist changed memberships. It closes with a true result only if
 * every call succeeds.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Controllers.Admin.Security;
using NORDABEX.UMS.Client.Common.ViewModels.Admin.Roles;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Admin.Security;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    public class EditRoleViewModel : EditRoleViewModelBase
    {
        private readonly object InitializeLock = new object();
        private readonly EditRolePermissionsViewModel _EditRolePermissionsViewModel;
        private readonly EditRoleMembersViewModel _EditRoleMembersViewModel;
        private readonly DelegateCommand _SaveCommand;
        private readonly DelegateCommand _CloseCommand;

        /// <summary>
        /// Raised when an unsaved role is initialized, and when a save finds errors on RoleName or
        /// Description.
        /// </summary>
        public event EventHandler RequestViewOptions;

        public EditRolePermissionsViewModel EditRolePermissionsViewModel
        { get { return _EditRolePermissionsViewModel; } }

        public EditRoleMembersViewModel EditRoleMembersViewModel
        { get { return _EditRoleMembersViewModel; } }

        public ICommand SaveCommand
        { get { return _SaveCommand; } }

        public ICommand CloseCommand
        { get { return _CloseCommand; } }

        public override IWin32Window OwnerForm
        {
            get { return base.OwnerForm; }
            set
            {
                base.OwnerForm = value;
                // Both children get the same owner as this view model; they are updated only
                // through this setter.
                EditRolePermissionsViewModel.OwnerForm = value;
                EditRoleMembersViewModel.OwnerForm = value;
            }
        }

        public override Window OwnerWindow
        {
            get { return base.OwnerWindow; }
            set
            {
                base.OwnerWindow = value;
                EditRolePermissionsViewModel.OwnerWindow = value;
                EditRoleMembersViewModel.OwnerWindow = value;
            }
        }

        /// <summary>
        /// The whole form counts as initializing while this view model or either child view
        /// model reports it; the OR keeps it true until every one has finished.
        /// </summary>
        public override bool IsInitializing
        {
            get
            { return base.IsInitializing || EditRoleMembersViewModel.IsInitializing || EditRolePermissionsViewModel.IsInitializing; }
            set { base.IsInitializing = value; }
        }

        public EditRoleViewModel()
        {
            _EditRolePermissionsViewModel = new EditRolePermissionsViewModel();
            _EditRoleMembersViewModel = new EditRoleMembersViewModel();
            // Only IsInitializing is relayed from the children, because the combined
            // IsInitializing getter reads theirs. Without this, bindings would not see a child
            // finish initializing.
            _EditRolePermissionsViewModel.PropertyChanged += EditRolePermissionsViewModel_PropertyChanged;
            _EditRoleMembersViewModel.PropertyChanged += EditRoleMembersViewModel_PropertyChanged;

            _SaveCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        private void EditRoleMembersViewModel_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        { if (e.PropertyName == "IsInitializing") OnPropertyChanged(() => IsInitializing); }

        private void EditRolePermissionsViewModel_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        { if (e.PropertyName == "IsInitializing") OnPropertyChanged(() => IsInitializing); }

        protected override void OnActiveRoleChanged()
        { base.OnActiveRoleChanged(); }

        protected override void OnIsInitializingChanged()
        { base.OnIsInitializingChanged(); }

        protected override void OnAttachRole(RoleViewModel Role)
        {
            base.OnAttachRole(Role);
            // Children get the role after the base has attached it. On detach the order is
            // reversed, so the children release it before the base does.
            EditRoleMembersViewModel.ActiveRole = Role;
            EditRolePermissionsViewModel.ActiveRole = Role;
        }

        protected override void OnDetachRole(RoleViewModel Role)
        {
            EditRoleMembersViewModel.ActiveRole = null;
            EditRolePermissionsViewModel.ActiveRole = null;
            base.OnDetachRole(Role);
        }

        protected override void OnAttachCloneSource(RoleViewModel CloneSource)
        {
            base.OnAttachCloneSource(CloneSource);
            // Clone sources follow the same order: after the base on attach, before the base on
            // detach.
            EditRoleMembersViewModel.CloneSource = CloneSource;
            EditRolePermissionsViewModel.CloneSource = CloneSource;
        }

        protected override void OnDetachCloneSource(RoleViewModel CloneSource)
        {
            EditRoleMembersViewModel.CloneSource = null;
            EditRolePermissionsViewModel.CloneSource = null;
            base.OnDetachCloneSource(CloneSource);
        }

        protected override void InitializeCore(PrePopulateEditRole Prepopulate)
        {
            // The lock serializes concurrent Initialize calls on this instance.
            lock (InitializeLock)
            {
                RoleViewModel ActiveRole = this.ActiveRole;
                // ActiveRole must be assigned before initializing, otherwise an
                // InvalidOperationException is thrown.
                if (ActiveRole == null) throw new InvalidOperationException("ActiveRole has not been set.");

                EditRolePermissionsViewModel.Initialize(Prepopulate);
                EditRoleMembersViewModel.Initialize(Prepopulate);

                // A RoleID of zero or less marks an unsaved role: 0 raises RequestViewOptions,
                // while 12 does not.
                if (ActiveRole.RoleID <= 0)
                {
                    OnRequestViewOptions();
                }
            }
        }

        private void DoSaveCommand()
        {
            if (!CanDoSaveCommand()) return;

            RoleViewModel ActiveRole = this.ActiveRole;
            if (ActiveRole == null) return;

            try
            {
                // Validators are applied just before validation is switched on, so this save
                // checks the role against them.
                SecurityHelper.SetRoleValidators(ActiveRole);

                ActiveRole.IsValidating = true;
                if (!ActiveRole.IsValid)
                {
                    // Only RoleName or Description errors request the options view; any other
                    // error just returns and leaves the form open.
                    if (ActiveRole.HasPropertyError(() => ActiveRole.RoleName) ||
                       ActiveRole.HasPropertyError(() => ActiveRole.Description))
                    {
                        OnRequestViewOptions();
                    }
                    return;
                }

                //Persist the Role
                Int32 RoleID = RemoteObjects.Invoke<IAdministration, Int32>(r => r.PersistRole(ActiveRole.Model));
                // The returned ID is written back, so a newly created role carries its real ID
                // into the steps that follow.
                ActiveRole.Model.RoleID = RoleID;

                //Check RoleVersion
                Shared.Models.Admin.Role RoleVersion = RemoteObjects.Invoke<IAdministration, Shared.Models.Admin.Role>(r => r.ReadRole(RoleID));
                // The role is read back so the model holds the row version stored by this persist.
                ActiveRole.Model.RowVersion = RoleVersion.RowVersion;

                //Persist the RoleSecurity
                Shared.Models.ModelCollection<Shared.Models.Admin.RoleSecurity> RoleSecurity = EditRolePermissionsViewModel.GetRoleSecurity();
                // Permissions and members are saved only after the role itself. If any step
                // throws, the remaining calls and the close are skipped; this method does not
                // reverse earlier remote calls.
                RemoteObjects.Invoke<IAdministration>(r => r.PersistRoleSecurity(RoleSecurity));

                //Persist the UserRoles
                Shared.Models.ModelCollection<Shared.Models.Admin.UserRole> UserRoles = EditRoleMembersViewModel.GetChangedSourceMembers();
                // Only changed memberships are sent, together with the current user's ID number.
                RemoteObjects.Invoke<IAdministration>(r => r.RoleMembersUpdate(UserRoles, AccessManager.UserIDNo));

                RaiseRequestClose(true);
            }
            catch (FacadeException Ex)
            {
                this.ShowMessageBox(Ex);
            }
            catch (Exception Ex)
            {
                this.ShowMessageBox(Ex, ErrorType.Unexpected);
            }
        }

        /// <summary>
        /// Save is disabled while this view model or either child is still initializing, and when
        /// no role is loaded.
        /// </summary>
        private Boolean CanDoSaveCommand()
        { return !IsInitializing && ActiveRole != null; }

        private void DoCloseCommand()
        { RaiseRequestClose(false); }

        private Boolean CanDoCloseCommand()
        { return true; }

        protected override String GetFormText()
        {
            // The title mode follows IsNew: AddNew for an unsaved role, otherwise Edit.
            return AccessManager.GetFormText("EditRole", IsNew ? FormMode.AddNew : FormMode.Edit);
        }

        protected virtual void OnRequestViewOptions()
        {
            // RaiseEvent is called with the RequestViewOptions handler list, which may be empty.
            this.RaiseEvent(RequestViewOptions);
        }
    }
}
