/*
 * Backs an edit form for a single event. It loads frequency, priority, menu item, role and user
 * lists from one remote prepopulate call and matches the active event's stored IDs against them.
 * On OK it saves the event, then its role and user assignments, then any attachments waiting to be
 * uploaded. Initialize runs under a lock while an IsInitializing counter is raised; this disables
 * OK and stops the frequency handler from reacting to the selections the load makes itself.
 * ActiveEvent must be set before Initialize or InitializeAsync, because InitializeCore reads it
 * once and leaves every list empty when it is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;
using System.Xml.Linq;
using System.Xml.XPath;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.Client.ViewModels.Customers.Notes;
using NORDABEX.UMS.Client.ViewModels.UI;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.UI;

namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{
   public class EditEventViewModel : FormViewModelBase, IAttachmentHostNoteViewModel
   {
      /// <summary>
      /// Determines whether the attachments view is requested once initialization has completed.
      /// </summary>
      internal bool ShowAttachmentOnInitialized { get; set; }

      private EventViewModel _ActiveEvent;
      /// <summary>
      /// Setting the event also raises CanChangeEventText and FormText, because both are computed
      /// from it. CanChangeEvent does not depend on the event and is not raised here.
      /// </summary>
      public EventViewModel ActiveEvent
      {
         get
         {
            return this._ActiveEvent;
         }
         set
         {
            if (this._ActiveEvent == value) return;
            this._ActiveEvent = value;
            this.OnPropertyChanged(() => ActiveEvent);
            this.OnPropertyChanged(() => CanChangeEventText);
            this.OnPropertyChanged(() => FormText);
         }
      }
      /// <summary>
      /// Gives 0 when there is no event. The code also treats an ID of 0 or less as an unsaved
      /// event: the form text is in Add mode and no associations or attachments are read from the
      /// server.
      /// </summary>
      public int ActiveEventID => ActiveEvent?.EventID ?? 0;

      /// <summary>
      /// Set by any role or user move and cleared at the start of InitializeCore. It lets
      /// DoOKCommand save assignment changes even when the event itself reports no changes.
      /// </summary>
      private bool HasChangedEventDependencies;

      private readonly ObservableCollectionFilterConditionsViewModel<PriorityViewModel> _PrioritiesFilterConditions;
      public ObservableCollectionFilterConditionsViewModel<PriorityViewModel> PrioritiesFilterConditions => this._PrioritiesFilterConditions;

      private readonly ObservableCollectionFilterConditionsViewModel<SelectableFrequencyViewModel> _FrequenciesFilterConditions;
      public ObservableCollectionFilterConditionsViewModel<SelectableFrequencyViewModel> FrequenciesFilterConditions => this._FrequenciesFilterConditions;

      /// <summary>
      /// Takes the first selected frequency, or Unknown when none is selected. Outside
      /// initialization the item handler keeps exactly one frequency selected.
      /// </summary>
      public FrequencyType SelectedFrequencyType => FrequenciesFilterConditions.AllItems.Where(o => o.IsSelected).FirstOrDefault()?.FrequencyType ?? FrequencyType.Unknown;

      /// <summary>
      /// Guards against re-entry: the frequency handler changes IsSelected on other items, and each
      /// of those changes calls the same handler again.
      /// </summary>
      private bool IsUpdatingFrequencies;

      private readonly ChooseRolesAndUsersViewModel _ChooseRolesAndUsersViewModel;
      public ChooseRolesAndUsersViewModel ChooseRolesAndUsersViewModel => this._ChooseRolesAndUsersViewModel;
      public MoveLeftRightViewModel<SelectableRoleViewModel> RolesMoveLeftRightViewModel => ChooseRolesAndUsersViewModel.RolesMoveLeftRightViewModel;
      public MoveLeftRightViewModel<SelectableUserViewModel> UsersMoveLeftRightViewModel => ChooseRolesAndUsersViewModel.UsersMoveLeftRightViewModel;

      /// <summary>
      /// False while initialization runs. Otherwise it needs admin rights or
      /// IsActiveUserOnlyAssignedUser from the roles and users chooser.
      /// </summary>
      public bool CanChangeEvent => !IsInitializing && (IsAdmin || ChooseRolesAndUsersViewModel.IsActiveUserOnlyAssignedUser);
      /// <summary>
      /// Unlike CanChangeEvent, this ignores initialization but needs an event to be present.
      /// </summary>
      public bool CanChangeEventText => ActiveEvent != null && (IsAdmin || ChooseRolesAndUsersViewModel.IsActiveUserOnlyAssignedUser);

      /// <summary>
      /// Entry with MenuItemID 0, an empty description and type PageElement, so it passes the menu
      /// item filter. It is added first on every initialization, so an event with MenuItemID 0
      /// still finds a matching entry to select.
      /// </summary>
      private readonly MenuItemEntryViewModel EmptyMenuItemEntry;
      private readonly ObservableCollectionFilterConditionsViewModel<MenuItemEntryViewModel> _MenuItemsFilterConditions;
      public ObservableCollectionFilterConditionsViewModel<MenuItemEntryViewModel> MenuItemsFilterConditions => this._MenuItemsFilterConditions;

      /// <summary>
      /// Attachments already stored on the server for a saved event. They are filled by
      /// RefreshAttachments and exposed through IAttachmentHostNoteViewModel.Attachments.
      /// </summary>
      private readonly List<DocumentViewModel> _ExistingAttachments;
      public List<DocumentViewModel> ExistingAttachments => this._ExistingAttachments;

      /// <summary>
      /// Documents for an unsaved event. They are uploaded in DoOKCommand once the event has an ID,
      /// and each is removed from the list after its upload succeeds.
      /// </summary>
      private readonly List<NewCustomerDocument> NewEventAttachments;

      /// <summary>
      /// Kept as a counter, so IsInitializing stays true until every true assignment has been
      /// matched by a false one. Interlocked keeps the count correct when the background
      /// initialization thread and other threads change it.
      /// </summary>
      private int _IsInitializing;
      public bool IsInitializing
      {
         get
         {
            return this._IsInitializing > 0;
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
            this.OnPropertyChanged(() => IsInitializing);
            this.OnPropertyChanged(() => CanChangeEvent);
         }
      }

      /// <summary>
      /// Volatile because InitializeAsync writes it on a background thread while other threads read
      /// it.
      /// </summary>
      private volatile bool _HasInitialized;
      public bool HasInitialized
      {
         get
         {
            return this._HasInitialized;
         }
         set
         {
            if (this._HasInitialized == value) return;
            this._HasInitialized = value;
            this.OnPropertyChanged(() => HasInitialized);
         }
      }

      private readonly DelegateCommand _OKCommand;
      public ICommand OKCommand => this._OKCommand;

      private readonly DelegateCommand _CloseCommand;
      public ICommand CloseCommand => this._CloseCommand;

      public bool IsAdmin => AccessManager.IsAdmin;

      public event EventHandler Initialized;

      public event EventHandler RequestViewInfo;

      public event EventHandler RequestViewAttached;

      /// <summary>
      /// Wires the child view models. The left-hand role and user lists show only active entries,
      /// menu items are limited to PageElement and sorted by description, and frequency selections
      /// and role or user moves are routed to the handlers below. The PermissionsChanged
      /// subscription is removed again in OnDispose.
      /// </summary>
      public EditEventViewModel()
      {
         this._PrioritiesFilterConditions = new ObservableCollectionFilterConditionsViewModel<PriorityViewModel>();

         this._FrequenciesFilterConditions = new ObservableCollectionFilterConditionsViewModel<SelectableFrequencyViewModel>();
         this._FrequenciesFilterConditions.ItemPropertyChanged += this.FrequenciesFilterConditions_ItemPropertyChanged;

         this._ChooseRolesAndUsersViewModel = new ChooseRolesAndUsersViewModel();
         this._ChooseRolesAndUsersViewModel.PropertyChanged += ChooseRolesAndUsersViewModel_PropertyChanged;
         this._ChooseRolesAndUsersViewModel.RolesMoveLeftRightViewModel.LeftSideItemsFilterConditions.AdditionalFilter = RolesMoveLeftRightViewModel_Left_Filter;
         this._ChooseRolesAndUsersViewModel.RolesMoved += RolesMoveLeftRightViewModel_Moved;
         this._ChooseRolesAndUsersViewModel.UsersMoveLeftRightViewModel.LeftSideItemsFilterConditions.AdditionalFilter = UsersMoveLeftRightViewModel_Left_Filter;
         this._ChooseRolesAndUsersViewModel.UsersMoved += UsersMoveLeftRightViewModel_Moved;

         this.EmptyMenuItemEntry = new MenuItemEntryViewModel(new MenuItemEntry() { MenuItemID = 0, MenuItemType = MenuItemType.PageElement, Description = string.Empty });
         this._MenuItemsFilterConditions = new ObservableCollectionFilterConditionsViewModel<MenuItemEntryViewModel>();
         this._MenuItemsFilterConditions.AdditionalFilter = MenuItems_AdditionalFilter;
         this._MenuItemsFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription(nameof(MenuItemEntryViewModel.Description), ListSortDirection.Ascending));
         this._MenuItemsFilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditEvent.MenuItem.Description"), nameof(MenuItemEntryViewModel.Description));

         this._ExistingAttachments = new List<DocumentViewModel>();
         this.NewEventAttachments = new List<NewCustomerDocument>();

         this._OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
         this._CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
         AccessManager.PermissionsChanged += this.AccessManager_PermissionsChanged;
      }

      /// <summary>
      /// Permissions decide IsAdmin, so the two properties computed from it are raised as well.
      /// </summary>
      private void AccessManager_PermissionsChanged(object sender, ChangingEventArgs<DataTable> e)
      {
         this.OnPropertyChanged(() => IsAdmin);
         this.OnPropertyChanged(() => CanChangeEvent);
         this.OnPropertyChanged(() => CanChangeEventText);
      }

      /// <summary>
      /// Makes the frequencies behave as a single-choice group. Example: A is selected and the user
      /// selects B; Others is [A], so A is cleared (its nested event returns on
      /// IsUpdatingFrequencies) and the event gets frequency B. If the user clears A while A is the
      /// only selection, Others is empty, so A is selected again and the event is left unchanged.
      /// </summary>
      private void FrequenciesFilterConditions_ItemPropertyChanged(object sender, PropertyChangedEventArgs<SelectableFrequencyViewModel> e)
      {
         this.OnPropertyChanged(() => SelectedFrequencyType);

         // During initialization InitializeCore selects the stored frequency itself, so the
         // handler must not change other items or the event then. SelectedFrequencyType has
         // already been raised above.
         if (this.IsInitializing)
         {
            return;
         }

         if (e.PropertyName == nameof(SelectableFrequencyViewModel.IsSelected))
         {
            if (this.IsUpdatingFrequencies)
            {
               return;
            }

            EventViewModel Event = this.ActiveEvent;
            if (Event == null)
            {
               return;
            }

            this.IsUpdatingFrequencies = true;
            try
            {
               SelectableFrequencyViewModel[] Others = this.FrequenciesFilterConditions.AllItems.Where(o => o.IsSelected && !o.Equals(e.Object)).ToArray();
               if (!Others.Any() && !e.Object.IsSelected)
               {
                  // Selecting it again calls this handler once more. IsUpdatingFrequencies is
                  // still true until the finally block runs, so that nested call returns at once.
                  e.Object.IsSelected = true;
                  return;
               }
               foreach (SelectableFrequencyViewModel Other in Others)
               {
                  Other.IsSelected = false;
               }
               Event.Frequency = e.Object;
            }
            finally
            {
               this.IsUpdatingFrequencies = false;
            }
         }
      }

      private void ChooseRolesAndUsersViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         if (e.PropertyName == nameof(ChooseRolesAndUsersViewModel.IsActiveUserOnlyAssignedUser))
         {
            this.OnPropertyChanged(() => CanChangeEvent);
            this.OnPropertyChanged(() => CanChangeEventText);
         }
      }

      /// <summary>
      /// Used only for the left-hand (available) side: items that are not a RoleViewModel, and
      /// inactive roles, are hidden. The assigned side is not filtered here.
      /// </summary>
      private bool RolesMoveLeftRightViewModel_Left_Filter(object item)
      {
         RoleViewModel Role = item as RoleViewModel;
         if (Role == null)
         {
            return false;
         }
         return Role.IsActive;
      }

      /// <summary>
      /// Any move, in either direction, counts as a change, even one that is later moved back.
      /// </summary>
      private void RolesMoveLeftRightViewModel_Moved(object sender, MoveLeftRightEventArgs<IEnumerable<SelectableRoleViewModel>> e)
      {
         this.HasChangedEventDependencies = true;
      }

      private bool UsersMoveLeftRightViewModel_Left_Filter(object item)
      {
         UserViewModel User = item as UserViewModel;
         if (User == null)
         {
            return false;
         }
         return User.IsActive;
      }

      private void UsersMoveLeftRightViewModel_Moved(object sender, MoveLeftRightEventArgs<IEnumerable<SelectableUserViewModel>> e)
      {
         this.HasChangedEventDependencies = true;
      }

      /// <summary>
      /// Keeps only PageElement entries in the menu item list. The empty entry has that type, so it
      /// always shows.
      /// </summary>
      private bool MenuItems_AdditionalFilter(object item)
      {
         MenuItemEntryViewModel MenuItemEntry = item as MenuItemEntryViewModel;
         if (MenuItemEntry == null)
         {
            return false;
         }
         return MenuItemEntry.MenuItemType == MenuItemType.PageElement;
      }

      private readonly object InitializeLock = new object();

      /// <summary>
      /// HasInitialized is cleared before waiting on the lock. The finally block lowers the counter
      /// and sets HasInitialized even when InitializeCore throws. In that case the exception
      /// propagates and Initialized is not raised, because that call comes after the lock.
      /// </summary>
      internal void Initialize()
      {
         this.HasInitialized = false;
         lock (this.InitializeLock)
         {
            this.IsInitializing = true;
            try
            {
               this.InitializeCore();
            }
            finally
            {
               this.IsInitializing = false;
               this.HasInitialized = true;
            }
         }
         this.RaiseEvent(this.Initialized);
      }

      /// <summary>
      /// Runs Initialize on a background thread, so the process does not wait for it on exit.
      /// Errors are shown through TryInitialize rather than thrown to the caller.
      /// </summary>
      public void InitializeAsync()
      {
         Thread Thread = new Thread(new ThreadStart(TryInitialize));
         Thread.IsBackground = true;
         Thread.Start();
      }

      /// <summary>
      /// Facade errors and all other errors are both shown in a message box. They are caught
      /// separately so each goes to its own ShowMessageBox overload.
      /// </summary>
      [DebuggerStepThrough]
      private void TryInitialize()
      {
         try
         {
            this.Initialize();
         }
         catch (FacadeException FacadeException)
         {
            this.ShowMessageBox(FacadeException);
         }
         catch (Exception Exception)
         {
            this.ShowMessageBox(Exception);
         }
      }

      /// <summary>
      /// Same as TryInitialize, but the error is passed to Publisher instead of being shown to the
      /// user.
      /// </summary>
      private void SilentInitialize()
      {
         try
         {
            this.Initialize();
         }
         catch (Exception Exception)
         {
            Publisher.Publish(Exception);
         }
      }

      /// <summary>
      /// Clears every list first, so a repeated initialization does not add duplicates. A null
      /// event, or a null prepopulate result, then returns with all lists empty.
      /// </summary>
      private void InitializeCore()
      {
         EventViewModel Event = ActiveEvent;

         HasChangedEventDependencies = false;

         this.PrioritiesFilterConditions.ClearItems();
         this.FrequenciesFilterConditions.ClearItems();
         this.RolesMoveLeftRightViewModel.ClearAllItems();
         this.UsersMoveLeftRightViewModel.ClearAllItems();
         this.MenuItemsFilterConditions.ClearItems();

         if (Event == null)
         {
            return;
         }

         // The stored IDs are read once, before the Frequency, Priority and MenuItem assignments
         // below are made.
         int FrequencyID = Event.FrequencyID;
         int PriorityID = Event.PriorityID;
         int MenuItemID = Event.MenuItemID;

         EditEventPrepopulate Prepopulate = RemoteObjects.Invoke((ICommonUtils r) => r.EditEventPrepopulate());
         if (Prepopulate == null)
         {
            return;
         }

         using (this.FrequenciesFilterConditions.DeferUpdate())
         {
            this.FrequenciesFilterConditions.AllItems.AddRange(Prepopulate.Frequencies.Select(o => new SelectableFrequencyViewModel(o)));
         }
         this.FrequenciesFilterConditions.ApplyFilter();

         using (this.PrioritiesFilterConditions.DeferUpdate())
         {
            this.PrioritiesFilterConditions.AllItems.AddRange(Prepopulate.Priorities.Select(o => new PriorityViewModel(o)));
         }
         this.PrioritiesFilterConditions.ApplyFilter();

         using (this.MenuItemsFilterConditions.DeferUpdate())
         {
            // The empty entry goes in before the server's menu items, so it is first in AllItems.
            // The displayed order comes from the sort set in the constructor.
            this.MenuItemsFilterConditions.AllItems.Add(this.EmptyMenuItemEntry);
            this.MenuItemsFilterConditions.AllItems.AddRange(Prepopulate.MenuItems.Select(o => new MenuItemEntryViewModel(o)));
         }
         this.MenuItemsFilterConditions.ApplyFilter();

         using (Event.DeferUpdate())
         {
            SelectableFrequencyViewModel DefaultFrequency = this.FrequenciesFilterConditions.AllItems.Where(o => o.FrequencyID == FrequencyID).FirstOrDefault();
            if (DefaultFrequency != null)
            {
               Event.Frequency = DefaultFrequency;
               // This happens while IsInitializing is true, so the frequency handler only raises
               // SelectedFrequencyType and then returns.
               DefaultFrequency.IsSelected = true;
            }

            PriorityViewModel DefaultPriority = this.PrioritiesFilterConditions.AllItems.Where(o => o.PriorityID == PriorityID).FirstOrDefault();
            if (DefaultPriority != null)
            {
               Event.Priority = DefaultPriority;
               this.PrioritiesFilterConditions.SelectedItem = DefaultPriority;
            }

            // An expiration of DateTime.MaxValue is replaced with today's date when the form is
            // loaded.
            if (Event.ExpirationDate == DateTime.MaxValue)
            {
               Event.ExpirationDate = DateTime.Today;
            }

            MenuItemEntryViewModel DefaultMenuItemEntry = this.MenuItemsFilterConditions.AllItems.Where(o => o.MenuItemID == MenuItemID).FirstOrDefault();
            if (DefaultMenuItemEntry != null)
            {
               Event.MenuItem = DefaultMenuItemEntry;
               this.MenuItemsFilterConditions.SelectedItem = DefaultMenuItemEntry;
            }
         }

         // Roles and users are loaded after the lookup lists. For an event ID of 0 or less,
         // neither method reads assignments from the server.
         this.InitializeRoles(Event.EventID, Prepopulate);
         this.InitializeUsers(Event.EventID, Prepopulate);

         // Raised from inside InitializeCore, so it fires while IsInitializing is still true and
         // before Initialized. It is skipped when there is no event or no prepopulate result.
         if (ShowAttachmentOnInitialized)
            RaiseRequestViewAttached();
      }

      /// <summary>
      /// Puts every role into a dictionary by RoleID, where the first duplicate wins. Assigned
      /// roles go to the right side in server order, skipping repeats and IDs missing from the full
      /// list; the rest go left. Example: all roles {1,2,3}, assigned [2,2,5]; the right side gets
      /// [2] and the left gets [1,3]. The method throws if it is called outside initialization.
      /// </summary>
      private void InitializeRoles(int eventID, EditEventPrepopulate Prepopulate)
      {
         if (!this.IsInitializing)
         {
            throw new InvalidOperationException("This method can only be called during initialization.");
         }

         Dictionary<int, SelectableRoleViewModel> AllRolesCache = new Dictionary<int, SelectableRoleViewModel>();

         foreach (Role AllRole in Prepopulate.Roles)
         {
            if (!AllRolesCache.ContainsKey(AllRole.RoleID))
            {
               AllRolesCache.Add(AllRole.RoleID, new SelectableRoleViewModel(AllRole));
            }
         }

         Dictionary<int, SelectableRoleViewModel> AssociatedRolesCache = new Dictionary<int, SelectableRoleViewModel>();
         ModelCollection<Role> AssociatedRoles;

         if (eventID > 0)
         {
            AssociatedRoles = RemoteObjects.Invoke((ICommonUtils r) => r.ReadAssociatedRolesForEvent(eventID));
         }
         else
         {
            // An event with no ID yet has no stored assignments, so every role starts on the left.
            AssociatedRoles = new ModelCollection<Role>();
         }

         using (this.RolesMoveLeftRightViewModel.LeftSideItemsFilterConditions.DeferUpdate())
         using (this.RolesMoveLeftRightViewModel.RightSideItemsFilterConditions.DeferUpdate())
         {
            foreach (Role AssociatedRole in AssociatedRoles)
            {
               SelectableRoleViewModel Item;
               if (!AssociatedRolesCache.ContainsKey(AssociatedRole.RoleID) &&
                   AllRolesCache.TryGetValue(AssociatedRole.RoleID, out Item))
               {
                  this.RolesMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Add(Item);
                  AssociatedRolesCache.Add(AssociatedRole.RoleID, Item);
               }
            }
            IEnumerable<SelectableRoleViewModel> RemainingRoles = AllRolesCache.Where(o => !AssociatedRolesCache.ContainsKey(o.Key)).Select(o => o.Value);
            this.RolesMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(RemainingRoles);
         }

         this.RolesMoveLeftRightViewModel.LeftSideItemsFilterConditions.ApplyFilter();
         this.RolesMoveLeftRightViewModel.RightSideItemsFilterConditions.ApplyFilter();
      }

      /// <summary>
      /// Works like InitializeRoles, keyed by UserIDNo, and also skips null assigned users. A new
      /// event starts with the current user assigned, but only if that user's UserIDNo is in the
      /// prepopulate list.
      /// </summary>
      private void InitializeUsers(int eventID, EditEventPrepopulate Prepopulate)
      {
         if (!this.IsInitializing)
         {
            throw new InvalidOperationException("This method can only be called during initialization.");
         }

         Dictionary<int, SelectableUserViewModel> AllUsersCache = new Dictionary<int, SelectableUserViewModel>();

         foreach (User AllUser in Prepopulate.Users)
         {
            if (!AllUsersCache.ContainsKey(AllUser.UserIDNo))
            {
               AllUsersCache.Add(AllUser.UserIDNo, new SelectableUserViewModel(AllUser));
            }
         }

         Dictionary<int, SelectableUserViewModel> AssociatedUsersCache = new Dictionary<int, SelectableUserViewModel>();
         ModelCollection<User> AssociatedUsers;

         if (eventID > 0)
         {
            AssociatedUsers = RemoteObjects.Invoke((ICommonUtils r) => r.ReadAssociatedUsersForEvent(eventID));
         }
         else
         {
            // Uses a clone of the signed-in user. Only its UserIDNo is used below, to find the
            // matching entry from the prepopulate list.
            User ActiveUser = AccessManager.User.CloneEx();
            AssociatedUsers = new ModelCollection<User>(new User[] { ActiveUser });
         }

         using (this.UsersMoveLeftRightViewModel.LeftSideItemsFilterConditions.DeferUpdate())
         using (this.UsersMoveLeftRightViewModel.RightSideItemsFilterConditions.DeferUpdate())
         {
            foreach (User AssociatedUser in AssociatedUsers)
            {
               SelectableUserViewModel Item;
               if (AssociatedUser != null &&
                   !AssociatedUsersCache.ContainsKey(AssociatedUser.UserIDNo) &&
                   AllUsersCache.TryGetValue(AssociatedUser.UserIDNo, out Item))
               {
                  this.UsersMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Add(Item);
                  AssociatedUsersCache.Add(AssociatedUser.UserIDNo, Item);
               }
            }
            // Human users are left out of the available side only. An assigned human user still
            // appears on the right, while unassigned human users appear in neither list.
            IEnumerable<SelectableUserViewModel> RemainingUsers = AllUsersCache.Where(o => !AssociatedUsersCache.ContainsKey(o.Key)).
                                                                  Select(o => o.Value).
                                                                  Where(p => !p.UserType.UserTypeType.Equals(UserTypeType.Human));
            this.UsersMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(RemainingUsers);
         }

         this.UsersMoveLeftRightViewModel.LeftSideItemsFilterConditions.ApplyFilter();
         this.UsersMoveLeftRightViewModel.RightSideItemsFilterConditions.ApplyFilter();
      }

      /// <summary>
      /// Clears both lists first. For a saved event it fetches the stored attachments, and a
      /// failure shows a message and leaves the list empty. For an unsaved event it keeps the given
      /// documents for upload on OK; a null argument leaves none.
      /// </summary>
      public void RefreshAttachments(IEnumerable<NewCustomerDocument> newCustomerDocuments)
      {
         EventViewModel ActiveEvent = this.ActiveEvent;
         if (ActiveEvent == null)
         {
            return;
         }

         ExistingAttachments.Clear();
         NewEventAttachments.Clear();

         if (ActiveEvent.EventID > 0)
         {
            try
            {
               ModelCollection<Document> Array = RemoteObjects.Invoke((ICustomerUtils r) => r.GetNoteAttachments(ActiveEvent.EventID));
               this.ExistingAttachments.AddRange(Array.Select(o => new DocumentViewModel(o)));
            }
            catch (FacadeException FacadeException)
            {
               this.ShowMessageBox(FacadeException);
            }
            catch (Exception Exception)
            {
               this.ShowMessageBox(Exception);
            }
         }
         else if (newCustomerDocuments != null)
         {
            NewEventAttachments.AddRange(newCustomerDocuments);
         }
      }

      /// <summary>
      /// The event is saved first, because a new event only gets its ID here, and the assignment
      /// and attachment calls need that ID. With no changes the form closes as confirmed. An
      /// invalid event raises RequestViewInfo instead. If any remote call fails, a message is shown
      /// and the form stays open.
      /// </summary>
      private void DoOKCommand()
      {
         if (!CanDoOKCommand())
         {
            return;
         }

         EventViewModel Event = this.ActiveEvent;
         if (Event == null)
         {
            return;
         }

         if (!Event.HasChanges &&
             !this.HasChangedEventDependencies)
         {
            // no changed - do nothing
            this.RaiseRequestClose(true);
            return;
         }

         Event.IsValidating = true;
         if (!Event.IsValid)
         {
            this.RaiseEvent(this.RequestViewInfo);
            return;
         }

         try
         {
            // The signed-in user is recorded as the editor, and its UserIDNo is also passed to
            // both assignment calls.
            Event.Model.UserAltered = AccessManager.User.CloneEx();
            global::NORDABEX.UMS.Shared.Models.Common.Event PersistedEvent = RemoteObjects.Invoke((ICommonUtils r) => r.EventPersist(Event.Model));
            // The saved ID and row version are copied back onto the model, so the calls below use
            // the stored record's ID.
            Event.Model.EventID = PersistedEvent.EventID;
            Event.Model.RowVersion = PersistedEvent.RowVersion.CopyBytes();

            // The whole right-hand side is sent, not just the changes. An empty side still makes
            // the call, with an empty collection.
            IEnumerable<Role> AssignedRoles = this.RolesMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Select(o => o.Model);
            RemoteObjects.Invoke((ICommonUtils r) => r.AssociateRolesToEvent(new ModelCollection<Role>(AssignedRoles), Event.Model.EventID, Event.Model.UserAltered.UserIDNo));

            IEnumerable<User> AssignedUsers = this.UsersMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Select(o => o.Model);
            RemoteObjects.Invoke((ICommonUtils r) => r.AssociateUsersToEvent(new ModelCollection<User>(AssignedUsers), Event.Model.EventID, Event.Model.UserAltered.UserIDNo));

            // Loops over a copy because uploaded items are removed from the list inside the loop.
            // Items with empty XML are skipped and stay in the list. Because successful uploads
            // are removed, pressing OK again after a failure does not upload them a second time.
            foreach (NewCustomerDocument Item in this.NewEventAttachments.ToArray())
            {
               //update noteID
               if (string.IsNullOrEmpty(Item.DocumentXML) == false)
               {
                  XDocument Document = XDocument.Parse(Item.DocumentXML);
                  // The XPath search covers the whole document. If there is no NoteID element, the
                  // XML is sent unchanged; otherwise the event ID is written using invariant
                  // culture.
                  XElement NoteID = Document.Root.XPathSelectElement("//NoteID");
                  NoteID?.SetValue(Event.Model.EventID.ToString(CultureInfo.InvariantCulture));

                  RemoteObjects.Invoke((ICustomer r) => r.CreateNoteAttachment(AccessManager.CompanyID, Document.ToString(SaveOptions.DisableFormatting), Item.FileContents));
                  this.NewEventAttachments.Remove(Item);
               }
            }

            this.RaiseRequestClose(true);
         }
         catch (FacadeException FacadeException)
         {
            this.ShowMessageBox(FacadeException);
         }
         catch (Exception Exception)
         {
            this.ShowMessageBox(Exception);
         }
      }

      private bool CanDoOKCommand()
      {
         // OK is disabled while initialization runs and when there is no event.
         return !this.IsInitializing && this.ActiveEvent != null;
      }

      private void DoCloseCommand()
      {
         if (!CanDoCloseCommand())
         {
            return;
         }

         this.RaiseRequestClose(false);
      }

      private bool CanDoCloseCommand()
      {
         return true;
      }

      public void RaiseRequestViewAttached()
      {
         this.RaiseEvent(this.RequestViewAttached);
      }

      protected override string GetFormText()
      {
         // An event ID above 0 gives the Edit caption; 0 or less gives Add.
         return AccessManager.GetFormText("EditEvent", this.ActiveEventID > 0 ? FormMode.Edit : FormMode.Add);
      }

      /// <summary>
      /// Removes the handler added in the constructor, so AccessManager no longer calls this view
      /// model after it is disposed.
      /// </summary>
      protected override void OnDispose()
      {
         AccessManager.PermissionsChanged -= this.AccessManager_PermissionsChanged;

         base.OnDispose();
      }

      /// <summary>
      /// Attachments are read as note attachments keyed by the event ID, so the host's NoteID is
      /// the event ID, which is 0 before the first save.
      /// </summary>
      int IAttachmentHostNoteViewModel.NoteID
      {
         get
         {
            return this.ActiveEventID;
         }
      }
      IList<DocumentViewModel> IAttachmentHostNoteViewModel.Attachments
      {
         get
         {
            return this.ExistingAttachments;
         }
      }
   }
}
