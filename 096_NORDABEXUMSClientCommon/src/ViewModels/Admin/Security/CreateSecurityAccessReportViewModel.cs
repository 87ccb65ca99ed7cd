/*
 * Drives a multi-page wizard for the security access report. FilterPageType holds the current
 * page, and the path runs Company, then optionally Community (the property page), then Roles, then
 * Users. InitializeCore must run first: it clears and refills all four mover lists from the
 * prepopulated data and lands on Company. Each Choose command moves forward one page when its Can
 * method allows it, and DoBackCommandCore walks the same path in reverse. The report is built from
 * the selected user, role, company and property IDs through one remote IReport call.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Property;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Admin.Security;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Windows;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
    public class CreateSecurityAccessReportViewModel : CreateSecurityReportViewModelBase
    {
        /// <summary>
        /// Serializes InitializeCore on this instance, so clearing and refilling the four lists
        /// from two calls cannot interleave.
        /// </summary>
        private readonly object InitializeLock = new object();

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateSecurityAccessReportViewModel"/> class.
        /// </summary>
        public CreateSecurityAccessReportViewModel()
        {
            // Each Do method rechecks its Can method before changing the page, so a stale enabled
            // state in the UI cannot move the wizard.
            this._ChoosePropertiesCommand = new DelegateCommand(this.DoChoosePropertiesCommand, this.CanDoChoosePropertiesCommand);
            this._ChooseRolesCommand = new DelegateCommand(this.DoChooseRolesCommand, this.CanDoChooseRolesCommand);
            this._ChooseUsersCommand = new DelegateCommand(this.DoChooseUsersCommand, this.CanDoChooseUsersCommand);
        }
        #endregion

        #region Data Members

        private readonly DelegateCommand _ChoosePropertiesCommand;
        private readonly DelegateCommand _ChooseRolesCommand;
        private readonly DelegateCommand _ChooseUsersCommand;
        /// <summary>
        /// Set only inside InitializeCore, and only when property management is licensed; it is
        /// true when at least one property was prepopulated.
        /// </summary>
        private bool HasProperties;
        #endregion

        #region Properties

        public bool CanChooseProperties
        {
            get
            {
                // The license is checked here as well as HasProperties. Back navigation from Roles
                // uses this value to decide whether the property page is on the path.
                return this.HasProperties && LicensingManager.Instance.IsPropertyManagementLicensed;
            }
        }
        public ICommand ChoosePropertiesCommand
        {
            get
            {
                return this._ChoosePropertiesCommand;
            }
        }
        public ICommand ChooseRolesCommand
        {
            get
            {
                return this._ChooseRolesCommand;
            }
        }
        public ICommand ChooseUsersCommand
        {
            get
            {
                return this._ChooseUsersCommand;
            }
        }
        #endregion

        #region Methods

        protected override void InitializeCore(PrePopulateSecurityReports Prepopulate)
        {
            
            lock (InitializeLock)
            {

                // None disables every Choose command and the create command while the lists
                // reload, because each of them requires a specific page.
                FilterPageType = FilterPageType.None;
                MoveUsersViewModel.ClearAllItems();
                MoveRolesViewModel.ClearAllItems();
                MoveCompaniesViewModel.ClearAllItems();
                MovePropertiesViewModel.ClearAllItems();
                // Reset before refilling, so a reinitialization without a license or without
                // properties leaves the property page unreachable.
                HasProperties = false;

                using (MoveUsersViewModel.LeftSideItemsFilterConditions.DeferUpdate())
                {
                    MoveUsersViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(
                        Prepopulate.Users.Select(o => new SelectableUserViewModel(o))
                                                         .Where(p => p.UserType.UserTypeType != Shared.Models.UserTypeType.System));
                }
                MoveUsersViewModel.LeftSideItemsFilterConditions.ApplyFilter();

                using (MoveRolesViewModel.LeftSideItemsFilterConditions.DeferUpdate())
                {
                    MoveRolesViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(Prepopulate.Roles.Select(o => new SelectableRoleViewModel(o)));
                }
                MoveRolesViewModel.LeftSideItemsFilterConditions.ApplyFilter();

                using (MoveCompaniesViewModel.LeftSideItemsFilterConditions.DeferUpdate())
                {
                    MoveCompaniesViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(Prepopulate.Companies.Select(o => new SelectableCompanyViewModel(o)));
                }
                MoveCompaniesViewModel.LeftSideItemsFilterConditions.ApplyFilter();

                // Without the license, the property list stays empty and HasProperties stays
                // false.
                if (LicensingManager.Instance.IsPropertyManagementLicensed)
                {
                    HasProperties = Prepopulate.Properties.Any();
                    using (MovePropertiesViewModel.LeftSideItemsFilterConditions.DeferUpdate())
                    {
                        MovePropertiesViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(Prepopulate.Properties.Select(o => new SelectablePropertyViewModel(o)));
                    }
                    MovePropertiesViewModel.LeftSideItemsFilterConditions.ApplyFilter();
                }

                // Initialization always ends on the company page, the first step of the wizard.
                FilterPageType = FilterPageType.Company;
            }
        }

        private void DoChoosePropertiesCommand()
        {
            if (this.CanDoChoosePropertiesCommand() == false)
            {
                return;
            }
            // Community is the page whose selections GetReportData sends as CommunityIDs, read
            // through GetSelectedPropertyIDs.
            this.FilterPageType = FilterPageType.Community;
        }
        private bool CanDoChoosePropertiesCommand()
        {
            // Properties can be chosen only from the company page after at least one company is
            // selected.
            return this.IsAdmin && this.IsInitializing == false && this.FilterPageType == FilterPageType.Company && this.HasAnySelectedCompanyIDs();
        }

        private void DoChooseRolesCommand()
        {
            if (this.CanDoChooseRolesCommand() == false)
            {
                return;
            }
            this.FilterPageType = FilterPageType.Roles;
        }
        private bool CanDoChooseRolesCommand()
        {
            // Roles are reachable from the property page with no property selected, or straight
            // from Company when companies are selected. The second route skips properties, for
            // example when CanChooseProperties is false.
            return this.IsAdmin
                   && this.IsInitializing == false
                   && (this.FilterPageType == FilterPageType.Community
                       || (this.FilterPageType == FilterPageType.Company && this.HasAnySelectedCompanyIDs()));
        }

        private void DoChooseUsersCommand()
        {
            if (this.CanDoChooseUsersCommand() == false)
            {
                return;
            }
            this.FilterPageType = FilterPageType.Users;
        }
        private bool CanDoChooseUsersCommand()
        {
            // Users are reachable only from the roles page after at least one role is selected.
            return this.IsAdmin && this.IsInitializing == false && this.FilterPageType == FilterPageType.Roles && this.HasAnySelectedRoleIDs();
        }
        
        protected override void DoBackCommandCore()
        {
            switch (this.FilterPageType)
            {
                case FilterPageType.Company:
                    RaiseRequestClose(false);
                    return;
                case FilterPageType.Community:
                    this.FilterPageType = FilterPageType.Company;
                    return;
                // Back from Roles mirrors the forward path. For example, Company → Community →
                // Roles goes back to Community, but without the license the path was Company →
                // Roles, so back returns to Company.
                case FilterPageType.Roles:
                    if (this.CanChooseProperties)
                    {
                        this.FilterPageType = FilterPageType.Community;
                    } else
                    {
                        this.FilterPageType = FilterPageType.Company;
                    }
                    
                    return;
                case FilterPageType.Users:
                    this.FilterPageType = FilterPageType.Roles;
                    return;
                // Any page value not listed throws. None, which is the state during
                // initialization, is ignored.
                default:
                    throw new NotSupportedException(this.FilterPageType.ToString());
                case FilterPageType.None:
                    return;
            }
        }
        protected override bool CanDoCreateReportCommand()
        {
            // The report can be created only on the final users page with at least one user
            // selected.
            return base.CanDoCreateReportCommand() && this.FilterPageType == FilterPageType.Users && HasAnySelectedUserIDNos();
        }
        /// <summary>
        /// Core logic for the restart command.
        /// </summary>
        protected override void DoRestartCommandCore()
        {
            // The window is closed first, and then the page is reset to the first step.
            RaiseRequestClose(false);
            this.FilterPageType = FilterPageType.Company;
        }
        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
            // CanChooseProperties has no change notification of its own, so one is raised here to
            // refresh bindings after initialization has set HasProperties.
            this.OnPropertyChanged(() => this.CanChooseProperties);
        }
        protected override void OnFilterPageTypeChanged()
        {

            base.OnFilterPageTypeChanged();
        }
        protected override DataSet GetReportData()
        {

            var Parameters = new SecurityAccessReportParameters()
            {
                UserIDNos = this.GetSelectedUserIDNos(),
                RoleIDs = this.GetSelectedRoleIDs(),
                CompanyIDs = this.GetSelectedCompanyIDs(),
                CommunityIDs = this.GetSelectedPropertyIDs()
            };
            // The remote GetSecurityAccessReportData call receives all four selections, and its
            // DataSet is returned unchanged.
            return RemoteObjects.Invoke<IReport, DataSet>(r => r.GetSecurityAccessReportData(Parameters));
        }
        protected override DataTable GetReportName()
        {
            return ReportingUtils.GetReportDocumentNameDataTable(201, AccessManager.CompanyID, 0, AccessManager.UserIDNo);
        }
        protected override string GetReportTitle()
        {
            return ResourceHolder.GetString("SecurityAccessReport");
        }
        protected override void PrepareReport(IReportInstance ReportInstance)
        {
            
        }
        #endregion
    }
}
