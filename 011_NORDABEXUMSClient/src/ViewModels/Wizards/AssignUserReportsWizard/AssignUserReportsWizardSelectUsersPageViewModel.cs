/*
 * Runs a wizard page where users are picked per company or per property. A type selector chooses
 * between companies and properties, a second list picks one of them, and a two-pane mover shows
 * unpicked users on the left and picked users on the right. Construction loads the member types,
 * all users keyed by user ID, and the entity list, and it gives each entity an empty pick list in
 * a cache keyed first by member type and then by entity ID. Changing the type reloads the entity
 * list, and changing the entity rebuilds both panes from that cache and from a server query. Moves
 * run through CanMove, Moving and Moved, while counters for initializing, assigning and switching
 * let a guard reject pane edits made outside a rebuild or a move.
 */
using NORDABEX.UMS.Client.Common.Controllers.Admin.Security;
using NORDABEX.UMS.Client.Common.ViewModels.Admin.Security;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Data;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.AssignUserReportsWizard
{
    using Property = NORDABEX.UMS.Shared.Models.Property;
    using Company = NORDABEX.UMS.Shared.Models.Company;
    /// <summary>
    /// The page only moves forward: back and finish are refused, and Next needs at least one picked
    /// user for the current entity.
    /// </summary>
    public class AssignUserReportsWizardSelectUsersPageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// These are counters rather than flags, changed with Interlocked: each true set adds one
        /// and each false set subtracts one, and any value above zero reads as true, so nested sets
        /// stay true until every matching false has run.
        /// </summary>
        private int _IsInitializing;
        private int _IsAssigning;
        private int _IsSwitchingView;

        /// <summary>
        /// AssignLock guards the check-and-set of the assigning counter in Moving and the cache
        /// update in Moved, while SwitchLock is held during a pane rebuild. Each path first takes
        /// and releases the other lock, so a move waits for a running rebuild and a rebuild waits
        /// for a running cache update.
        /// </summary>
        private readonly Object AssignLock = new Object();
        private readonly Object SwitchLock = new Object();

        private ObservableCollection<NORDABEXConstantEntryViewModel> _AllUserTypes;
        private ListCollectionView _CompanyOrCommunityView;
        private ListCollectionView _ComsListView;
        /// <summary>
        /// Holds every user from the server exactly once, keyed by UserIDNo, and both panes are
        /// filled from these same instances.
        /// </summary>
        private readonly Dictionary<int, SelectableUserViewModel> _UsersDictionary;
        /// <summary>
        /// Picks are stored per member type and then per company or property ID. Entries are only
        /// ever added, never replaced, so picks made for one entity survive while another entity or
        /// type is viewed.
        /// </summary>
        private readonly Dictionary<SecurityUserMemberType, Dictionary<int, List<SelectableUserViewModel>>> _UsersToAssign;

        private readonly MoveLeftRightViewModel<SelectableUserViewModel> _MoveMembersViewModel;

        #region events

        public event EventHandler<UnassignedUserFilterEventArgs> UnassignedUserFilter;
        public event EventHandler RequestSourceFilterFocus;

        #endregion
        /// <summary>
        /// Returns the live cached pick list for the current type and entity, so it throws
        /// InvalidOperationException when that pair has no cache entry.
        /// </summary>
        public List<SelectableUserViewModel> SelectedUsers 
        { 
            get
            {
                return GetMembersList(SelectedComOptionEnum, ComSelected);
            }
        }
        public ICollectionView CompanyOrCommunityView { get { return _CompanyOrCommunityView; } }
        public ListCollectionView ComsListView { get { return _ComsListView; } }
        /// <summary>
        /// Reads the ID from the entity list's current item, cast according to the selected type;
        /// None and any other type give 0.
        /// </summary>
        public int ComSelected
        {
            get
            {
                switch (SelectedComOptionEnum)
                {
                    case SecurityUserMemberType.None:
                        break;

                    case SecurityUserMemberType.Company:
                        return ((Company)_ComsListView.CurrentItem).CompanyID;

                    case SecurityUserMemberType.Property:
                        return ((Property)_ComsListView.CurrentItem).PropertyID;

                    default:
                        break;
                }
                return 0;
            }
        }
        /// <summary>
        /// The name of the current type entry; its change notification is raised after every entity
        /// list reload.
        /// </summary>
        public string SelectedComOption { get { return ((NORDABEXConstantEntryViewModel)_CompanyOrCommunityView.CurrentItem).CONST_NAME; } }
        /// <summary>
        /// Parses CONST_VAL of the current type entry as an integer. Text that is not a number
        /// yields None; otherwise the number is converted to SecurityUserMemberType.
        /// </summary>
        public SecurityUserMemberType SelectedComOptionEnum 
        { 
            get
            {
                Int32 value;
                if (!Int32.TryParse(((NORDABEXConstantEntryViewModel)_CompanyOrCommunityView.CurrentItem).CONST_VAL, out value))
                {
                    return SecurityUserMemberType.None;
                }
                return NORDABEX.UMS.SDK.Common.Utils.Extensions.Enums.ToEnum<SecurityUserMemberType>(value);
            }
        }
        public Boolean IsSwitchingView
        {
            get
            {
                return _IsSwitchingView > 0;
            }
            set
            {
                if (value)
                {
                    Interlocked.Increment(ref this._IsSwitchingView);
                }
                else
                {
                    Interlocked.Decrement(ref this._IsSwitchingView);
                }
                OnPropertyChanged(() => IsSwitchingView);
            }
        }
        /// <summary>
        /// Virtual, and it notifies through the overridable OnIsInitializingChanged. While this is
        /// true, CanMove cancels every move.
        /// </summary>
        public virtual Boolean IsInitializing
        {
            get
            {
                return _IsInitializing > 0;
            }
            set
            {
                if (value)
                {
                    Interlocked.Increment(ref this._IsInitializing);
                }
                else
                {
                    Interlocked.Decrement(ref this._IsInitializing);
                }
                this.OnIsInitializingChanged();
            }
        }
        public Boolean IsAssigning 
        {
            get
            {
                return _IsAssigning > 0;
            }
            set
            {
                if (value)
                {
                    Interlocked.Increment(ref this._IsAssigning);
                }
                else
                {
                    Interlocked.Decrement(ref this._IsAssigning);
                }
                OnPropertyChanged(() => IsAssigning);
            }
        }
        public MoveLeftRightViewModel<SelectableUserViewModel> MoveMembersViewModel { get { return _MoveMembersViewModel; } }

        /// <summary>
        /// Handlers, filters and sorts are attached before Initialize, so the first pane rebuild
        /// already sorts by DisplayName and hides filtered users. The server calls in Initialize
        /// run synchronously inside the constructor.
        /// </summary>
        public AssignUserReportsWizardSelectUsersPageViewModel()
        {
            this.Name = ResourceHolder.GetString("AssignUserReportsWizard_SelectUserTitle");
            this.Description = ResourceHolder.GetString("AssignUserReportsWizard_SelectUser");

            _UsersDictionary = new Dictionary<Int32, SelectableUserViewModel>();
            _UsersToAssign = new Dictionary<SecurityUserMemberType, Dictionary<Int32, List<SelectableUserViewModel>>>();

            _MoveMembersViewModel = new MoveLeftRightViewModel<SelectableUserViewModel>();

            // Both panes report collection changes to the same guard, which throws on an add or
            // remove made while neither a rebuild nor a move is running.
            _MoveMembersViewModel.LeftSideItemsFilterConditions.AllItemsCollectionChanged += MoveMembersViewModel_AllItemsCollectionChanged;
            _MoveMembersViewModel.RightSideItemsFilterConditions.AllItemsCollectionChanged += MoveMembersViewModel_AllItemsCollectionChanged;
            // Only the left pane gets this extra filter, which hides admins and any user that an
            // UnassignedUserFilter subscriber marks.
            _MoveMembersViewModel.LeftSideItemsFilterConditions.AdditionalFilter = UnassignedUsers_Filter;
            _MoveMembersViewModel.LeftSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
            _MoveMembersViewModel.RightSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
            _MoveMembersViewModel.CanMove += MoveMembersViewModel_CanMove;
            _MoveMembersViewModel.Moving += MoveMembersViewModel_Moving;
            _MoveMembersViewModel.Moved += MoveMembersViewModel_Moved;

            SecurityHelper.SetupUserFilterConditions(_MoveMembersViewModel.LeftSideItemsFilterConditions, UserFilterConditionsType.FirstAndLastName, SearchWildcard.StartsWith);
            SecurityHelper.SetupUserFilterConditions(_MoveMembersViewModel.RightSideItemsFilterConditions, UserFilterConditionsType.FirstAndLastName, SearchWildcard.StartsWith);

            Initialize();
        }

        /// <summary>
        /// Cancel is always allowed, while finish and going back are never allowed from this page.
        /// </summary>
        protected override Boolean GetCanCancelCore()
        {
            return true;
        }

        protected override Boolean GetCanFinishCore()
        {
            return false;
        }

        protected override Boolean GetCanMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// Counts the cache rather than the pane. RaiseCanMoveNextChanged after each move and the
        /// CanMoveNext notification after each rebuild make the wizard read this again.
        /// </summary>
        protected override Boolean GetCanMoveNextCore()
        {
            if (SelectedUsers.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only a return from a later page reloads the source list; the first activation relies on
        /// the source list loaded during construction.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.MoveBack:
                    Populate();
                    break;

                default:
                    break;
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.MoveBack:
                    break;

                case MoveDirection.MoveNext:
                    break;

                case MoveDirection.None:
                    break;
            }
        }

        /// <summary>
        /// Back validation always fails, consistent with GetCanMoveBackCore.
        /// </summary>
        protected override Boolean ValidateMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// Validation counts the right pane's items, which each rebuild fills from the current
        /// entity's cached picks.
        /// </summary>
        protected override Boolean ValidateMoveNextCore()
        {
            if (MoveMembersViewModel.RightSideItemsFilterConditions.AllItems.Count > 0)
            {
                return true;
            }
            return false;
        }

        protected override Type GetNextPageModelCore()
        {
            return typeof(AssignUserReportsWizardSelectReportMappingsPageViewModel);
        }

        private void Populate()
        {
            PopulateComLists();
        }

        /// <summary>
        /// Order matters here. The type view must exist before PopulateComLists reads the selected
        /// type, and the cache and user dictionaries must be filled before entities are registered
        /// and the panes are built.
        /// </summary>
        private void Initialize()
        {
            InitializeComOptions();
            InitializeComLists();
            InitializeUserLists();
            Populate();
        }

        /// <summary>
        /// Fetches the member types from the server and creates the observable collection through
        /// ThreadingHelper.SyncInvoke. The new view's current item, which is the first type when
        /// any exist, decides which entity list loads next.
        /// </summary>
        private void InitializeComOptions()
        {
            var items = RemoteObjects.Invoke<IAdministration, ModelCollection<Shared.Models.Common.NORDABEXConstantEntry>>(obj => obj.ListSecurityUserMemberTypes())
                        .Select(o => new NORDABEXConstantEntryViewModel(o));

            ThreadingHelper.SyncInvoke<ObservableCollection<NORDABEXConstantEntryViewModel>>(() => _AllUserTypes = new ObservableCollection<NORDABEXConstantEntryViewModel>(items));
            _CompanyOrCommunityView = new ListCollectionView(_AllUserTypes);
            // Subscribed only after the view exists; from then on, choosing another type reloads
            // the entity list and rebuilds the panes.
            _CompanyOrCommunityView.CurrentChanged += CompanyOrCommunityView_CurrentChanged;
        }

        private void InitializeComLists()
        {
            // The Count guard keeps existing picks on a repeat call. Only Company and Property get
            // caches, so GetMembersList throws for every other type.
            if (_UsersToAssign.Count == 0)
            {
                _UsersToAssign.Add(SecurityUserMemberType.Company, new Dictionary<Int32, List<SelectableUserViewModel>>());
                _UsersToAssign.Add(SecurityUserMemberType.Property, new Dictionary<Int32, List<SelectableUserViewModel>>());
            }
        }

        private void InitializeUserLists()
        {
            // The user list is fetched only while the dictionary is empty; a later call with a
            // filled dictionary does nothing.
            if (_UsersDictionary.Count == 0)
            {
                foreach (SelectableUserViewModel selectedUser in RemoteObjects.Invoke<IAdministration, ModelCollection<User>>(obj => obj.ListAllUsers())
                    .Select(o => new SelectableUserViewModel(o)))
                {
                    // When a user ID appears twice, the first view model is kept.
                    if (!_UsersDictionary.ContainsKey(selectedUser.UserIDNo))
                    {
                        _UsersDictionary.Add(selectedUser.UserIDNo, selectedUser);
                    }
                }
            }
        }

        private void PopulateComLists()
        {
            try
            {
                // The old entity view is unhooked before it is replaced, so its CurrentChanged can
                // no longer trigger rebuilds.
                if (_ComsListView != null)
                {
                    _ComsListView.CurrentChanged -= ComsListView_CurrentChanged;
                    _ComsListView = null;
                }
                switch (SelectedComOptionEnum)
                {
                    // Companies come from ICompany and properties from IAdministration. Each
                    // entity not yet in the cache gets an empty pick list, and lists that already
                    // exist keep their picks.
                    case SecurityUserMemberType.Company:

                        var coms = RemoteObjects.Invoke<ICompany, ModelCollection<Company>>(obj => obj.ListCompaniesInfo());

                        _ComsListView = new ListCollectionView(coms);
                        foreach (Company entry in coms)
                        {
                            if (!_UsersToAssign[SecurityUserMemberType.Company].ContainsKey(entry.CompanyID))
                            {
                                _UsersToAssign[SecurityUserMemberType.Company].Add(entry.CompanyID, new List<SelectableUserViewModel>());
                            }
                        }
                        break;

                    case SecurityUserMemberType.Property:
                        var coms1 = RemoteObjects.Invoke<IAdministration, ModelCollection<Property>>(obj => obj.ListAllCommunities());

                        _ComsListView = new ListCollectionView(coms1);
                        foreach (Property entry in coms1)
                        {
                            if (!_UsersToAssign[SecurityUserMemberType.Property].ContainsKey(entry.PropertyID))
                            {
                                _UsersToAssign[SecurityUserMemberType.Property].Add(entry.PropertyID, new List<SelectableUserViewModel>());
                            }
                        }
                        break;

                    default:
                        break;
                }
                // A freshly built view already has a current item and raises no change for it, so
                // the panes are rebuilt here directly; CurrentChanged handles later entity
                // choices.
                _ComsListView.CurrentChanged += ComsListView_CurrentChanged;
                if (_ComsListView.CurrentItem != null)
                {
                    SwitchSourceMemberView(SelectedComOptionEnum, ComSelected);
                }
            }
            finally
            {
                // Raised in finally, so bindings to the entity list and the type name refresh even
                // when loading throws.
                OnPropertyChanged(() => ComsListView);
                OnPropertyChanged(() => SelectedComOption);
            }
        }
        
        /// <summary>
        /// Appends the moved users to the live list returned by GetMembersList, which changes the
        /// cache in place.
        /// </summary>
        private void AssignUsersCore(SecurityUserMemberType securityUserMemberType, int SourceID, IEnumerable<SelectableUserViewModel> Users)
        {
            // Update the internal cache.
            GetMembersList(securityUserMemberType, SourceID).AddRange(Users);
        }
        
        /// <summary>
        /// Removes the moved users from the live cached list for the given type and entity.
        /// </summary>
        private void UnassignUsersCore(SecurityUserMemberType securityUserMemberType, int SourceID, IEnumerable<SelectableUserViewModel> Users)
        {
            // Update the internal cache.
            GetMembersList(securityUserMemberType, SourceID).RemoveRange(Users);
        }
        
        /// <summary>
        /// Looks up the type first and then the entity ID, and returns the stored list itself
        /// rather than a copy. A missing key throws InvalidOperationException naming it; type None
        /// is one example, because it never gets a cache entry.
        /// </summary>
        private List<SelectableUserViewModel> GetMembersList(SecurityUserMemberType securityUserMemberType, Int32 SourceID)
        {
            Dictionary<Int32, List<SelectableUserViewModel>> membersBySource;
            if (!_UsersToAssign.TryGetValue(securityUserMemberType, out membersBySource))
            {
                throw new InvalidOperationException(String.Format("No members cached for Security User Type '{0}'.", securityUserMemberType.ToString()));
            }

            List<SelectableUserViewModel> members;
            if (!membersBySource.TryGetValue(SourceID, out members))
            {
                throw new InvalidOperationException(String.Format("No members cached for source ID '{0}'.", SourceID.ToString()));
            }

            return members;
        }

        /// <summary>
        /// The type and ID are read again at event time, so the rebuild follows the entity that has
        /// just become current.
        /// </summary>
        private void ComsListView_CurrentChanged(object sender, EventArgs e)
        {
            SwitchSourceMemberView(SelectedComOptionEnum, ComSelected);
        }

        private void CompanyOrCommunityView_CurrentChanged(object sender, EventArgs e)
        {
            PopulateComLists();
        }

        private void MoveMembersViewModel_AllItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are checked; every other action passes without a check.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    // In the case of an assignment or unassignment, the view is actually modified behind the scenes so
                    // this check ensures that the view is not modified (e.g. by a navigation from the view) outside of a reassignment.
                    if (!IsSwitchingView && !IsAssigning)
                    {
                        throw new System.InvalidOperationException("View cannot be modified externally.");
                    }
                    break;
            }
        }

        /// <summary>
        /// Cancels when a move is running or the page is initializing. The second IsAssigning read,
        /// taken under AssignLock, catches a Moving step that set the counter after the first read.
        /// </summary>
        private void MoveMembersViewModel_CanMove(object sender, CancelEventArgs e)
        {
            // If, otherwise, another thread is already in the process of performing a move,
            // cancel this move IMMEDIATELY to intelligently avoid a deadlock.
            if (this.IsAssigning)
            {
                e.Cancel = true;
                return;
            }

            // This line is reached only when no move is running, so the initializing flag alone
            // decides Cancel here.
            e.Cancel = this.IsInitializing;

            if (!e.Cancel)
            {
                lock (AssignLock)
                {
                    if (this.IsAssigning)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// The check and the increment happen together under AssignLock, so only one Moving call
        /// can pass until a Moved handler lowers the counter again. A cancelled move never raises
        /// the counter.
        /// </summary>
        private void MoveMembersViewModel_Moving(object sender, CancelEventArgs e)
        {
            // If, otherwise, another thread is already in the process of performing a move,
            // cancel this move IMMEDIATELY to intelligently avoid a deadlock.
            if (this.IsAssigning)
            {
                e.Cancel = true;
                return;
            }

            // Mark the view model as being in the process of moving.
            lock (AssignLock)
            {
                // Check one more time.
                if (this.IsAssigning)
                {
                    e.Cancel = true;
                    return;
                }

                this.IsAssigning = true;
            }
        }

        /// <summary>
        /// Left directions remove the moved users from the current entity's picks and right
        /// directions add them; any other direction throws NotSupportedException.
        /// </summary>
        private void MoveMembersViewModel_Moved(object sender, MoveLeftRightEventArgs<IEnumerable<SelectableUserViewModel>> e)
        {
            switch (e.Direction)
            {
                case MoveLeftRightDirection.MoveLeft:
                case MoveLeftRightDirection.MoveLeftAll:
                    this.OnMoveMembersLeft(e);
                    break;

                case MoveLeftRightDirection.MoveRight:
                case MoveLeftRightDirection.MoveRightAll:
                    this.OnMoveMembersRight(e);
                    break;

                default:
                    throw new NotSupportedException(e.Direction.ToString());
            }
        }

        private void OnMoveMembersRight(NORDABEX.UMS.SDK.Common.EventArgs<IEnumerable<SelectableUserViewModel>> e)
        {
            // Taking SwitchLock and releasing it at once blocks only while a rebuild holds it. The
            // cache update then targets whichever entity is current at that moment.
            var sourceObj = this.SwitchLock;
            lock (sourceObj)
            {
                // Wait for any view switch in progress to complete.
            }
            sourceObj = this.AssignLock;
            lock (sourceObj)
            {
                try
                {
                    AssignUsersCore(SelectedComOptionEnum, ComSelected, e.Value);
                }
                finally
                {
                    // Indicate that the move has completed.
                    this.IsAssigning = false;
                    // Next's enabled state depends on the pick count that has just changed.
                    // Lowering the counter in finally means a failed update does not leave later
                    // moves cancelled.
                    RaiseCanMoveNextChanged();
                }
            }
        }

        /// <summary>
        /// Mirrors OnMoveMembersRight, except that the moved users are removed from the cached
        /// picks instead of added.
        /// </summary>
        private void OnMoveMembersLeft(NORDABEX.UMS.SDK.Common.EventArgs<IEnumerable<SelectableUserViewModel>> e)
        {
            var sourceObj = this.SwitchLock;
            lock (sourceObj)
            {
                // Wait for any view switch in progress to complete.
            }
            sourceObj = this.AssignLock;
            lock (sourceObj)
            {
                try
                {
                    UnassignUsersCore(SelectedComOptionEnum, ComSelected, e.Value);
                }
                finally
                {
                    // Lowered in finally, as in the right-hand move, so a failed removal still
                    // lets later moves and rebuilds run.
                    this.IsAssigning = false;
                    RaiseCanMoveNextChanged();
                }
            }
        }

        /// <summary>
        /// Items that are not users, and admin users, are always hidden. Every other user shows
        /// unless a subscriber sets IsFiltered.
        /// </summary>
        private Boolean UnassignedUsers_Filter(Object Item)
        {
            var User = Item as SelectableUserViewModel;
            if (User == null)
            {
                return false;
            }
            if (User.IsAdmin)
            {
                return false;
            }
            return DoUnassignedUserFilter(User);
        }

        /// <summary>
        /// With no subscriber, IsFiltered stays false and the user shows. With several subscribers
        /// they share one args object, so the last one to set IsFiltered decides.
        /// </summary>
        private Boolean DoUnassignedUserFilter(UserViewModel User)
        {
            var handler = UnassignedUserFilter;
            var e = new UnassignedUserFilterEventArgs(User);
            if (handler != null)
            {
                handler(this, e);
            }
            return !e.IsFiltered;
        }

        protected virtual void OnIsInitializingChanged()
        {
            this.OnPropertyChanged(() => IsInitializing);
        }
        
        /// <summary>
        /// Asks the server on every call for the users tied to the given company or property; any
        /// other type returns all users. The result only narrows the left pane.
        /// </summary>
        private IEnumerable<SelectableUserViewModel> GetUsersForFilter(int sourceID)
        {
            switch (SelectedComOptionEnum)
            {
                case SecurityUserMemberType.Company:
                    return RemoteObjects.Invoke<IAdministration, IEnumerable<SelectableUserViewModel>>(obj => obj.ListCompanyAssignedUsers(sourceID)
                        .Select(o => new SelectableUserViewModel(o)));

                case SecurityUserMemberType.Property:
                    return RemoteObjects.Invoke<IAdministration, IEnumerable<SelectableUserViewModel>>(obj => obj.ListPropertyAssignedUsers(sourceID)
                        .Select(o => new SelectableUserViewModel(o)));

                default:
                    return RemoteObjects.Invoke<IAdministration, ModelCollection<User>>(obj => obj.ListAllUsers())
                        .Select(o => new SelectableUserViewModel(o));
            }
        }
        
        /// <summary>
        /// Rebuilds both panes for one entity. Users whose IDs are in the cached picks go right,
        /// and the remaining users go left only if the server also lists them for that entity; each
        /// pane is then filtered and pointed at its first item.
        /// </summary>
        private void SwitchSourceMemberView(SecurityUserMemberType securityUserMemberType, Int32 sourceID)
        {
            var sourceObj = this.AssignLock;
            lock (sourceObj)
            {
                // Wait for any move in progress to complete.
            }
            sourceObj = this.SwitchLock;
            lock (sourceObj)
            {
                // The switching counter is raised before clearing, so the collection-change guard
                // accepts the clears and adds that follow.
                this.IsSwitchingView = true;
                try
                {
                    MoveMembersViewModel.RightSideItemsFilterConditions.ClearItems();
                    MoveMembersViewModel.LeftSideItemsFilterConditions.ClearItems();

                    List<SelectableUserViewModel> Selected = GetMembersList(securityUserMemberType, sourceID);
                    var MembersIDList = Selected.Select(o => o.UserIDNo).ToArray();
                    // For example, with users 1, 2, 3 and 4, cached picks [2] and server users [1,
                    // 2, 3], the right pane holds 2 and the left holds 1 and 3. User 4 appears in
                    // neither pane.
                    var righUsers = _UsersDictionary.Where(o => MembersIDList.Contains(o.Value.UserIDNo)).Select(o => o.Value);
                    var lefUsers = _UsersDictionary.Where(o => !MembersIDList.Contains(o.Value.UserIDNo)).Select(o => o.Value);

                    // righUsers and lefUsers are deferred queries that run when AddRange
                    // enumerates them below. The left query compares each candidate against this
                    // server result.
                    var usersforSelecteCom = GetUsersForFilter(sourceID);
                    lefUsers = lefUsers.Where(a => usersforSelecteCom.Any(x => x.UserIDNo == a.UserIDNo));

                    // Items are added inside DeferUpdate and the filter is applied once
                    // afterwards. On the left, ApplyFilter also runs the unassigned-user filter.
                    using (MoveMembersViewModel.RightSideItemsFilterConditions.DeferUpdate())
                    {
                        MoveMembersViewModel.RightSideItemsFilterConditions.AllItems.AddRange(righUsers);
                    }
                    MoveMembersViewModel.RightSideItemsFilterConditions.ApplyFilter();

                    using (MoveMembersViewModel.LeftSideItemsFilterConditions.DeferUpdate())
                    {
                        MoveMembersViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(lefUsers);
                    }
                    MoveMembersViewModel.LeftSideItemsFilterConditions.ApplyFilter();

                    // A pane whose view still shows items after filtering gets its first item made
                    // current; an empty pane is left alone.
                    if (MoveMembersViewModel.RightSideItemsFilterConditions.AllItemsView.Cast<UserViewModel>().Count() > 0)
                    {
                        MoveMembersViewModel.RightSideItemsFilterConditions.AllItemsView.MoveCurrentToFirst();
                    }
                    if (MoveMembersViewModel.LeftSideItemsFilterConditions.AllItemsView.Cast<UserViewModel>().Count() > 0)
                    {
                        MoveMembersViewModel.LeftSideItemsFilterConditions.AllItemsView.MoveCurrentToFirst();
                    }
                }
                finally
                {
                    // Lowered in finally, so a failed load does not leave the guard accepting
                    // outside edits. CanMoveNext is announced because the new entity's pick count
                    // may differ.
                    this.IsSwitchingView = false;
                    this.OnPropertyChanged(() => this.MoveMembersViewModel);
                    this.OnPropertyChanged(() => this.CanMoveNext);
                }
            }
        }


        /// <summary>
        /// Created once for each user the left-pane filter checks; a handler sets IsFiltered to
        /// hide that user.
        /// </summary>
        public class UnassignedUserFilterEventArgs : EventArgs
        {
            public UserViewModel User { get; private set; } 
            public Boolean IsFiltered { get; set; }


            public UnassignedUserFilterEventArgs(UserViewModel User)
            {
                this.User = User;
            }
        }
    }
}
