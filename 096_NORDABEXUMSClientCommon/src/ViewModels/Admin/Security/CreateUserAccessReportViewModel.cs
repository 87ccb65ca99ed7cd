/*
 * Drives a wizard that builds a user access report. InitializeCore loads the prepopulated users,
 * companies, properties and member types into the move lists, then opens either a choice page
 * (company or community) or the company page directly. After companies or properties are selected,
 * the choose-users step fetches the users assigned to them into UsersFilterDictionary, which the
 * user list's additional filter reads to decide which users it admits. ChosenFilterType records
 * the branch taken, so that Back and GetReportData know whether company or community IDs apply
 * once the user reaches the Users page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Property;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin.Security;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
    public class CreateUserAccessReportViewModel : CreateSecurityReportViewModelBase
    {
        /// <summary>
        /// Empty after initialization, so the additional filter admits no user until
        /// DoChooseUsersCommand fills it.
        /// </summary>
        private readonly Dictionary<int, User> UsersFilterDictionary = new Dictionary<int, User>(); //key: UserIDNo
        private readonly DelegateCommand _ChooseUsersCommand;
        /// <summary>
        /// Company or Community once a branch is taken, None while on the choice page. It keeps its
        /// value on the Users page, where FilterPageType has moved on.
        /// </summary>
        private FilterPageType ChosenFilterType;
        /// <summary>
        /// Set only in InitializeCore: true when property management is licensed and the
        /// prepopulated properties are not empty.
        /// </summary>
        private bool HasProperties;

        public CreateUserAccessReportViewModel()
        {
            _ChooseUsersCommand = new DelegateCommand(DoChooseUsersCommand, CanDoChooseUsersCommand);
            // Hooks the user list's filter to UsersFilterDictionary, so each refresh of that view
            // consults the dictionary.
            MoveUsersViewModel.LeftSideItemsFilterConditions.AdditionalFilter += MoveUsers_AdditionalFilter;
        }

        public ICommand ChooseUsersCommand { get { return _ChooseUsersCommand; } }

        /// <summary>
        /// When false, the wizard skips the choice page and works with companies only.
        /// </summary>
        public bool CanChooseProperties { get { return HasProperties && LicensingManager.Instance.IsPropertyManagementLicensed; } }

        /// <summary>
        /// Admits only SelectableUserViewModel items whose UserIDNo is a key in the dictionary.
        /// </summary>
        private bool MoveUsers_AdditionalFilter(object item)
        {
            SelectableUserViewModel SelectableUserViewModel = item as SelectableUserViewModel;
            if (SelectableUserViewModel == null) { return false; }
            return UsersFilterDictionary.ContainsKey(SelectableUserViewModel.UserIDNo);
        }

        private readonly object InitializeLock = new object();

        /// <summary>
        /// Every list and the dictionary are cleared before reloading, so a repeat call does not
        /// duplicate items. HasProperties is reset before the licensing check, so it stays false
        /// when unlicensed. ShowFirstFilterPage runs last because it reads CanChooseProperties,
        /// which depends on HasProperties.
        /// </summary>
        protected override void InitializeCore(PrePopulateSecurityReports Prepopulate)
        {
            lock (InitializeLock)
            {
                MoveUsersViewModel.ClearAllItems();
                UsersFilterDictionary.Clear();
                MoveCompaniesViewModel.ClearAllItems();
                MovePropertiesViewModel.ClearAllItems();

                SecurityUserMemberTypes.Clear();
                SecurityUserMemberTypes.AddRange(Prepopulate.SecurityUserMemberTypes.Select(o => new SecurityUserMemberTypeViewModel(o)));

                HasProperties = false;

                // Items are added inside the deferral scope, and the filter is applied once after
                // it closes.
                using (MoveUsersViewModel.LeftSideItemsFilterConditions.DeferUpdate())
                {
                    MoveUsersViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(Prepopulate.Users.Select(o => new SelectableUserViewModel(o)));
                }
                MoveUsersViewModel.LeftSideItemsFilterConditions.ApplyFilter();

                using (MoveCompaniesViewModel.LeftSideItemsFilterConditions.DeferUpdate())
                {
                    MoveCompaniesViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(Prepopulate.Companies.Select(o => new SelectableCompanyViewModel(o)));
                }
                MoveCompaniesViewModel.LeftSideItemsFilterConditions.ApplyFilter();

                if (LicensingManager.Instance.IsPropertyManagementLicensed)
                {
                    HasProperties = Prepopulate.Properties.Any();

                    using (MovePropertiesViewModel.LeftSideItemsFilterConditions.DeferUpdate())
                    {
                        MovePropertiesViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(Prepopulate.Properties.Select(o => new SelectablePropertyViewModel(o)));
                    }
                    MovePropertiesViewModel.LeftSideItemsFilterConditions.ApplyFilter();
                }

                ShowFirstFilterPage();
            }
        }

        protected override void DoSelectSecurityUserMemberTypeCommandCore(SecurityUserMemberTypeViewModel SecurityUserMemberTypeViewModel)
        {
            // Maps the member type to both the remembered branch and the current page. Member
            // types other than Company and Property throw.
            switch (SecurityUserMemberTypeViewModel.SecurityUserMemberType)
            {
                case SecurityUserMemberType.Company:
                    ChosenFilterType = FilterPageType.Company;
                    FilterPageType = FilterPageType.Company;
                    break;
                case SecurityUserMemberType.Property:
                    ChosenFilterType = FilterPageType.Community;
                    FilterPageType = FilterPageType.Community;
                    break;
                default:
                    throw new NotImplementedException(SecurityUserMemberTypeViewModel.SecurityUserMemberType.ToString());
            }
        }

        protected override bool CanDoSelectSecurityUserMemberTypeCommand(SecurityUserMemberTypeViewModel SecurityUserMemberTypeViewModel)
        {
            // Member type selection is possible only on the choice page.
            return base.CanDoSelectSecurityUserMemberTypeCommand(SecurityUserMemberTypeViewModel) && this.FilterPageType == FilterPageType.ChooseCompanyOrCommunity;
        }

        protected override bool CanDoCreateReportCommand()
        {
            // A report can be created only from the Users page with at least one user selected.
            return base.CanDoCreateReportCommand() && this.FilterPageType == FilterPageType.Users && HasAnySelectedUserIDNos();
        }

        /// <summary>
        /// Repeats the can-execute check in case the command is invoked directly. On any exception
        /// the message is shown and the wizard stays on the current page, while finally still
        /// clears the wait cursor. Users stays null if ChosenFilterType is neither Company nor
        /// Community.
        /// </summary>
        private void DoChooseUsersCommand()
        {
            if (!CanDoChooseUsersCommand()) { return; }
            UseWaitCursor = true;
            IEnumerable<User> Users = null;
            try
            {
                switch (ChosenFilterType)
                {
                    case FilterPageType.Company:
                        {
                            Users = FindSelectedCompaniesAssignedUsers();
                            break;
                        }
                    case FilterPageType.Community:
                        {
                            Users = FindSelectedPropertiesAssignedUsers();
                            break;
                        }
                }
            }
            catch (FacadeException facadeEx)
            {
                this.ShowMessageBox(facadeEx);
                return;
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
                return;
            }
            finally
            {
                UseWaitCursor = false;
            }
            if (Users == null) { return; }
            lock (UsersFilterDictionary)
            {
                UsersFilterDictionary.Clear();
                // A user assigned to several selected companies or properties is added once, and
                // the first occurrence is kept.
                foreach (User User in Users)
                {
                    if (!UsersFilterDictionary.ContainsKey(User.UserIDNo))
                    {
                        UsersFilterDictionary.Add(User.UserIDNo, User);
                    }
                }
                // Runs the move-all-left command, then refreshes the left view so its filter is
                // re-evaluated against the rebuilt dictionary.
                MoveUsersViewModel.MoveAllLeftCommand.Execute();
                MoveUsersViewModel.LeftSideItemsFilterConditions.AllItemsView.Refresh();
            }
            FilterPageType = FilterPageType.Users;
        }

        private bool CanDoChooseUsersCommand()
        {
            // For example, on the Company page with two companies selected, an admin can proceed
            // once initialization has finished. The choice and Users pages never allow the
            // command.
            return IsAdmin &&
                    !IsInitializing &&
                    (((FilterPageType == FilterPageType.Company && HasAnySelectedCompanyIDs()) ||
                      (FilterPageType == FilterPageType.Community && HasAnySelectedPropertyIDs())));
        }

        protected override void DoBackCommandCore()
        {
            // The choice page closes the wizard. The company or community page returns to the
            // choice page only when properties are selectable, and otherwise closes because it was
            // the first page. The Users page returns to the branch remembered in ChosenFilterType.
            // None does nothing, and any other page type throws.
            switch (FilterPageType)
            {
                case FilterPageType.ChooseCompanyOrCommunity:
                    {
                        RaiseRequestClose(false);
                        break;
                    }
                case FilterPageType.Company:
                case FilterPageType.Community:
                    {
                        if (CanChooseProperties)
                        {
                            FilterPageType = FilterPageType.ChooseCompanyOrCommunity;
                        }
                        else
                        {
                            RaiseRequestClose(false);
                        }
                        break;
                    }
                case FilterPageType.Users:
                    {
                        switch (ChosenFilterType)
                        {
                            case FilterPageType.Company:
                                FilterPageType = FilterPageType.Company;
                                break;
                            case FilterPageType.Community:
                                FilterPageType = FilterPageType.Community;
                                break;
                        }
                        break;
                    }
                default:
                    throw new NotSupportedException(FilterPageType.ToString());
                case FilterPageType.None:
                    break;
            }
        }

        protected override void DoRestartCommandCore()
        {
            // Requests a close and then resets to the first page, so a reopened wizard starts from
            // the beginning.
            RaiseRequestClose(false);
            ShowFirstFilterPage();
        }

        /// <summary>
        /// For example, when property management is licensed and properties exist, the choice page
        /// is shown with ChosenFilterType None. Otherwise the Company page and branch are set
        /// directly.
        /// </summary>
        private void ShowFirstFilterPage()
        {
            if (CanChooseProperties)
            {
                ChosenFilterType = FilterPageType.None;
                FilterPageType = FilterPageType.ChooseCompanyOrCommunity;
            }
            else
            {
                ChosenFilterType = FilterPageType.Company;
                FilterPageType = FilterPageType.Company;
            }
        }

        /// <summary>
        /// Selected user IDs are always sent. Company IDs or community (property) IDs are added
        /// according to the remembered branch. With ChosenFilterType None this throws, because no
        /// branch was taken.
        /// </summary>
        protected override DataSet GetReportData()
        {
            UserAccessReportParameters Parameters = new UserAccessReportParameters { UserIDNos = GetSelectedUserIDNos() };
            switch (ChosenFilterType)
            {
                case FilterPageType.Company:
                    {
                        Parameters.CompanyIDs = GetSelectedCompanyIDs();
                        break;
                    }
                case FilterPageType.Community:
                    {
                        Parameters.CommunityIDs = GetSelectedPropertyIDs();
                        break;
                    }
                default:
                    throw new NotSupportedException(FilterPageType.ToString());
            }
            return RemoteObjects.Invoke<IReport, DataSet>(r => r.GetUserAccessReportData(Parameters));
        }

        protected override DataTable GetReportName()
        {
            // Identifies the report document for the current company and user taken from
            // AccessManager.
            return ReportingUtils.GetReportDocumentNameDataTable(202, AccessManager.CompanyID, 0, AccessManager.UserIDNo);
        }

        protected override string GetReportTitle()
        {
            return ResourceHolder.GetString("UserAccessReport");
        }

        /// <summary>
        /// Needs no extra preparation for this report.
        /// </summary>
        protected override void PrepareReport(IReportInstance ReportInstance)
        {
        }

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
            // CanChooseProperties depends on HasProperties, which initialization sets, so the
            // change is announced whenever the initializing state flips.
            OnPropertyChanged(() => CanChooseProperties);
        }

        protected override void OnFilterPageTypeChanged()
        {
            base.OnFilterPageTypeChanged();
            // Member type selection depends on the current page, so its command state is re-raised
            // on every page change.
            RaiseSelectSecurityUserMemberTypeEvents();
        }
    }
}
