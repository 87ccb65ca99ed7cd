/*
 * Edits a role's members in two scopes, companies and properties, by owning two generic member
 * editors and answering their callback events with the data for each scope. Those answers cover
 * source lists, remote member reads, filters, selectable items and clone windows. The owner
 * window, active role and clone source set here are passed down to both editors. InitializeCore
 * needs ActiveRole to be set; it resets the member-type list and filters, selects the first member
 * type, then initializes the company editor, and the property editor only when property management
 * is licensed. GetSourceMembers and GetChangedSourceMembers flatten both editors' grouped results
 * into one collection, using the same license check.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Roles
{
	using System;
	using System.Linq;
	using NORDABEX.UMS.Client.ViewModels.Admin;
	using NORDABEX.UMS.Shared.Models.Admin.Security;
	using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using System.Collections.Generic;

    public class EditRoleMembersViewModel : EditRoleViewModelBase
    {
        #region Constructors and Initialization
        /// <summary>
        /// Used only by InitializeCore, so that two initializations cannot interleave clearing and
        /// refilling the member-type list and the child editors.
        /// </summary>
        private readonly object InitializeLock = new object();

        /// <summary>
        /// Neither child editor reads data itself; each of its events is answered by a handler here
        /// that forwards to the matching company or property method below. A new editor callback
        /// therefore needs a handler wired in both blocks.
        /// </summary>
        public EditRoleMembersViewModel()
        {
            this._CompanyRoleTypeMembers = new EditRoleTypeMembersViewModel<int>();
            this._CompanyRoleTypeMembers.SetupSourceFilterConditions += CompanyRoleTypeMembers_SetupSourceFilterConditions;
            this._CompanyRoleTypeMembers.ReadPrepopulateItems += CompanyRoleTypeMembers_ReadPrepopulateItems;
            this._CompanyRoleTypeMembers.ReadMembers += CompanyRoleTypeMembers_ReadMembers;
            this._CompanyRoleTypeMembers.GetUserRole += CompanyRoleTypeMembers_GetUserRole;
            this._CompanyRoleTypeMembers.CreateSelectableSourceItem += CompanyRoleTypeMembers_CreateSelectableSourceItem;
            this._CompanyRoleTypeMembers.CreateCloneWindow += CompanyRoleTypeMembers_CreateCloneWindow;
            this._CompanyRoleTypeMembers.UnassignedUserFilter += CompanyRoleTypeMembers_UnassignedUserFilter;
            // Subscribed so that a child's IsInitializing change reaches listeners through the
            // combined IsInitializing override.
            this._CompanyRoleTypeMembers.PropertyChanged += CompanyRoleTypeMembers_PropertyChanged;

            this._PropertyRoleTypeMembers = new EditRoleTypeMembersViewModel<int>();
            this._PropertyRoleTypeMembers.SetupSourceFilterConditions += PropertyRoleTypeMembers_SetupSourceFilterConditions;
            this._PropertyRoleTypeMembers.ReadPrepopulateItems += PropertyRoleTypeMembers_ReadPrepopulateItems;
            this._PropertyRoleTypeMembers.ReadMembers += PropertyRoleTypeMembers_ReadMembers;
            this._PropertyRoleTypeMembers.GetUserRole += PropertyRoleTypeMembers_GetUserRole;
            this._PropertyRoleTypeMembers.CreateSelectableSourceItem += PropertyRoleTypeMembers_CreateSelectableSourceItem;
            this._PropertyRoleTypeMembers.CreateCloneWindow += PropertyRoleTypeMembers_CreateCloneWindow;
            this._PropertyRoleTypeMembers.UnassignedUserFilter += PropertyRoleTypeMembers_UnassignedUserFilter;
            this._PropertyRoleTypeMembers.PropertyChanged += PropertyRoleTypeMembers_PropertyChanged;

            this._EditRoleMemberTypes = new SyncObservableCollection<NORDABEXConstantEntryViewModel>();
            // The view tracks which member type is current; SelectedEditRoleMemberType is computed
            // from its CurrentItem rather than stored, so CurrentChanged is what notifies
            // listeners of a new selection.
            this._EditRoleMemberTypesView = new SyncListCollectionView(_EditRoleMemberTypes);
            this._EditRoleMemberTypesView.CurrentChanged += EditRoleMemberTypesView_CurrentChanged;
        }

        #region CompanyRoleTypeMembers Events
        private void CompanyRoleTypeMembers_SetupSourceFilterConditions(object sender, EditRoleTypeMembersViewModel<int>.SetupSourceFilterConditionsEventArgs e)
        {
            this.SetupCompanySourceFilterConditions(e.FilterConditions);
        }
        private void CompanyRoleTypeMembers_ReadPrepopulateItems(object sender, EditRoleTypeMembersViewModel<int>.ReadPrepopulateItemsEventArgs e)
        {
            // Results go back to the editor by assignment into the event args, not by a return
            // value.
            e.Items = this.PrePopulateCompanyReader(e.Prepopulate);
        }
        private void CompanyRoleTypeMembers_ReadMembers(object sender, EditRoleTypeMembersViewModel<int>.ReadMembersEventArgs e)
        {
            e.UserRoles = this.CompanyMemberReader(e.RoleID, e.SourceID);
        }
        private void CompanyRoleTypeMembers_GetUserRole(object sender, EditRoleTypeMembersViewModel<int>.GetUserRoleEventArgs e)
        {
            // Unlike the other handlers, nothing is assigned back to e; the user role object
            // passed in is changed in place by stamping the company id on it.
            this.GetCompanyUserRole(e.SourceID, e.UserRole);
        }
        private void CompanyRoleTypeMembers_CreateSelectableSourceItem(object sender, EditRoleTypeMembersViewModel<int>.CreateSelectableSourceItemEventArgs e)
        {
            e.SelectableItem = this.CreateSelectableCompany(e.SourceItem);
        }
        private void CompanyRoleTypeMembers_CreateCloneWindow(object sender, EditRoleTypeMembersViewModel<int>.CreateCloneWindowEventArgs e)
        {
            e.CloneWindow = this.CreateCloneCompanyWindow();
        }
        private void CompanyRoleTypeMembers_UnassignedUserFilter(object sender, EditRoleTypeMembersViewModel<int>.UnassignedUserFilterEventArgs e)
        {
            e.IsFiltered = this.FilterCompanyUnassignedUsers(e.User);
        }
        /// <summary>
        /// Fires for any property of the child, but only IsInitializing is relayed, because the
        /// combined getter reads both children's flags.
        /// </summary>
        private void CompanyRoleTypeMembers_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsInitializing")
            {
                this.OnPropertyChanged(() => this.IsInitializing);
            }
        }
        #endregion

        #region PropertyRoleTypeMembers Events
        private void PropertyRoleTypeMembers_SetupSourceFilterConditions(object sender, EditRoleTypeMembersViewModel<int>.SetupSourceFilterConditionsEventArgs e)
        {
            this.SetupPropertySourceFilterConditions(e.FilterConditions);
        }
        private void PropertyRoleTypeMembers_ReadPrepopulateItems(object sender, EditRoleTypeMembersViewModel<int>.ReadPrepopulateItemsEventArgs e)
        {
            e.Items = this.PrePopulatePropertyReader(e.Prepopulate);
        }
        private void PropertyRoleTypeMembers_ReadMembers(object sender, EditRoleTypeMembersViewModel<int>.ReadMembersEventArgs e)
        {
            e.UserRoles = this.PropertyMemberReader(e.RoleID, e.SourceID);
        }
        private void PropertyRoleTypeMembers_GetUserRole(object sender, EditRoleTypeMembersViewModel<int>.GetUserRoleEventArgs e)
        {
            this.GetPropertyUserRole(e.SourceID, e.UserRole);
        }
        private void PropertyRoleTypeMembers_CreateSelectableSourceItem(object sender, EditRoleTypeMembersViewModel<int>.CreateSelectableSourceItemEventArgs e)
        {
            e.SelectableItem = this.CreateSelectableProperty(e.SourceItem);
        }
        private void PropertyRoleTypeMembers_CreateCloneWindow(object sender, EditRoleTypeMembersViewModel<int>.CreateCloneWindowEventArgs e)
        {
            e.CloneWindow = this.CreateClonePropertyWindow();
        }
        private void PropertyRoleTypeMembers_UnassignedUserFilter(object sender, EditRoleTypeMembersViewModel<int>.UnassignedUserFilterEventArgs e)
        {
            e.IsFiltered = this.FilterPropertyUnassignedUsers(e.User);
        }
        private void PropertyRoleTypeMembers_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsInitializing")
            {
                this.OnPropertyChanged(() => this.IsInitializing);
            }
        }
        #endregion

        #region Self Events
        private void EditRoleMemberTypesView_CurrentChanged(object sender, System.EventArgs e)
        {
            this.OnPropertyChanged(() => this.SelectedEditRoleMemberType);
        }
        #endregion

        #region Methods: CompanyRoleTypeMembers
        /// <summary>
        /// Adds a company-name filter field and makes it the first condition with the EndsWith
        /// wildcard. If a field named "CompanyName" already exists, the method returns without
        /// touching anything, including the first condition's wildcard. If no wildcard type is
        /// EndsWith, FirstOrDefault sets the wildcard to null.
        /// </summary>
        private void SetupCompanySourceFilterConditions(Client.Common.ViewModels.Common.FilterConditions.FilterConditionsViewModel FilterConditions)
        {
            if (FilterConditions.AllFilterFields.Any(o => o.PropertyName == "CompanyName"))
            {
                return;
            }

            var filter = FilterConditions.AddFilterField(FWK.UI.ResourceHolder.GetGridHeaders("Company.CompanyName"), "CompanyName");
            FilterConditions.FirstFilterCondition.FilterFieldInfo = filter;
            FilterConditions.FirstFilterCondition.WildcardType = FilterConditions.AllWildcardTypes.Where(o => o.SearchWildcard == FWK.UI.ControlEnumerations.SearchWildcard.EndsWith).FirstOrDefault();
        }
        /// <summary>
        /// Wraps each company in the prepopulate data as a CompanyViewModel seen through the int
        /// identifier interface. The Select is lazy, so the view models are built only when the
        /// editor enumerates the result, and each enumeration builds new ones.
        /// </summary>
        private IEnumerable<Client.ViewModels.Interfaces.IModelIdentifier<int>> PrePopulateCompanyReader(Shared.Models.Admin.Security.PrePopulateEditRole Prepopulate)
        {
            if (Prepopulate == null) throw new ArgumentNullException("Prepopulate");
            return Prepopulate.Companies.Select(o => new Client.ViewModels.Company.CompanyViewModel(o)).Cast<Client.ViewModels.Interfaces.IModelIdentifier<int>>();
        }
        /// <summary>
        /// Asks the administration service for the role's members within one company; Identifier is
        /// the source id carried in the event args.
        /// </summary>
        private IEnumerable<Shared.Models.Admin.UserRole> CompanyMemberReader(int RoleID, int Identifier)
        {
            return Client.Utils.RemoteObjects.Invoke((Interfaces.IAdministration r) => r.ListRoleMembersByCompanyID(RoleID, Identifier));
        }
        /// <summary>
        /// The property method sets PropertyID instead, so each user role records the scope of the
        /// editor that asked for it.
        /// </summary>
        private void GetCompanyUserRole(int SourceID, Shared.Models.Admin.UserRole UserRole)
        {
            if (UserRole == null) throw new ArgumentNullException("UserRole");
            UserRole.CompanyID = SourceID;
        }
        /// <summary>
        /// Returns null for any item that is not a CompanyViewModel, such as a PropertyViewModel;
        /// otherwise wraps the same underlying model in a selectable view model.
        /// </summary>
        private Client.ViewModels.Interfaces.ISelectableModelIdentifier<int> CreateSelectableCompany(Client.ViewModels.Interfaces.IModelIdentifier<int> SourceItem)
        {
            var typedSourceItem = SourceItem as Client.ViewModels.Company.CompanyViewModel;
            if (typedSourceItem == null) return null;
            return new Client.ViewModels.Company.SelectableCompanyViewModel(typedSourceItem.Model);
        }
        private Presentation.NordabexWindow CreateCloneCompanyWindow()
        {
            return new Client.Common.Windows.Admin.Roles.CloneCompanyRoleUsersWindow();
        }
        /// <summary>
        /// Returns true unless the user type is CustomerService or System; for example, a
        /// CustomerService user gives false and a Financial user gives true. What true means, shown
        /// or hidden, is decided by the editor that reads IsFiltered.
        /// </summary>
        private bool FilterCompanyUnassignedUsers(Client.ViewModels.Common.UserViewModel User)
        {
            var retVal = true;
            if (User.UserTypeType == Shared.Models.UserTypeType.CustomerService || User.UserTypeType == Shared.Models.UserTypeType.System)
                retVal = false;
            return retVal;
        }

        #endregion

        #region Methods: PropertyRoleTypeMembers
        /// <summary>
        /// Same steps as the company version, but keyed on "PropertyName" and the property grid
        /// header.
        /// </summary>
        private void SetupPropertySourceFilterConditions(Client.Common.ViewModels.Common.FilterConditions.FilterConditionsViewModel FilterConditions)
        {
            if (FilterConditions.AllFilterFields.Any(o => o.PropertyName == "PropertyName"))
            {
                return;
            }

            var filter = FilterConditions.AddFilterField(FWK.UI.ResourceHolder.GetGridHeaders("Property.PropertyName"), "PropertyName");
            FilterConditions.FirstFilterCondition.FilterFieldInfo = filter;
            FilterConditions.FirstFilterCondition.WildcardType = FilterConditions.AllWildcardTypes.Where(o => o.SearchWildcard == FWK.UI.ControlEnumerations.SearchWildcard.EndsWith).FirstOrDefault();
        }
        /// <summary>
        /// Lazy like the company reader; it throws only when Prepopulate itself is null, before any
        /// enumeration.
        /// </summary>
        private IEnumerable<Client.ViewModels.Interfaces.IModelIdentifier<int>> PrePopulatePropertyReader(Shared.Models.Admin.Security.PrePopulateEditRole Prepopulate)
        {
            if (Prepopulate == null) throw new ArgumentNullException("Prepopulate");
            return Prepopulate.Properties.Select(o => new Client.ViewModels.Property.PropertyViewModel(o)).Cast<Client.ViewModels.Interfaces.IModelIdentifier<int>>();
        }
        /// <summary>
        /// Property members are read with ListRoleMembersByCommunityID, so the property source id
        /// is passed as the community id.
        /// </summary>
        private IEnumerable<Shared.Models.Admin.UserRole> PropertyMemberReader(int RoleID, int Identifier)
        {
            return Client.Utils.RemoteObjects.Invoke((Interfaces.IAdministration r) => r.ListRoleMembersByCommunityID(RoleID, Identifier));
        }
        private void GetPropertyUserRole(int SourceID, Shared.Models.Admin.UserRole UserRole)
        {
            if (UserRole == null) throw new ArgumentNullException("UserRole");
            UserRole.PropertyID = SourceID;
        }
        private Client.ViewModels.Interfaces.ISelectableModelIdentifier<int> CreateSelectableProperty(Client.ViewModels.Interfaces.IModelIdentifier<int> SourceItem)
        {
            var typedSourceItem = SourceItem as Client.ViewModels.Property.PropertyViewModel;
            if (typedSourceItem == null) return null;
            return new Client.ViewModels.Property.SelectablePropertyViewModel(typedSourceItem.Model);
        }
        private Presentation.NordabexWindow CreateClonePropertyWindow()
        {
            return new Client.Common.Windows.Admin.Roles.ClonePropertyRoleUsersWindow();
        }
        /// <summary>
        /// Unlike the company filter, only Financial users give false; CustomerService and System
        /// users give true here.
        /// </summary>
        private bool FilterPropertyUnassignedUsers(Client.ViewModels.Common.UserViewModel User)
        {
            return User.UserTypeType != Shared.Models.UserTypeType.Financial;
        }
        #endregion
        #endregion

        #region Properties
        private readonly EditRoleTypeMembersViewModel<int> _CompanyRoleTypeMembers;
        /// <summary>
        /// Setting the owner form passes the same value to both child editors; the getter reads
        /// only the base value.
        /// </summary>
        public override System.Windows.Forms.IWin32Window OwnerForm
        {
            get
            {
                return base.OwnerForm;
            }
            set
            {
                base.OwnerForm = value;
                this.CompanyRoleTypeMembers.OwnerForm = value;
                this.PropertyRoleTypeMembers.OwnerForm = value;
            }
        }
        /// <summary>
        /// Same propagation as OwnerForm, for a WPF owner window.
        /// </summary>
        public override System.Windows.Window OwnerWindow
        {
            get
            {
                return base.OwnerWindow;
            }
            set
            {
                base.OwnerWindow = value;
                this.CompanyRoleTypeMembers.OwnerWindow = value;
                this.PropertyRoleTypeMembers.OwnerWindow = value;
            }
        }
        /// <summary>
        /// The setter writes only the base flag. Setting it to false therefore does not clear a
        /// child's flag, and the getter stays true while a child is still initializing.
        /// </summary>
        public override bool IsInitializing
        {
            get
            {
                // This is true while the base or either child reports initializing. Only when all
                // of them have finished does the combined value turn false.
                return base.IsInitializing || this.CompanyRoleTypeMembers.IsInitializing || this.PropertyRoleTypeMembers.IsInitializing;
            }
            set
            {
                base.IsInitializing = value;
            }
        }
        public EditRoleTypeMembersViewModel<int> CompanyRoleTypeMembers
        {
            get { return this._CompanyRoleTypeMembers; }
        }

        private readonly EditRoleTypeMembersViewModel<int> _PropertyRoleTypeMembers;
        public EditRoleTypeMembersViewModel<int> PropertyRoleTypeMembers
        {
            get { return this._PropertyRoleTypeMembers; }
        }

        private readonly SyncObservableCollection<NORDABEXConstantEntryViewModel> _EditRoleMemberTypes;
        private readonly SyncListCollectionView _EditRoleMemberTypesView;
        public IEnumerable<NORDABEXConstantEntryViewModel> EditRoleMemberTypes
        { get { return _EditRoleMemberTypes; } }
        public System.ComponentModel.ICollectionView EditRoleMemberTypesView
        { get { return _EditRoleMemberTypesView; } }
        /// <summary>
        /// The getter turns the current entry's CONST_VAL text into the enum. No current item, or
        /// text that does not parse as an int, gives None; for example "3" parses to 3 and ToEnum
        /// converts it. The setter moves the view to the first entry whose parsed value converts to
        /// the requested enum. If none matches, the current item stays as it was.
        /// </summary>
        public Admin.Security.SecurityUserMemberType SelectedEditRoleMemberType
        {
            get
            {
                var typedItem = EditRoleMemberTypesView.CurrentItem as NORDABEXConstantEntryViewModel;
                if (typedItem == null)
                    return Admin.Security.SecurityUserMemberType.None;
                int SecurityUserMemberTypeInt = -1;
                if (!int.TryParse(typedItem.CONST_VAL, out SecurityUserMemberTypeInt))
                    return Admin.Security.SecurityUserMemberType.None;
                return SecurityUserMemberTypeInt.ToEnum<Admin.Security.SecurityUserMemberType>();
            }
            set
            {
                var foundItem = this.EditRoleMemberTypes.Where(o => { int SecurityUserMemberTypeInt = -1; return int.TryParse(o.CONST_VAL, out SecurityUserMemberTypeInt) ? SecurityUserMemberTypeInt.ToEnum<Admin.Security.SecurityUserMemberType>() == value : false; }).FirstOrDefault();
                if (foundItem != null)
                    this.EditRoleMemberTypesView.MoveCurrentTo(foundItem);
            }
        }
        #endregion

        #region NORDABEXEditViewModelBase<PrePopulateEditRole, Boolean> Methods
        protected override void OnActiveRoleChanged()
        {
            base.OnActiveRoleChanged();
        }
        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
        }
        /// <summary>
        /// The base handles the role before the children receive it; detach runs in the opposite
        /// order, clearing the children while the base still holds the role.
        /// </summary>
        protected override void OnAttachRole(Client.ViewModels.Admin.RoleViewModel Role)
        {
            base.OnAttachRole(Role);
            this.CompanyRoleTypeMembers.ActiveRole = Role;
            this.PropertyRoleTypeMembers.ActiveRole = Role;
        }
        protected override void OnDetachRole(Client.ViewModels.Admin.RoleViewModel Role)
        {
            this.CompanyRoleTypeMembers.ActiveRole = null;
            this.PropertyRoleTypeMembers.ActiveRole = null;
            base.OnDetachRole(Role);
        }
        /// <summary>
        /// Clone source follows the same order as the role: base first on attach, children first on
        /// detach.
        /// </summary>
        protected override void OnAttachCloneSource(Client.ViewModels.Admin.RoleViewModel CloneSource)
        {
            base.OnAttachCloneSource(CloneSource);
            this.CompanyRoleTypeMembers.CloneSource = CloneSource;
            this.PropertyRoleTypeMembers.CloneSource = CloneSource;
        }
        protected override void OnDetachCloneSource(Client.ViewModels.Admin.RoleViewModel CloneSource)
        {
            this.CompanyRoleTypeMembers.CloneSource = null;
            this.PropertyRoleTypeMembers.CloneSource = null;
            base.OnDetachCloneSource(CloneSource);
        }
        /// <summary>
        /// Base initialization runs before the lock and before the ActiveRole check. With no active
        /// role, the InvalidOperationException is thrown only after the base has already run.
        /// </summary>
        protected override void InitializeCore(PrePopulateEditRole Prepopulate)
        {
            base.InitializeCore(Prepopulate);
            lock (InitializeLock)
            {
                if (this.ActiveRole == null) { throw new InvalidOperationException("ActiveRole has not been set."); }

                // Cleared before refilling, so running initialization again does not duplicate
                // member types.
                this._EditRoleMemberTypes.Clear();

                // Clearing removes any existing name filter fields, so the setup methods'
                // existence check will not skip adding them again.
                this.CompanyRoleTypeMembers.SourcesFilterConditions.ClearItems();
                this.PropertyRoleTypeMembers.SourcesFilterConditions.ClearItems();

                this._EditRoleMemberTypes.AddRange(Prepopulate.SecurityUserMemberTypes.Select(o => new NORDABEXConstantEntryViewModel(o)));
                // Selects the first member type when at least one exists. With an empty list
                // nothing is moved, and SelectedEditRoleMemberType may read as None.
                if (this._EditRoleMemberTypesView.Cast<NORDABEXConstantEntryViewModel>().Count() > 0)
                    this._EditRoleMemberTypesView.MoveCurrentToFirst();

                this.CompanyRoleTypeMembers.Initialize(Prepopulate);
                // Without the license the property editor is not initialized here, and both Get
                // methods below leave out its members.
                if (FWK.UI.LicensingManager.Instance.IsPropertyManagementLicensed)
                {
                    this.PropertyRoleTypeMembers.Initialize(Prepopulate);
                }
            }
        }

        #endregion

        #region Utility
        /// <summary>
        /// Each child returns a keyed result whose Values are groups of user roles; they are
        /// appended company groups first. For example, two company groups of 2 and 3 give 5
        /// entries, plus any property groups when licensed.
        /// </summary>
        public Shared.Models.ModelCollection<Shared.Models.Admin.UserRole> GetSourceMembers()
        {
            var retVal = new Shared.Models.ModelCollection<Shared.Models.Admin.UserRole>();

            foreach (var i in this.CompanyRoleTypeMembers.GetSourceMembers().Values)
            {
                retVal.AddRange(i);
            }
            if (FWK.UI.LicensingManager.Instance.IsPropertyManagementLicensed)
            {
                foreach (var i in this.PropertyRoleTypeMembers.GetSourceMembers().Values)
                {
                    retVal.AddRange(i);
                }
            }

            return retVal;
        }
        /// <summary>
        /// Same flattening and license check as GetSourceMembers, but over the members each editor
        /// reports as changed.
        /// </summary>
        public Shared.Models.ModelCollection<Shared.Models.Admin.UserRole> GetChangedSourceMembers()
        {
            var retVal = new Shared.Models.ModelCollection<Shared.Models.Admin.UserRole>();

            foreach (var i in this.CompanyRoleTypeMembers.GetChangedSourceMembers().Values)
            {
                retVal.AddRange(i);
            }
            if (FWK.UI.LicensingManager.Instance.IsPropertyManagementLicensed)
            {
                foreach (var i in this.PropertyRoleTypeMembers.GetChangedSourceMembers().Values)
                {
                    retVal.AddRange(i);
                }
            }

            return retVal;
        }
        #endregion
    }
}
