/*
 * Serves as the base view model for security report pages, holding four move-left-right pickers
 * (users, roles, companies, properties), a list of security user member types and the commands
 * bound to them. Setup runs through Initialize, either directly or on a background thread via
 * InitializeAsync. A counter behind IsInitializing blocks picker moves and disables the admin
 * commands while the subclass's InitializeCore fills the lists. Creating a report asks the
 * subclass for a data set and a report-name table, then fetches the matching report document from
 * AccessManager.ReportManager and opens it in print preview. Protected helpers turn the right-side
 * picks into ID arrays and gather the users assigned to the chosen companies or properties through
 * remote IAdministration calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Property;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin.Security;
using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
    // Shared class for Security pages
    public abstract class CreateSecurityReportViewModelBase : FormViewModelBase
    {
        // Fields...
        private readonly DelegateCommand _BackCommand;
                
        // Commands
        private readonly DelegateCommand _CloseCommand;
        private readonly DelegateCommand _CreateReportCommand;
        private int _IsInitializing; // Acts as a thread-safe boolean.
        /// <summary>
        /// Each picker splits its items between a left and a right side, and the selection helpers
        /// below treat the right side as the chosen items.
        /// </summary>
        private readonly MoveLeftRightViewModel<SelectableUserViewModel> _MoveUsersViewModel;
        private readonly MoveLeftRightViewModel<SelectableRoleViewModel> _MoveRolesViewModel;
        private readonly MoveLeftRightViewModel<SelectableCompanyViewModel> _MoveCompaniesViewModel;        
        private readonly MoveLeftRightViewModel<SelectablePropertyViewModel> _MovePropertiesViewModel;
        /// <summary>
        /// The same collection is also wrapped by the SyncListCollectionView built in the
        /// constructor, so the plain list and the view show the same items.
        /// </summary>
        private readonly SyncObservableCollection<SecurityUserMemberTypeViewModel> _SecurityUserMemberTypes;
        private readonly SyncListCollectionView _SecurityUserMemberTypesView;
        private readonly DelegateCommand<SecurityUserMemberTypeViewModel> _SelectSecurityUserMemberTypeCommand;
        private readonly DelegateCommand _RestartCommand;
        private FilterPageType _FilterPageType;


        /// <summary>
        /// The setter is protected, so only this class and subclasses can switch the page type, and
        /// it raises OnFilterPageTypeChanged.
        /// </summary>
        public FilterPageType FilterPageType
        {
            get
            {
                return _FilterPageType;
            }
            protected set
            {
                // Returning on an equal value means OnFilterPageTypeChanged, which subclasses may
                // override, runs only on a real change.
                if (_FilterPageType == value)
                {
                    return;
                }

                _FilterPageType = value;
                OnFilterPageTypeChanged();
            }
        }

        /// <summary>
        /// Works as a nesting counter: each true increments, each false decrements, and it reads
        /// true while the count is above zero. For example, two overlapping Initialize calls take
        /// it 0→1→2, and after the first ends it is 1, so it still reads true.
        /// </summary>
        public virtual bool IsInitializing
        {
            get
            {
                return _IsInitializing > 0;
            }
            set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsInitializing);
                }
                else
                {
                    Interlocked.Decrement(ref _IsInitializing);
                }
                // Raised on every set, even when the reported value stays the same, as in a 1→2
                // step.
                OnIsInitializingChanged();
            }
        }

        public IList<SecurityUserMemberTypeViewModel> SecurityUserMemberTypes
        {
            get
            {
                return _SecurityUserMemberTypes;
            }
        }

        public ICollectionView SecurityUserMemberTypesView
        {
            get
            {
                return _SecurityUserMemberTypesView;
            }
        }

        public MoveLeftRightViewModel<SelectableUserViewModel> MoveUsersViewModel
        {
            get
            {
                return _MoveUsersViewModel;
            }
        }

        public MoveLeftRightViewModel<SelectableRoleViewModel> MoveRolesViewModel
        {
            get
            {
                return _MoveRolesViewModel;
            }
        }

        public MoveLeftRightViewModel<SelectableCompanyViewModel> MoveCompaniesViewModel
        {
            get
            {
                return _MoveCompaniesViewModel;
            }
        }

        public MoveLeftRightViewModel<SelectablePropertyViewModel> MovePropertiesViewModel
        {
            get
            {
                return _MovePropertiesViewModel;
            }
        }

        // Binding Commands...
        public ICommand CreateReportCommand
        {
            get
            {
                return _CreateReportCommand;
            }
        }

        public ICommand SelectSecurityUserMemberTypeCommand
        {
            get
            {
                return _SelectSecurityUserMemberTypeCommand;
            }
        }

        public ICommand BackCommand
        {
            get
            {
                return _BackCommand;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return _CloseCommand;
            }
        }

        public ICommand RestartCommand
        {
            get
            {
                return _RestartCommand;
            }
        }

        /// <summary>
        /// Read live from AccessManager on each access. Together with IsInitializing it gates the
        /// create-report and member-type selection commands.
        /// </summary>
        public bool IsAdmin
        {
            get
            {
                return AccessManager.IsAdmin;
            }
        }

        /// <summary>
        /// Raised from the finally block of Initialize, so it fires after a failed initialization
        /// too. When started by InitializeAsync, it fires on that background thread.
        /// </summary>
        public event EventHandler Initialized;

        public CreateSecurityReportViewModelBase()
        {
            // Move users
            _MoveUsersViewModel = new MoveLeftRightViewModel<SelectableUserViewModel>();
            // Both sides of every picker sort ascending by DisplayName on their AllItemsView, and
            // the same two lines repeat for each of the four pickers.
            _MoveUsersViewModel.LeftSideItemsFilterConditions.AllItemsView.SortDescriptions
                .Add(new SortDescription("DisplayName", 
                    ListSortDirection.Ascending));
            _MoveUsersViewModel.RightSideItemsFilterConditions.AllItemsView.SortDescriptions
                .Add(new SortDescription("DisplayName", 
                    ListSortDirection.Ascending));
            // All four pickers share this handler, so one IsInitializing check blocks moves
            // everywhere.
            _MoveUsersViewModel.CanMove += MoveViewModel_CanMove;

            // Move roles
            _MoveRolesViewModel = new MoveLeftRightViewModel<SelectableRoleViewModel>();
            _MoveRolesViewModel.LeftSideItemsFilterConditions.AllItemsView.SortDescriptions
                .Add(new SortDescription("DisplayName", 
                    ListSortDirection.Ascending));
            _MoveRolesViewModel.RightSideItemsFilterConditions.AllItemsView.SortDescriptions
                .Add(new SortDescription("DisplayName", 
                    ListSortDirection.Ascending));
            _MoveRolesViewModel.CanMove += MoveViewModel_CanMove;

            // Move companies
            _MoveCompaniesViewModel = new MoveLeftRightViewModel<SelectableCompanyViewModel>();
            _MoveCompaniesViewModel.LeftSideItemsFilterConditions.AllItemsView.SortDescriptions
                .Add(new SortDescription("DisplayName", 
                    ListSortDirection.Ascending));
            _MoveCompaniesViewModel.RightSideItemsFilterConditions.AllItemsView.SortDescriptions
                .Add(new SortDescription("DisplayName", 
                    ListSortDirection.Ascending));
            _MoveCompaniesViewModel.CanMove += MoveViewModel_CanMove;

            // Move properties
            _MovePropertiesViewModel = new MoveLeftRightViewModel<SelectablePropertyViewModel>();
            _MovePropertiesViewModel.LeftSideItemsFilterConditions.AllItemsView.SortDescriptions
                .Add(new SortDescription("DisplayName", 
                    ListSortDirection.Ascending));
            _MovePropertiesViewModel.RightSideItemsFilterConditions.AllItemsView.SortDescriptions
                .Add(new SortDescription("DisplayName", 
                    ListSortDirection.Ascending));
            _MovePropertiesViewModel.CanMove += MoveViewModel_CanMove;

            // Initialize Security User Member Types
            _SecurityUserMemberTypes = new SyncObservableCollection<SecurityUserMemberTypeViewModel>();
            _SecurityUserMemberTypesView = new SyncListCollectionView(_SecurityUserMemberTypes);

            // The command passes its parameter to both delegates, and a null parameter leaves it
            // disabled.
            _SelectSecurityUserMemberTypeCommand = new DelegateCommand<SecurityUserMemberTypeViewModel>
                (DoSelectSecurityUserMemberTypeCommand, CanDoSelectSecurityUserMemberTypeCommand);

            // Action commands
            _CreateReportCommand = new DelegateCommand
                (DoCreateReportCommand, CanDoCreateReportCommand);
            // Back, Close and Restart are enabled by default, and subclasses supply their behavior
            // through the *Core overrides.
            _BackCommand = new DelegateCommand(DoBackCommand, CanDoBackCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            _RestartCommand = new DelegateCommand(DoRestartCommand, CanDoRestartCommand);
        }

        private void MoveViewModel_CanMove(object sender, CancelEventArgs e)
        {
            // Cancelling while IsInitializing is true stops the user from moving items while
            // InitializeCore is still filling the pickers.
            e.Cancel = IsInitializing;
        }

        /// <summary>
        /// Runs initialization on the calling thread and throws ArgumentNullException on a null
        /// argument before any state changes.
        /// </summary>
        public void Initialize(PrePopulateSecurityReports Prepopulate)
        {
            if ((Prepopulate == null))
            {
                throw new ArgumentNullException("Prepopulate");
            }
            // The flag goes up before InitializeCore runs, which disables commands and picker
            // moves for its whole duration.
            IsInitializing = true;

            // Open the wait cursor (for the first time)
            UseWaitCursor = true;

            // Exceptions from InitializeCore are not caught here. The finally block still clears
            // the cursor and the flag and raises Initialized, and then the exception reaches the
            // caller, where TryInitialize shows it on the async path.
            try
            {
                // Initialize
                InitializeCore(Prepopulate);
            }
            finally
            {
                // Close the wait cursor
                UseWaitCursor = false;

                // Close initializing
                IsInitializing = false;

                // Raise the initialization completed event
                this.RaiseEvent(Initialized);
            }
        }

        /// <summary>
        /// Hook for subclasses to load their lists. It runs with IsInitializing true and the wait
        /// cursor shown, and the default does nothing.
        /// </summary>
        protected virtual void InitializeCore(PrePopulateSecurityReports Prepopulate)
        {
        }

        /// <summary>
        /// Raises the property change, then refreshes command availability, because both CanDo
        /// checks read IsInitializing.
        /// </summary>
        protected virtual void OnIsInitializingChanged()
        {
            OnPropertyChanged(() => IsInitializing);
            // The commands' CanExecute depends on IsInitializing, so it has to be re-queried each
            // time that value changes.
            RaiseSelectSecurityUserMemberTypeEvents();
            // On the InitializeAsync path this setter runs on the background thread, so the global
            // requery goes through ThreadingHelper.SyncInvoke instead of being called directly.
            ThreadingHelper.SyncInvoke(DelegateCommand.InvalidateRequerySuggested);
        }

        /// <summary>
        /// Validates on the calling thread, so a null argument throws to the caller and not inside
        /// the new thread. The thread is a background thread, so it does not keep the process
        /// alive.
        /// </summary>
        public void InitializeAsync(PrePopulateSecurityReports Prepopulate)
        {
            if ((Prepopulate == null))
            {
                throw new ArgumentNullException("Prepopulate");
            }

            new Thread(TryInitialize) { IsBackground = true }.Start(Prepopulate);
        }

        /// <summary>
        /// Entry point of the background thread. Every exception is shown in a message box and none
        /// is rethrown, since no caller on this thread could catch it.
        /// </summary>
        private void TryInitialize(object state)
        {
            try
            {
                var prepop = state as PrePopulateSecurityReports;

                if (prepop == null)
                {
                    // This exception is caught just below and shown like any other initialization
                    // failure.
                    throw new ArgumentException("Type mismatch", "state");
                }

                Initialize(prepop);
            }
            catch (FacadeException exc)
            {
                this.ShowMessageBox(exc);
            }
            catch (Exception exc)
            {
                this.ShowMessageBox(exc);
            }
        }

        /// <summary>
        /// Steps run in order: load data and name under the wait cursor, return if either is
        /// missing or the data is empty, then fetch the report document and open print preview.
        /// Failures in either phase are shown in a message box and not rethrown.
        /// </summary>
        protected void CreateReport()
        {
            DataSet dataSet = null;
            DataTable reportName = null;

            // Open the wait cursor
            UseWaitCursor = true;

            try
            {
                // GetReportData runs first, so if it throws, GetReportName is never called and
                // both stay null.
                dataSet = GetReportData();
                reportName = GetReportName();
            }
            catch (FacadeException eFe)
            {
                this.ShowMessageBox(eFe);
            }
            catch (Exception e)
            {
                this.ShowMessageBox(e);
            }
            finally
            {
                // Close the wait cursor..
                UseWaitCursor = false;
            }

            // A null here means either an abstract method returned null or an exception was
            // already shown above, so this returns without a second message.
            if (dataSet == null || reportName == null)
            {
                return;
            }

            // Only the first table's row count is checked. For example, a data set with one empty
            // table shows NoDataToDisplay and opens no report.
            if (dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                this.ShowMessageBox(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoDataToDisplay));
                return;
            }

            // ReportTypeID comes from the first row of the name table's DefaultView and is unboxed
            // straight to int, so that column must hold an int.
            int reportTypeId = (int)reportName.DefaultView[0]["ReportTypeID"];
            try
            {
                // The form is created before the document lookup, and no title text is set on it.
                var baseReport = new NordabexReportBaseForm { Text = string.Empty };

                // Retrieve the report document from the report manager
                ReportDocument reportDocument = AccessManager.ReportManager.GetReportDocument(
                    ReportingUtils.GetReportDocumentNameDataTable(
                    reportTypeId, AccessManager.CompanyID, 0, AccessManager.UserIDNo));

                // A null document opens nothing and shows no message.
                if (reportDocument != null)
                {
                    // Opens the report as a print preview with the data set loaded above.
                    baseReport.GenerateReport(ControlEnumerations.ReportAction.PrintPreview,
                        dataSet, reportDocument, dataSet);
                }
            }
            catch (FacadeException eFe)
            {
                this.ShowMessageBox(eFe);
            }
            catch (Exception e)
            {
                this.ShowMessageBox(e);
            }
        }

        /// <summary>
        /// Re-checks CanDo before running, so calling Execute directly while the command is
        /// disabled does nothing.
        /// </summary>
        private void DoSelectSecurityUserMemberTypeCommand(SecurityUserMemberTypeViewModel SecurityUserMemberTypeViewModel)
        {
            if (CanDoSelectSecurityUserMemberTypeCommand(SecurityUserMemberTypeViewModel))
            {
                DoSelectSecurityUserMemberTypeCommandCore(SecurityUserMemberTypeViewModel);
            }
        }

        /// <summary>
        /// Subclass hook that runs only when the parameter is non-null, the user is an admin and
        /// initialization is finished. The default does nothing.
        /// </summary>
        protected virtual void DoSelectSecurityUserMemberTypeCommandCore(SecurityUserMemberTypeViewModel SecurityUserMemberTypeViewModel)
        {
        }

        /// <summary>
        /// Example: during initialization, or with a null parameter, this returns false even for an
        /// admin.
        /// </summary>
        protected virtual bool CanDoSelectSecurityUserMemberTypeCommand(SecurityUserMemberTypeViewModel SecurityUserMemberTypeViewModel)
        {
            return IsAdmin && !IsInitializing && SecurityUserMemberTypeViewModel != null;
        }

        /// <summary>
        /// Same guard pattern, calling CreateReport only when the user is an admin and not
        /// initializing.
        /// </summary>
        private void DoCreateReportCommand()
        {
            if (CanDoCreateReportCommand())
            {
                CreateReport();
            }
        }

        /// <summary>
        /// The default simply runs CreateReport.
        /// </summary>
        protected virtual void CreateReportCore()
        {
            CreateReport();
        }

        protected virtual bool CanDoCreateReportCommand()
        {
            return IsAdmin && !IsInitializing;
        }

        /// <summary>
        /// Runs the Back hook after re-checking CanDoBackCommand.
        /// </summary>
        private void DoBackCommand()
        {
            if (CanDoBackCommand())
            {
                DoBackCommandCore();
            }
        }

        /// <summary>
        /// The default does nothing.
        /// </summary>
        protected virtual void DoBackCommandCore()
        {
        }

        protected virtual bool CanDoBackCommand()
        {
            return true;
        }

        /// <summary>
        /// Runs the Restart hook after re-checking CanDoRestartCommand.
        /// </summary>
        private void DoRestartCommand()
        {
            if (CanDoRestartCommand())
            {
                DoRestartCommandCore();
            }
        }

        // For restart button
        protected virtual void DoRestartCommandCore()
        {
        }

        protected virtual bool CanDoRestartCommand()
        {
            return true;
        }

        /// <summary>
        /// Runs the Close hook after re-checking CanDoCloseCommand.
        /// </summary>
        private void DoCloseCommand()
        {
            if (CanDoCloseCommand())
            {
                DoCloseCommandCore();
            }
        }

        /// <summary>
        /// The default asks the host to close through RaiseRequestClose, passing false.
        /// </summary>
        protected virtual void DoCloseCommandCore()
        {
            RaiseRequestClose(false);
        }

        protected virtual bool CanDoCloseCommand()
        {
            return true;
        }

        /// <summary>
        /// Must return the report data. CreateReport needs a first table with at least one row, and
        /// a null result or an exception aborts report creation.
        /// </summary>
        protected abstract DataSet GetReportData();

        /// <summary>
        /// Must return a table whose first DefaultView row has an int ReportTypeID column, which
        /// CreateReport uses to pick the report document.
        /// </summary>
        protected abstract DataTable GetReportName();

        protected abstract string GetReportTitle();

        protected abstract void PrepareReport(IReportInstance ReportInstance);

        /// <summary>
        /// Each of these wrappers follows GetSelectedIDs, so callers must handle a null result.
        /// </summary>
        protected int[] GetSelectedUserIDNos()
        {
            return GetSelectedIDs(MoveUsersViewModel, o => o.UserIDNo);
        }

        protected int[] GetSelectedRoleIDs()
        {
            return GetSelectedIDs(MoveRolesViewModel, o => o.RoleID);
        }

        protected int[] GetSelectedCompanyIDs()
        {
            return GetSelectedIDs(MoveCompaniesViewModel, o => o.CompanyID);
        }

        protected int[] GetSelectedPropertyIDs()
        {
            return GetSelectedIDs(MovePropertiesViewModel, o => o.PropertyID);
        }

        /// <summary>
        /// Projects the right-side items to IDs, but returns null when the right side is empty or
        /// the left side is empty. Example: left 3, right 2 gives two IDs; left 0, right 5 gives
        /// null.
        /// </summary>
        private int[] GetSelectedIDs<T>(MoveLeftRightViewModel<T> MoveViewModel, System.Func<T, int> selector)
            where T : class, IDataErrorInfo, INotifyPropertyChanged, ISelectable
        {
            int[] ids = MoveViewModel.RightSideItemsFilterConditions.AllItems.Select(selector).ToArray();

            // ids.Length and the right-side count measure the same collection, so the right-side
            // test repeats the first condition.
            if (((ids.Length == 0) || (MoveViewModel.LeftSideItemsFilterConditions.AllItems.Count == 0)) ||
                (MoveViewModel.RightSideItemsFilterConditions.AllItems.Count == 0))
            {
                return null;
            }
            return ids;
        }

        protected bool HasAnySelectedUserIDNos()
        {
            return HasAnySelectedIDs(MoveUsersViewModel);
        }

        protected bool HasAnySelectedRoleIDs()
        {
            return HasAnySelectedIDs(MoveRolesViewModel);
        }

        protected bool HasAnySelectedCompanyIDs()
        {
            return HasAnySelectedIDs(MoveCompaniesViewModel);
        }

        protected bool HasAnySelectedPropertyIDs()
        {
            return HasAnySelectedIDs(MovePropertiesViewModel);
        }

        /// <summary>
        /// Looks only at the right side, so it is true when the left side is empty, a case where
        /// GetSelectedIDs returns null.
        /// </summary>
        private bool HasAnySelectedIDs<T>(MoveLeftRightViewModel<T> MoveViewModel)
            where T : class, IDataErrorInfo, INotifyPropertyChanged, ISelectable
        {
            return MoveViewModel.RightSideItemsFilterConditions.AllItems.Any();
        }

        protected bool HasNotSelectedUserIDNos()
        {
            return HasNotSelectedIDs(MoveUsersViewModel);
        }

        protected bool HasNotSelectedRoleIDs()
        {
            return HasNotSelectedIDs(MoveRolesViewModel);
        }

        protected bool HasNotSelectedCompNotIDs()
        {
            return HasNotSelectedIDs(MoveCompaniesViewModel);
        }

        protected bool HasNotSelectedPropertyIDs()
        {
            return HasNotSelectedIDs(MovePropertiesViewModel);
        }

        /// <summary>
        /// The exact negation of HasAnySelectedIDs, so it is true only when the right side is
        /// empty.
        /// </summary>
        private bool HasNotSelectedIDs<T>(MoveLeftRightViewModel<T> MoveViewModel)
            where T : class, IDataErrorInfo, INotifyPropertyChanged, ISelectable
        {
            return !HasAnySelectedIDs(MoveViewModel);
        }

        /// <summary>
        /// When GetSelectedIDs returns null, this rebuilds the IDs from the right side directly. So
        /// an empty left side still yields the right-side IDs, and an empty right side yields an
        /// empty array with no remote calls.
        /// </summary>
        protected IEnumerable<User> FindSelectedCompaniesAssignedUsers()
        {
            int[] CompanyIDs = GetSelectedCompanyIDs();
            if (CompanyIDs == null)
            {
                CompanyIDs = MoveCompaniesViewModel.RightSideItemsFilterConditions.AllItems
                    .Select(o => o.CompanyID).ToArray();
            }

            // Finds the assigned users for all selected companies
            return FindCompaniesAssignedUsers(CompanyIDs);
        }

        /// <summary>
        /// Same fallback as for companies, applied to the properties picker.
        /// </summary>
        protected IEnumerable<User> FindSelectedPropertiesAssignedUsers()
        {
            int[] PropertyIDs = GetSelectedPropertyIDs();

            if (PropertyIDs == null)
            {
                PropertyIDs = MovePropertiesViewModel.RightSideItemsFilterConditions.AllItems.Select(o => o.PropertyID).ToArray();
            }

            // Finds the assigned users for all selected properties
            return FindPropertiesAssignedUsers(PropertyIDs);	
        }

        /// <summary>
        /// Makes one remote ListCompanyAssignedUsers call per ID through RemoteObjects.Invoke, and
        /// FindAssignedUsers merges the results.
        /// </summary>
        protected IEnumerable<User> FindCompaniesAssignedUsers(IEnumerable<int> PropertyIDs)
        {
            return FindAssignedUsers
            (
                PropertyIDs,
                delegate(int sourceID)
                {
                    return RemoteObjects.Invoke
                    (
                        (IAdministration r) =>
                        (
                            // Find the list of users assigned to a given company
                            r.ListCompanyAssignedUsers(sourceID)
                        )
                    );
                }
            );
        }

        /// <summary>
        /// Makes one remote ListPropertyAssignedUsers call per ID, merged the same way.
        /// </summary>
        protected IEnumerable<User> FindPropertiesAssignedUsers(IEnumerable<int> CompanyIDs)
        {
            return FindAssignedUsers
            (
                CompanyIDs,
                delegate(int sourceID)
                {
                    return RemoteObjects.Invoke
                    (
                        (IAdministration r) =>
                        (
                            // Find the list of users assigned to a given property
                            r.ListPropertyAssignedUsers(sourceID)
                        )
                    );
                }
            );
        }

        /// <summary>
        /// Merges lookups into one user per UserIDNo. Example: company 1 returns users 7 and 9 and
        /// company 2 returns 9 and 12, giving three users: 7, 9 and 12. A null ID list or lookup
        /// returns an empty array without calling anything.
        /// </summary>
        private IEnumerable<User> FindAssignedUsers(IEnumerable<int> SourceIDs, Func<int, IEnumerable<User>> LookupFunc)
        {
            if (SourceIDs == null || LookupFunc == null)
            {
                return new User[0];
            }
            var users = new Dictionary<int, User>();
            foreach (int sourceID in SourceIDs)
            {
                foreach (User user in LookupFunc(sourceID))
                {
                    // The first user object seen for an ID is kept, and later duplicates are
                    // dropped.
                    if (!users.ContainsKey(user.UserIDNo))
                    {
                        users.Add(user.UserIDNo, user);
                    }
                }
            }

            // Returns the Values collection of a local dictionary, so no other code can change it
            // afterward.
            return users.Values;
        }

        // OnFilterPageTypeChanged
        protected virtual void OnFilterPageTypeChanged()
        {
            OnPropertyChanged(() => FilterPageType);
        }

        /// <summary>
        /// Refreshes only the member-type command. Overrides can add more CanExecute refreshes that
        /// run whenever IsInitializing changes.
        /// </summary>
        protected virtual void RaiseSelectSecurityUserMemberTypeEvents()
        {
            _SelectSecurityUserMemberTypeCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The window title comes from the SecurityControlPanel resource string.
        /// </summary>
        protected override string GetFormText()
        {
            return ResourceHolder.GetString("SecurityControlPanel");
        }
    }
}
