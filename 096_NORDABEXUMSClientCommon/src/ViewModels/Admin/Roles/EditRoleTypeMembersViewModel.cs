/*
 * Edits which users belong to one role separately for each source in a set keyed by T, keeping
 * every source's working member list in memory. The two-sided move view shows the selected
 * source's members on the right and the remaining users on the left. Initialization clears all
 * caches and asks the host, through events, for users, sources and the member records of the role
 * and of an optional clone-source role. Moves and cloning edit the cached lists in place, and
 * selecting a source rebuilds both sides from the cache. GetSourceMembers and
 * GetChangedSourceMembers turn the cache into UserRole collections per source. Three lock objects
 * and two counting flags keep initializing, assigning and view switching from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Controllers.Admin.Security;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Presentation;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Admin.Security;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Roles {
	/// <summary>
	/// T is the type of each source's ModelID and serves as the key of the per-source dictionaries,
	/// so sources with equal IDs are treated as one source.
	/// </summary>
	public class EditRoleTypeMembersViewModel<T> : EditRoleViewModelBase where T : struct, IConvertible {
		#region Events

		/// <summary>
		/// Raised once per initialization, after the source list is cleared, so the host can
		/// configure filtering of the source list.
		/// </summary>
		public event EventHandler<SetupSourceFilterConditionsEventArgs> SetupSourceFilterConditions;

		/// <summary>
		/// The host must set Items on the args; if Items is left null, no sources are loaded.
		/// </summary>
		public event EventHandler<ReadPrepopulateItemsEventArgs> ReadPrepopulateItems;

		/// <summary>
		/// Raised up to twice per source during initialization: once for the active role (only when
		/// its RoleID is above zero) and once for the clone source role.
		/// </summary>
		public event EventHandler<ReadMembersEventArgs> ReadMembers;

		/// <summary>
		/// Raised for each UserRole put into the results of GetSourceMembers and
		/// GetChangedSourceMembers, with the ID of the source it belongs to.
		/// </summary>
		public event EventHandler<GetUserRoleEventArgs> GetUserRole;

		/// <summary>
		/// A handler that leaves SelectableItem null drops that source from the clone destinations.
		/// </summary>
		public event EventHandler<CreateSelectableSourceItemEventArgs> CreateSelectableSourceItem;

		/// <summary>
		/// If no window is supplied, the clone command does nothing.
		/// </summary>
		public event EventHandler<CreateCloneWindowEventArgs> CreateCloneWindow;

		/// <summary>
		/// Setting IsFiltered to true hides the user on the unassigned side.
		/// </summary>
		public event EventHandler<UnassignedUserFilterEventArgs> UnassignedUserFilter;

		public event EventHandler RequestSourceFilterFocus;
		#endregion

		private readonly object InitializeLock = new object();
		private readonly object AssignLock = new object();
		private readonly object SwitchLock = new object();

		/// <summary>
		/// These are counters rather than booleans, so nested true/false pairs keep the flag set
		/// until the outermost pair resets it; Interlocked keeps the counts consistent across
		/// threads.
		/// </summary>
		private int _IsAssigning;
		private int _IsSwitchingView;

		/// <summary>
		/// Every loaded user, keyed by UserIDNo, with one view model per ID; the first user seen
		/// for an ID wins. All member lists and both move sides hold these same instances.
		/// </summary>
		private readonly Dictionary<int, SelectableUserViewModel> UsersDictionary;
		/// <summary>
		/// Per source, the UserRole records already stored for the active role, keyed by UserIDNo;
		/// filled only when the role has a RoleID above zero.
		/// </summary>
		private readonly Dictionary<T, Dictionary<int, UserRole>> ExistingMembersCacheDictionary;
		/// <summary>
		/// Per source, the current working membership; moves and cloning change these lists in
		/// place.
		/// </summary>
		private readonly Dictionary<T, List<SelectableUserViewModel>> MembersDictionary;

		private readonly ObservableCollectionFilterConditionsViewModel<IModelIdentifier<T>> _SourcesFilterConditions;
		private readonly MoveLeftRightViewModel<SelectableUserViewModel> _MoveMembersViewModel;

		private readonly DelegateCommand _CloneUsersCommand;
		private readonly DelegateCommand _RequestSourceFilterFocusCommand;

		#region Properties

		/// <summary>
		/// Each true must be paired with a false: two trues followed by one false leave the count
		/// at 1 and the property still true.
		/// </summary>
		public bool IsAssigning {
			get { return _IsAssigning > 0; }
			set {
				if (value) {
					Interlocked.Increment(ref _IsAssigning);
				} else {
					Interlocked.Decrement(ref _IsAssigning);
				}

				OnPropertyChanged(() => IsAssigning);
			}
		}

		public bool IsSwitchingView {
			get { return _IsSwitchingView > 0; }
			set {
				if (value) {
					Interlocked.Increment(ref _IsSwitchingView);
				} else {
					Interlocked.Decrement(ref _IsSwitchingView);
				}

				OnPropertyChanged(() => IsSwitchingView);
			}
		}

		public ObservableCollectionFilterConditionsViewModel<IModelIdentifier<T>> SourcesFilterConditions {
			get { return _SourcesFilterConditions; }
		}

		public IEnumerable<IModelIdentifier<T>> AllSources {
			get { return SourcesFilterConditions.AllItems; }
		}

		public ICollectionView AllSourcesView {
			get { return SourcesFilterConditions.AllItemsView; }
		}

		/// <summary>
		/// Setting this raises SelectedItemChanged on the filter conditions, which switches the
		/// member view to the new source.
		/// </summary>
		public IModelIdentifier<T> SelectedSource {
			get { return SourcesFilterConditions.SelectedItem; }
			set { SourcesFilterConditions.SelectedItem = value; }
		}

		public MoveLeftRightViewModel<SelectableUserViewModel> MoveMembersViewModel {
			get { return _MoveMembersViewModel; }
		}

		/// <summary>
		/// The right side of the move view holds the selected source's members.
		/// </summary>
		public MultiSelectObservableCollectionFilterConditionsViewModel<SelectableUserViewModel> MembersFilterConditions {
			get { return MoveMembersViewModel.RightSideItemsFilterConditions; }
		}

		/// <summary>
		/// The left side holds the users who are not members of the selected source.
		/// </summary>
		public MultiSelectObservableCollectionFilterConditionsViewModel<SelectableUserViewModel> UnassignedUsersFilterConditions {
			get { return MoveMembersViewModel.LeftSideItemsFilterConditions; }
		}

		public ICommand CloneUsersCommand {
			get { return _CloneUsersCommand; }
		}

		public ICommand RequestSourceFilterFocusCommand {
			get { return _RequestSourceFilterFocusCommand; }
		}

		#endregion
		#region Constructor

		public EditRoleTypeMembersViewModel() {
			UsersDictionary = new Dictionary<int, SelectableUserViewModel>();
			ExistingMembersCacheDictionary = new Dictionary<T, Dictionary<int, UserRole>>();
			MembersDictionary = new Dictionary<T, List<SelectableUserViewModel>>();

			_CloneUsersCommand = new DelegateCommand(DoCloneUsersCommand, CanDoCloneUsersCommand);
			_RequestSourceFilterFocusCommand = new DelegateCommand(DoRequestSourceFilterFocusCommand, CanDoRequestSourceFilterFocusCommand);

			_SourcesFilterConditions = new ObservableCollectionFilterConditionsViewModel<IModelIdentifier<T>>();
			_SourcesFilterConditions.SelectedItemChanged += SourcesFilterConditions_SelectedItemChanged;
			_SourcesFilterConditions.AllItemsCollectionChanged += SourcesFilterConditions_AllItemsCollectionChanged;

			_MoveMembersViewModel = new MoveLeftRightViewModel<SelectableUserViewModel>();
			// Both sides reject adds and removes unless a view switch or an assignment is in
			// progress.
			_MoveMembersViewModel.LeftSideItemsFilterConditions.AllItemsCollectionChanged += MoveMembersViewModel_AllItemsCollectionChanged;
			_MoveMembersViewModel.RightSideItemsFilterConditions.AllItemsCollectionChanged += MoveMembersViewModel_AllItemsCollectionChanged;
			// Hides non-user items, admins and host-filtered users on the unassigned side only.
			_MoveMembersViewModel.LeftSideItemsFilterConditions.AdditionalFilter = UnassignedUsers_Filter;
			_MoveMembersViewModel.LeftSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
			_MoveMembersViewModel.RightSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
			_MoveMembersViewModel.CanMove += MoveMembersViewModel_CanMove;
			_MoveMembersViewModel.Moving += MoveMembersViewModel_Moving;
			_MoveMembersViewModel.Moved += MoveMembersViewModel_Moved;

			// Both sides filter by display name, with the wildcard on both sides of the search
			// text.
			SecurityHelper.SetupUserFilterConditions(_MoveMembersViewModel.LeftSideItemsFilterConditions, UserFilterConditionsType.DisplayName, ControlEnumerations.SearchWildcard.BothSides);
			SecurityHelper.SetupUserFilterConditions(_MoveMembersViewModel.RightSideItemsFilterConditions, UserFilterConditionsType.DisplayName, ControlEnumerations.SearchWildcard.BothSides);
		}
		#endregion


		#region Event Handlers

		private void SourcesFilterConditions_SelectedItemChanged(object sender, EventArgs e) {
			OnPropertyChanged(() => SelectedSource);

			// A null selection clears both sides.
			SwitchSourceMemberView(SelectedSource);
		}

		/// <summary>
		/// Sources may be added or removed only while IsInitializing is true; other actions such as
		/// Reset pass unchecked.
		/// </summary>
		private void SourcesFilterConditions_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			switch (e.Action) {
				case NotifyCollectionChangedAction.Add:
				case NotifyCollectionChangedAction.Remove:
					if (!IsInitializing) {
						throw new InvalidOperationException("Source items cannot be modified externally.");
					}
					break;
			}
		}

		/// <summary>
		/// Adds and removes on either side are allowed only while SwitchSourceMemberView runs or a
		/// move has set IsAssigning in Moving; any other change throws.
		/// </summary>
		private void MoveMembersViewModel_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			switch (e.Action) {
				case NotifyCollectionChangedAction.Add:
				case NotifyCollectionChangedAction.Remove:
					if (!IsSwitchingView && !IsAssigning) {
						throw new InvalidOperationException("View cannot be modified externally.");
					}
					break;
			}
		}

		/// <summary>
		/// The first check runs without the lock so the common busy case returns quickly, and the
		/// check under AssignLock catches an assignment that starts in between.
		/// </summary>
		private void MoveMembersViewModel_CanMove(object sender, CancelEventArgs e) {
			if (IsAssigning) {
				e.Cancel = true;
				return;
			}

			e.Cancel = ActiveRole == null || IsInitializing || SelectedSource == null;
			if (e.Cancel) {
				return;
			}

			lock (AssignLock) {
				if (IsAssigning) {
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Checking and setting IsAssigning under AssignLock lets only one move start at a time;
		/// the flag is cleared in the finally of OnMoveMembersRight or OnMoveMembersLeft.
		/// </summary>
		private void MoveMembersViewModel_Moving(object sender, CancelEventArgs e) {
			if (IsAssigning) {
				e.Cancel = true;
				return;
			}

			lock (AssignLock) {
				if (IsAssigning) {
					e.Cancel = true;
					return;
				}

				IsAssigning = true;
			}
		}

		/// <summary>
		/// Right and AllRight add the moved users to the selected source's list; Left and AllLeft
		/// remove them.
		/// </summary>
		private void MoveMembersViewModel_Moved(object sender, MoveLeftRightEventArgs<IEnumerable<SelectableUserViewModel>> e) {
			switch (e.Direction) {
				case MoveLeftRightDirection.Right:
				case MoveLeftRightDirection.AllRight:
					OnMoveMembersRight(e);
					break;
				case MoveLeftRightDirection.Left:
				case MoveLeftRightDirection.AllLeft:
					OnMoveMembersLeft(e);
					break;
				default:
					throw new NotSupportedException(e.Direction.ToString());
			}
		}

		private void OnMoveMembersRight(EventArgs<IEnumerable<SelectableUserViewModel>> e) {
			// Taking and releasing SwitchLock with an empty body waits for any view switch in
			// progress to finish before the member list is changed.
			lock (SwitchLock) {
			}

			lock (AssignLock) {
				IModelIdentifier<T> temp1 = SelectedSource;
				if (temp1 == null) {
					return;
				}

				try {
					// The moved users are appended to the cached list of the source selected at
					// this moment.
					AssignUsersCore(temp1.ModelID, e.Value);
				} finally {
					IsAssigning = false;
				}
			}
		}

		private void OnMoveMembersLeft(EventArgs<IEnumerable<SelectableUserViewModel>> e) {
			lock (SwitchLock) {
			}

			lock (AssignLock) {
				IModelIdentifier<T> temp1 = SelectedSource;
				if (temp1 == null) {
					return;
				}

				try {
					UnassignUsersCore(temp1.ModelID, e.Value);
				} finally {
					IsAssigning = false;
				}
			}
		}

		/// <summary>
		/// Returns true to show the item; an item that is not a SelectableUserViewModel, or that is
		/// an admin, is always hidden.
		/// </summary>
		private bool UnassignedUsers_Filter(object Item) {
			SelectableUserViewModel o = Item as SelectableUserViewModel;
			if (o == null) {
				return false;
			}

			if (o.IsAdmin) {
				return false;
			}

			return DoUnassignedUserFilter(o);
		}
		#endregion

		/// <summary>
		/// Builds each source's full membership from MembersDictionary, reusing the stored record
		/// for a user when one is cached and creating a new record for the active role otherwise.
		/// Example: cached users 5 and 7, member list [5, 9] gives the stored record for 5 and a
		/// new record for 9, while 7 is left out. With no active role it returns an empty
		/// dictionary.
		/// </summary>
		public IDictionary<T, ModelCollection<UserRole>> GetSourceMembers() {
			// The empty lock waits for any assignment in progress before the cache is read.
			lock (AssignLock) {
			}

			lock (InitializeLock) {
				RoleViewModel role = ActiveRole;
				if (role == null) {
					return new Dictionary<T, ModelCollection<UserRole>>();
				}

				Dictionary<T, ModelCollection<UserRole>> ReturnValue = new Dictionary<T, ModelCollection<UserRole>>();
				foreach (KeyValuePair<T, List<SelectableUserViewModel>> temp1 in MembersDictionary) {
					Dictionary<int, UserRole> ExistingMembers;
					if (!ExistingMembersCacheDictionary.TryGetValue(temp1.Key, out ExistingMembers)) {
						ExistingMembers = null;
					}

					ModelCollection<UserRole> userRoles = new ModelCollection<UserRole>();
					foreach (SelectableUserViewModel userViewModel in temp1.Value) {
						UserRole UserRole;
						if (ExistingMembers == null || !ExistingMembers.TryGetValue(userViewModel.UserIDNo, out UserRole)) {
							UserRole = null;
						}

						if (UserRole == null) {
							// New records carry the active role's ID and the current AccessManager
							// user as the one who altered them.
							UserRole = new UserRole {User = userViewModel.Model, RoleID = role.RoleID, UserAltered = new User() {UserIDNo = AccessManager.UserIDNo}};
						}

						DoGetUserRole(temp1.Key, UserRole);
						userRoles.Add(UserRole);
					}

					ReturnValue.Add(temp1.Key, userRoles);
				}

				return ReturnValue;
			}
		}

		/// <summary>
		/// Returns only the differences per source: new records for members with no stored record,
		/// and stored records for users who are no longer members. Example: cached users 5 and 7,
		/// member list [5, 9] gives a new record for 9 and the stored record for 7, while 5 is left
		/// out. Sources are visited in source-list order, and sources without a member list are
		/// skipped.
		/// </summary>
		public IDictionary<T, ModelCollection<UserRole>> GetChangedSourceMembers() {
			lock (AssignLock) {
			}

			lock (InitializeLock) {
				RoleViewModel role = ActiveRole;
				if (role == null) {
					return new Dictionary<T, ModelCollection<UserRole>>();
				}

				Dictionary<T, ModelCollection<UserRole>> ReturnValue = new Dictionary<T, ModelCollection<UserRole>>();
				foreach (IModelIdentifier<T> source in AllSources) {
					List<SelectableUserViewModel> members;
					if (!MembersDictionary.TryGetValue(source.ModelID, out members)) {
						continue;
					}

					Dictionary<int, UserRole> ExistingMembers;
					if (!ExistingMembersCacheDictionary.TryGetValue(source.ModelID, out ExistingMembers)) {
						ExistingMembers = null;
					}

					ModelCollection<UserRole> userRoles = new ModelCollection<UserRole>();
					// Keeps a user who appears more than once in the member list from producing
					// more than one record.
					Dictionary<int, SelectableUserViewModel> processedDictionary = new Dictionary<int, SelectableUserViewModel>();
					foreach (SelectableUserViewModel member in members) {
						if (!processedDictionary.ContainsKey(member.UserIDNo)) {
							if (ExistingMembers == null || !ExistingMembers.ContainsKey(member.UserIDNo)) {
								UserRole UserRole = new UserRole {User = member.Model, RoleID = role.RoleID, UserAltered = new User() {UserIDNo = AccessManager.UserIDNo}};
								DoGetUserRole(source.ModelID, UserRole);
								userRoles.Add(UserRole);
							}

							processedDictionary.Add(member.UserIDNo, member);
						}
					}

					// Only users loaded in UsersDictionary are checked here, so a stored record
					// whose user was not loaded is never returned as removed.
					if (ExistingMembers != null) {
						foreach (SelectableUserViewModel user in UsersDictionary.Values) {
							UserRole UserRole;
							if (!processedDictionary.ContainsKey(user.UserIDNo) && ExistingMembers.TryGetValue(user.UserIDNo, out UserRole)) {
								DoGetUserRole(source.ModelID, UserRole);
								userRoles.Add(UserRole);
							}
						}
					}

					ReturnValue.Add(source.ModelID, userRoles);
				}

				return ReturnValue;
			}
		}

		protected override void OnActiveRoleChanged() {
			base.OnActiveRoleChanged();
		}

		protected override void OnIsInitializingChanged() {
			base.OnIsInitializingChanged();
		}

		/// <summary>
		/// Requires ActiveRole and throws without it. Every cache is cleared before reloading, so
		/// calling this again replaces all previous state and discards unsaved edits.
		/// </summary>
		protected override void InitializeCore(PrePopulateEditRole Prepopulate) {
			base.InitializeCore(Prepopulate);

			lock (InitializeLock) {
				RoleViewModel role = ActiveRole;
				if (role == null) {
					throw new InvalidOperationException("ActiveRole has not been set.");
				}

				UsersDictionary.Clear();
				SourcesFilterConditions.ClearItems();
				MembersDictionary.Clear();
				ExistingMembersCacheDictionary.Clear();

				DoSetupSourceFilterConditions(_SourcesFilterConditions);

				// Duplicate user IDs in the prepopulate data are ignored after the first.
				foreach (User user in Prepopulate.Users) {
					if (!UsersDictionary.ContainsKey(user.UserIDNo)) {
						UsersDictionary.Add(user.UserIDNo, new SelectableUserViewModel(user));
					}
				}

				using (SourcesFilterConditions.DeferUpdate()) {
					IEnumerable<IModelIdentifier<T>> sources = DoReadPrepopulateItems(Prepopulate);
					if (sources != null) {
						foreach (IModelIdentifier<T> group in sources) {
							// A source whose ID was already loaded is skipped entirely, including
							// its entry in the source list.
							if (!MembersDictionary.ContainsKey(group.ModelID)) {
								List<SelectableUserViewModel> members = new List<SelectableUserViewModel>();
								Dictionary<int, SelectableUserViewModel> processedDictionary = new Dictionary<int, SelectableUserViewModel>();
								// A role with RoleID zero or below has no stored members, so only
								// the clone source can seed its list.
								if (role.RoleID > 0) {
									IEnumerable<UserRole> userRoles = DoReadMembers(role.RoleID, group.ModelID);
									if (userRoles != null) {
										foreach (UserRole userRole in userRoles) {
											if (userRole.User != null && !processedDictionary.ContainsKey(userRole.User.UserIDNo)) {
												Dictionary<int, UserRole> existingMembers;
												if (!ExistingMembersCacheDictionary.TryGetValue(group.ModelID, out existingMembers)) {
													existingMembers = new Dictionary<int, UserRole>();
													ExistingMembersCacheDictionary.Add(group.ModelID, existingMembers);
												}

												if (!existingMembers.ContainsKey(userRole.User.UserIDNo)) {
													// The stored record is cached even when its user is
													// not loaded, but only loaded users become members.
													existingMembers.Add(userRole.User.UserIDNo, userRole);

													SelectableUserViewModel User;
													if (UsersDictionary.TryGetValue(userRole.User.UserIDNo, out User)) {
														members.Add(User);
														processedDictionary.Add(User.UserIDNo, User);
													}
												}
											}
										}
									}
								}

								// Clone-source members are added after the role's own members,
								// skipping duplicates, so the list is their union. Example: role
								// members 5 and 7 plus clone members 7 and 9 give [5, 7, 9] with
								// only 5 and 7 cached. Clone-only users therefore show up as new
								// in GetChangedSourceMembers.
								RoleViewModel cloneSource = CloneSource;
								if (cloneSource != null) {
									IEnumerable<UserRole> userRoles = DoReadMembers(cloneSource.RoleID, group.ModelID);
									if (userRoles != null) {
										foreach (UserRole userRole in userRoles) {
											if (userRole.User != null && !processedDictionary.ContainsKey(userRole.User.UserIDNo)) {
												SelectableUserViewModel User;
												if (UsersDictionary.TryGetValue(userRole.User.UserIDNo, out User)) {
													members.Add(User);
													processedDictionary.Add(User.UserIDNo, User);
												}
											}
										}
									}
								}

								MembersDictionary.Add(group.ModelID, members);
								// This add is accepted only while IsInitializing is true, because
								// of the AllItemsCollectionChanged guard.
								SourcesFilterConditions.AllItems.Add(group);
							}
						}
					}
				}

				SourcesFilterConditions.ApplyFilter();

				// The first source in the filtered and sorted view is shown first and made
				// current.
				IModelIdentifier<T> firstSource = AllSourcesView.Cast<IModelIdentifier<T>>().FirstOrDefault();
				if (firstSource != null) {
					SwitchSourceMemberView(firstSource);
					AllSourcesView.MoveCurrentToFirst();
				}
			}
		}

		/// <summary>
		/// Replaces the members of the sources picked in a modal dialog with a copy of the selected
		/// source's members.
		/// </summary>
		private void DoCloneUsersCommand() {
			if (!CanDoCloneUsersCommand()) {
				return;
			}

			IModelIdentifier<T> selectedSource = SelectedSource;
			if (selectedSource == null) {
				return;
			}

			try {
				List<ISelectableModelIdentifier<T>> destinations = new List<ISelectableModelIdentifier<T>>();
				foreach (IModelIdentifier<T> item in AllSources) {
					// The selected source is never offered as a destination, so the visible sides
					// stay correct after the copy without a view switch.
					if (!item.Equals(selectedSource)) {
						ISelectableModelIdentifier<T> selectableItem = DoCreateSelectableSourceItem(item);
						if (selectableItem != null) {
							destinations.Add(selectableItem);
						}
					}
				}

				if (destinations.Count == 0) {
					return;
				}

				NordabexWindow window = DoCreateCloneWindow();
				if (window == null) {
					return;
				}

				ISelectableModelIdentifier<T>[] selectedDestinations = null;
				CloneRoleUsersViewModel<T> viewModel = new CloneRoleUsersViewModel<T>(selectedSource, destinations);
				try {
					SetWindowOwner(window);
					window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
					window.ViewModel = viewModel;
					bool? temp1 = window.ShowDialog();
					// Only an explicit true dialog result applies the copy; false or null leaves
					// every list unchanged.
					if (temp1.HasValue && temp1.Value) {
						selectedDestinations = viewModel.SelectedDestinations.ToArray();
					}
				} finally {
					// The window and view model are disposed even if showing the dialog throws.
					window.Dispose();
					viewModel.Dispose();
				}

				if (selectedDestinations != null) {
					lock (AssignLock) {
						List<SelectableUserViewModel> selectedSourceMembersList = GetMembersList(selectedSource.ModelID);
						foreach (ISelectableModelIdentifier<T> selectableItem in selectedDestinations) {
							List<SelectableUserViewModel> members = GetMembersList(selectableItem.ModelID);
							// Each destination list gets its own copy of the members, so later
							// moves on one source do not change the others.
							members.Clear();
							members.AddRange(selectedSourceMembersList);
						}
					}
				}
			} catch (FacadeException fe) {
				this.ShowMessageBox(fe);
			} catch (Exception ex) {
				this.ShowMessageBox(ex);
			}
		}

		private bool CanDoCloneUsersCommand() {
			// Cloning needs at least one other source to copy to.
			return ActiveRole != null && !IsInitializing && SelectedSource != null && AllSources.Count() > 1;
		}

		private void AssignUsersCore(T SourceID, IEnumerable<SelectableUserViewModel> Users) {
			// Throws InvalidOperationException if the source has no cached list.
			List<SelectableUserViewModel> temp1 = GetMembersList(SourceID);
			temp1.AddRange(Users);
		}

		private void UnassignUsersCore(T SourceID, IEnumerable<SelectableUserViewModel> Users) {
			List<SelectableUserViewModel> temp1 = GetMembersList(SourceID);
			temp1.RemoveRange(Users);
		}

		/// <summary>
		/// Rebuilds both sides from the cached list of the given source. Example: users 1, 2 and 3
		/// with member list [2] put 2 on the right and 1 and 3 on the left.
		/// </summary>
		private void SwitchSourceMemberView(IModelIdentifier<T> Source) {
			// The empty lock waits for any assignment in progress before the sides are rebuilt.
			lock (AssignLock) {
			}

			lock (SwitchLock) {
				// The flag lets the guard accept the clears and adds below, and the finally resets
				// it even on an early return or an exception.
				IsSwitchingView = true;
				try {
					MembersFilterConditions.ClearItems();
					UnassignedUsersFilterConditions.ClearItems();
					if (Source == null) {
						return;
					}

					List<SelectableUserViewModel> members = GetMembersList(Source.ModelID);
					int[] MembersIDList = members.Select(o => o.UserIDNo).ToArray();
					// Members are taken from UsersDictionary by ID, so a duplicate ID appears once
					// and an ID with no loaded user is dropped.
					IEnumerable<SelectableUserViewModel> MembersList = UsersDictionary.Where(o => MembersIDList.Contains(o.Value.UserIDNo)).Select(o => o.Value);
					IEnumerable<SelectableUserViewModel> AllUnassignedList = UsersDictionary.Where(o => !MembersIDList.Contains(o.Value.UserIDNo)).Select(o => o.Value);

					// Deferring updates during the bulk add and then applying the filter once
					// avoids refreshing the view for every item.
					using (MembersFilterConditions.DeferUpdate()) {
						MembersFilterConditions.AllItems.AddRange(MembersList);
					}

					MembersFilterConditions.ApplyFilter();

					using (UnassignedUsersFilterConditions.DeferUpdate()) {
						UnassignedUsersFilterConditions.AllItems.AddRange(AllUnassignedList);
					}

					UnassignedUsersFilterConditions.ApplyFilter();

					// MoveCurrentToFirst is skipped when the filtered view is empty.
					if (MembersFilterConditions.AllItemsView.Cast<SelectableUserViewModel>().Count() > 0) {
						MembersFilterConditions.AllItemsView.MoveCurrentToFirst();
					}

					if (UnassignedUsersFilterConditions.AllItemsView.Cast<SelectableUserViewModel>().Count() > 0) {
						UnassignedUsersFilterConditions.AllItemsView.MoveCurrentToFirst();
					}
				} finally {
					IsSwitchingView = false;
				}
			}
		}

		/// <summary>
		/// Returns the live cached list, so callers change the cache directly; an unknown source ID
		/// throws.
		/// </summary>
		private List<SelectableUserViewModel> GetMembersList(T SourceID) {
			List<SelectableUserViewModel> temp1;
			if (!MembersDictionary.TryGetValue(SourceID, out temp1)) {
				throw new InvalidOperationException($"No members cached for source ID '{SourceID}'.");
			}

			return temp1;
		}

		private void DoRequestSourceFilterFocusCommand() {
			if (!CanDoRequestSourceFilterFocusCommand()) {
				return;
			}

			// The command can always execute, so the event is raised on every invocation.
			RequestSourceFilterFocus.RaiseEvent(this);
		}

		private bool CanDoRequestSourceFilterFocusCommand() {
			return true;
		}

		private void DoSetupSourceFilterConditions(FilterConditionsViewModel FilterConditions) {
			EventHandler<SetupSourceFilterConditionsEventArgs> handler = SetupSourceFilterConditions;
			if (handler != null) {
				handler(this, new SetupSourceFilterConditionsEventArgs(FilterConditions));
			}
		}

		/// <summary>
		/// With no handler, Items stays null and no sources are loaded.
		/// </summary>
		private IEnumerable<IModelIdentifier<T>> DoReadPrepopulateItems(PrePopulateEditRole Prepopulate) {
			EventHandler<ReadPrepopulateItemsEventArgs> handler = ReadPrepopulateItems;
			ReadPrepopulateItemsEventArgs e = new ReadPrepopulateItemsEventArgs(Prepopulate);
			if (handler != null) {
				handler(this, e);
			}

			return e.Items;
		}

		/// <summary>
		/// With no handler, UserRoles stays null and the source starts without these members.
		/// </summary>
		private IEnumerable<UserRole> DoReadMembers(int RoleID, T SourceID) {
			EventHandler<ReadMembersEventArgs> handler = ReadMembers;
			ReadMembersEventArgs e = new ReadMembersEventArgs(RoleID, SourceID);
			if (handler != null) {
				handler(this, e);
			}

			return e.UserRoles;
		}

		private void DoGetUserRole(T SourceID, UserRole UserRole) {
			EventHandler<GetUserRoleEventArgs> handler = GetUserRole;
			if (handler != null) {
				handler(this, new GetUserRoleEventArgs(SourceID, UserRole));
			}
		}

		/// <summary>
		/// With no handler, the item is not offered as a clone destination.
		/// </summary>
		private ISelectableModelIdentifier<T> DoCreateSelectableSourceItem(IModelIdentifier<T> SourceItem) {
			EventHandler<CreateSelectableSourceItemEventArgs> handler = CreateSelectableSourceItem;
			CreateSelectableSourceItemEventArgs e = new CreateSelectableSourceItemEventArgs(SourceItem);
			if (handler != null) {
				handler(this, e);
			}

			return e.SelectableItem;
		}

		/// <summary>
		/// With no handler, the clone command stops before showing any window.
		/// </summary>
		private NordabexWindow DoCreateCloneWindow() {
			EventHandler<CreateCloneWindowEventArgs> handler = CreateCloneWindow;
			CreateCloneWindowEventArgs e = new CreateCloneWindowEventArgs();
			if (handler != null) {
				handler(this, e);
			}

			return e.CloneWindow;
		}

		/// <summary>
		/// Returns true to keep the user visible; with no handler, IsFiltered stays false and the
		/// user is shown.
		/// </summary>
		private bool DoUnassignedUserFilter(UserViewModel User) {
			EventHandler<UnassignedUserFilterEventArgs> handler = UnassignedUserFilter;
			UnassignedUserFilterEventArgs e = new UnassignedUserFilterEventArgs(User);
			if (handler != null) {
				handler(this, e);
			}

			return !e.IsFiltered;
		}

		/// <summary>
		/// The argument types other than UnassignedUserFilterEventArgs have internal constructors,
		/// so handlers can read and set their results but cannot create them.
		/// </summary>
		public class SetupSourceFilterConditionsEventArgs : EventArgs {
			internal SetupSourceFilterConditionsEventArgs(FilterConditionsViewModel FilterConditions) {
				this.FilterConditions = FilterConditions;
			}

			public FilterConditionsViewModel FilterConditions { get; private set; }
		}

		public class ReadPrepopulateItemsEventArgs : EventArgs {
			internal ReadPrepopulateItemsEventArgs(PrePopulateEditRole Prepopulate) {
				this.Prepopulate = Prepopulate;
			}

			public PrePopulateEditRole Prepopulate { get; private set; }
			/// <summary>
			/// Set by a ReadPrepopulateItems handler to supply the sources.
			/// </summary>
			public IEnumerable<IModelIdentifier<T>> Items { get; set; }
		}


		public class ReadMembersEventArgs : EventArgs {
			internal ReadMembersEventArgs(int RoleID, T SourceID) {
				this.RoleID = RoleID;
				this.SourceID = SourceID;
			}

			public int RoleID { get; private set; }
			public T SourceID { get; private set; }
			/// <summary>
			/// Set by a ReadMembers handler to supply the stored records for the given role and
			/// source.
			/// </summary>
			public IEnumerable<UserRole> UserRoles { get; set; }
		}


		public class GetUserRoleEventArgs : EventArgs {
			internal GetUserRoleEventArgs(T SourceID, UserRole UserRole) {
				this.SourceID = SourceID;
				this.UserRole = UserRole;
			}

			public T SourceID { get; private set; }
			public UserRole UserRole { get; private set; }
		}


		public class CreateSelectableSourceItemEventArgs : EventArgs {
			internal CreateSelectableSourceItemEventArgs(IModelIdentifier<T> SourceItem) {
				this.SourceItem = SourceItem;
			}

			public IModelIdentifier<T> SourceItem { get; private set; }
			/// <summary>
			/// Set by a CreateSelectableSourceItem handler to offer the source as a clone
			/// destination.
			/// </summary>
			public ISelectableModelIdentifier<T> SelectableItem { get; set; }
		}


		public class CreateCloneWindowEventArgs : EventArgs {
			internal CreateCloneWindowEventArgs() {
			}

			/// <summary>
			/// Set by a CreateCloneWindow handler to supply the dialog window.
			/// </summary>
			public NordabexWindow CloneWindow { get; set; }
		}


		public class UnassignedUserFilterEventArgs : EventArgs {
			public UnassignedUserFilterEventArgs(UserViewModel User) {
				this.User = User;
			}

			public UserViewModel User { get; private set; }
			/// <summary>
			/// Set by an UnassignedUserFilter handler to hide the user.
			/// </summary>
			public bool IsFiltered { get; set; }
		}

	}
}
