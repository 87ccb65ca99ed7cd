/*
 * Shows the security report types fetched from the administration service, and when one is chosen
 * switches the page to Edit with the matching report-creation view model. The three creation view
 * models are built once in the constructor. Each RefreshCore resets the page to List, clears the
 * type list, fetches one PrePopulateSecurityReports object and initializes all three children from
 * it before adding the types. Setting OwnerForm or OwnerWindow passes the same value to the three
 * children. Role and user updates start a refresh, and the select command is disabled during a
 * refresh or for a None type.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Admin.Security;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
    public class SecurityControlPanelReportingViewModel : SecurityControlPanelPageViewModelBase
    {
        /// <summary>
        /// Observable list of report types and a collection view built over it; RefreshCore clears
        /// and refills the list.
        /// </summary>
        private readonly SyncObservableCollection<SecurityReportTypeViewModel> _AvailableReportTypes;
        private readonly SyncListCollectionView _AvailableReportTypesView;

        /// <summary>
        /// Set only by the select command, and reset to None when the chosen type is none of the
        /// three known kinds.
        /// </summary>
        private SecurityReportType _SelectedSecurityReportType;
        private readonly CreateUserAccessReportViewModel _CreateUserAccessReportViewModel;
        private readonly CreateRoleAccessReportViewModel _CreateRoleAccessReportViewModel;
        private readonly CreateSecurityAccessReportViewModel _CreateSecurityAccessReportViewModel;

        private DelegateCommand<SecurityReportTypeViewModel> _SelectSecurityReportTypeCommand;

        public IEnumerable<SecurityReportTypeViewModel> AvailableReportTypes
        {
            get { return _AvailableReportTypes; }
        }

        public ICollectionView AvailableReportTypesView
        {
            get { return _AvailableReportTypesView; }
        }

        public SecurityReportType SelectedSecurityReportType
        {
            get { return _SelectedSecurityReportType; }
            private set
            {
                if (_SelectedSecurityReportType == value)
                {
                    return;
                }

                _SelectedSecurityReportType = value;
                OnPropertyChanged(() => SelectedSecurityReportType);
            }
        }

        public CreateUserAccessReportViewModel CreateUserAccessReportViewModel
        {
            get { return _CreateUserAccessReportViewModel; }
        }
        public CreateRoleAccessReportViewModel CreateRoleAccessReportViewModel
        {
            get { return _CreateRoleAccessReportViewModel; }
        }
        public CreateSecurityAccessReportViewModel CreateSecurityAccessReportViewModel
        {
            get { return _CreateSecurityAccessReportViewModel; }
        }

        public ICommand SelectSecurityReportTypeCommand
        {
            get { return _SelectSecurityReportTypeCommand; }
        }

        /// <summary>
        /// The base owner is set first, then each child view model gets the same owner, so all
        /// three share this page's owner.
        /// </summary>
        public override IWin32Window OwnerForm
        {
            get { return base.OwnerForm; }
            set
            {
                base.OwnerForm = value;
                CreateUserAccessReportViewModel.OwnerForm = value;
                CreateRoleAccessReportViewModel.OwnerForm = value;
                CreateSecurityAccessReportViewModel.OwnerForm = value;
            }
        }

        public override System.Windows.Window OwnerWindow
        {
            get
            {
                return base.OwnerWindow;
            }
            set
            {
                base.OwnerWindow = value;
                CreateUserAccessReportViewModel.OwnerWindow = value;
                CreateRoleAccessReportViewModel.OwnerWindow = value;
                CreateSecurityAccessReportViewModel.OwnerWindow = value;
            }
        }
        #region Initialize
        public SecurityControlPanelReportingViewModel()
        {
            _AvailableReportTypes = new SyncObservableCollection<SecurityReportTypeViewModel>();
            _AvailableReportTypesView = new SyncListCollectionView(_AvailableReportTypes);

            // Created once and reused: RefreshCore initializes them again with fresh data instead
            // of replacing them.
            _CreateUserAccessReportViewModel = new CreateUserAccessReportViewModel();
            _CreateSecurityAccessReportViewModel = new CreateSecurityAccessReportViewModel();
            _CreateRoleAccessReportViewModel = new CreateRoleAccessReportViewModel();

            _SelectSecurityReportTypeCommand = new DelegateCommand<SecurityReportTypeViewModel>(DoSelectSecurityReportTypeCommand, CanDoSelectSecurityReportTypeCommand);
        }

        /// <summary>
        /// Both update hooks only start a refresh, so the type list and the children's data are
        /// reloaded.
        /// </summary>
        internal void OnRolesUpdated()
        {
            RefreshAsync();
        }
        internal void OnUsersUpdated()
        {
            RefreshAsync();
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Initialization calls RefreshCore directly with a null state.
        /// </summary>
        protected override void InitializeCore(object state)
        {
            base.InitializeCore(state);

            RefreshCore(null);
        }

        protected override void RefreshCore(object[] state)
        {
            base.RefreshCore(state);
            //Clear All
            ActivePageType = SecurityPageMode.List;
            _AvailableReportTypes.Clear();

            //Get Data & Populate
            PrePopulateSecurityReports ObjPrePopulateSecurityReports = RemoteObjects.Invoke<IAdministration, PrePopulateSecurityReports>(r => r.PrePopulateSecurityReports());

            CreateUserAccessReportViewModel.Initialize(ObjPrePopulateSecurityReports);
            CreateRoleAccessReportViewModel.Initialize(ObjPrePopulateSecurityReports);
            CreateSecurityAccessReportViewModel.Initialize(ObjPrePopulateSecurityReports);

            // The types are added only after all three children have been initialized.
            _AvailableReportTypes.AddRange(
                ObjPrePopulateSecurityReports.ReportTypes.Select(o => new SecurityReportTypeViewModel(o))
                );
        }

        protected override void OnIsRefreshingChanged()
        {
            base.OnIsRefreshingChanged();

            // Lets the view re-evaluate the select command, whose CanExecute depends on
            // IsRefreshing.
            _SelectSecurityReportTypeCommand.RaiseCanExecuteChanged();
        }

        private void DoSelectSecurityReportTypeCommand(SecurityReportTypeViewModel ReportType)
        {
            if (!CanDoSelectSecurityReportTypeCommand(ReportType))
            {
                return;
            }

            // The selection is recorded before the switch. A type that reaches the default case is
            // reset to None, and a NotSupportedException naming it is thrown. An entry whose
            // CONST_VAL does not parse yields None and is already rejected by the CanExecute
            // check, so the default case sees values other than the three kinds and None.
            SelectedSecurityReportType = ReportType.SecurityRoleType;

            switch (ReportType.SecurityRoleType)
            {
                case SecurityReportType.UserAccessReport:
                    SetEditViewModel(CreateUserAccessReportViewModel, SecurityPageMode.Edit);
                    break;
                case SecurityReportType.RoleAccessReport:
                    SetEditViewModel(CreateRoleAccessReportViewModel, SecurityPageMode.Edit);
                    break;
                case SecurityReportType.SecurityAccessReport:
                    SetEditViewModel(CreateSecurityAccessReportViewModel, SecurityPageMode.Edit);
                    break;
                default:
                    SelectedSecurityReportType = SecurityReportType.None;
                    throw new System.NotSupportedException(ReportType.SecurityRoleType.ToString());
            }
        }
        /// <summary>
        /// Enabled only outside a refresh and for a type other than None.
        /// </summary>
        private bool CanDoSelectSecurityReportTypeCommand(SecurityReportTypeViewModel ReportType)
        {
            return !IsRefreshing && ReportType.SecurityRoleType != SecurityReportType.None;
        }
        #endregion

    }
}
