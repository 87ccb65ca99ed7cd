/*
 * A form view model for creating or editing one customer/location demographic record, held in
 * ActiveCustomerLocationDemographic, which must be set before Initialize is called. Initialize
 * starts a background thread that, under a lock, loads demographic types and company items from
 * remote services, links each item to a shared type instance and preselects a type. Selecting a
 * type re-filters the item list so only items of that type show. The type list is also filtered by
 * whether the record has a customer and a location. OK validates the record and either persists it
 * remotely or, when SaveToDatabase is false, only closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Demographics
{
    public class EditCustomerLocationDemographicViewModel : FormViewModelBase
    {
        #region Constructors

        public EditCustomerLocationDemographicViewModel()
        {
            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

            _DemographicTypes = new ObservableCollectionFilterConditionsViewModel<DemographicTypeViewModel>();
            _DemographicTypes.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
            _DemographicItems = new ObservableCollectionFilterConditionsViewModel<DemographicItemViewModel>();
            _DemographicItems.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
            // Changing the selected type re-runs the item filter, so the visible items always
            // follow the type selection.
            _DemographicTypes.SelectedItemChanged += DemographicTypes_SelectedItemChanged;
            // Each list gets an extra predicate: types are narrowed by the active record's
            // customer/location IDs, and items by the selected type.
            _DemographicTypes.AdditionalFilter += DemographicTypes_AdditionalFilter;
            _DemographicItems.AdditionalFilter = DemographicItems_AdditionalFilter;

            // Defaults to persisting on OK; a caller can set it false to only validate and close,
            // leaving the record in memory.
            _SaveToDatabase = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A counter rather than a flag: IsInitializing stays true while it is above zero, and
        /// Interlocked keeps the count consistent when the setter runs on the loading thread.
        /// </summary>
        int _IsInitializing;
        public bool IsInitializing
        {
            get { return _IsInitializing > 0; }
            private set
            {
                if (value)
                {
                    System.Threading.Interlocked.Increment(ref _IsInitializing);
                }
                else
                {
                    System.Threading.Interlocked.Decrement(ref _IsInitializing);
                }

                OnPropertyChanged(() => IsInitializing);
            }
        }

        CustomerLocationDemographicViewModel _ActiveCustomerLocationDemographic;
        public CustomerLocationDemographicViewModel ActiveCustomerLocationDemographic
        {
            get { return _ActiveCustomerLocationDemographic; }
            set
            {
                if (_ActiveCustomerLocationDemographic == value)
                    return;

                _ActiveCustomerLocationDemographic = value;
                OnPropertyChanged(() => ActiveCustomerLocationDemographic);
                // The type-editing permission and the form title both depend on the active record,
                // so they are re-raised with it.
                OnPropertyChanged(() => CanEditDemographicType);
                OnPropertyChanged(() => FormText);
            }
        }

        /// <summary>
        /// A type can only be chosen for a record not yet saved (ID 0); a saved record keeps its
        /// type, and a null record gives false.
        /// </summary>
        public bool CanEditDemographicType
        {
            get
            {
                var ActiveDemographic = ActiveCustomerLocationDemographic;
                return ActiveDemographic != null
                    && ActiveDemographic.CustLocDemographicID == 0;
            }
        }

        bool _SaveToDatabase;
        public bool SaveToDatabase
        {
            get { return _SaveToDatabase; }
            set
            {
                if (_SaveToDatabase == value)
                    return;

                _SaveToDatabase = value;
                OnPropertyChanged(() => SaveToDatabase);
            }
        }

        readonly ObservableCollectionFilterConditionsViewModel<DemographicTypeViewModel> _DemographicTypes;
        public ObservableCollectionFilterConditionsViewModel<DemographicTypeViewModel> DemographicTypes
        {
            get { return _DemographicTypes; }
        }

        readonly ObservableCollectionFilterConditionsViewModel<DemographicItemViewModel> _DemographicItems;
        public ObservableCollectionFilterConditionsViewModel<DemographicItemViewModel> DemographicItems
        {
            get { return _DemographicItems; }
        }

        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }

        readonly DelegateCommand _OKCommand;

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        readonly DelegateCommand _CloseCommand;

        #endregion

        #region Members

        /// <summary>
        /// Skipped while DemographicItems reports IsUpdating; InitializeCore selects a type inside
        /// DemographicItems.DeferUpdate and calls ApplyFilter once afterwards.
        /// </summary>
        void DemographicTypes_SelectedItemChanged(object sender, EventArgs e)
        {
            if (DemographicItems.IsUpdating)
                return;

            DemographicItems.ApplyFilter();
        }

        /// <summary>
        /// A type is offered only if it fits the record: CustomerOnly needs CustomerID above 0,
        /// LocationOnly needs LocationID above 0, CustomerAndLocation needs both, and the customer
        /// test is waived when SaveToDatabase is false. Example: saving on, CustomerID 0,
        /// LocationID 12 shows only LocationOnly types. Other enum values, a null record or a
        /// non-type item are hidden.
        /// </summary>
        bool DemographicTypes_AdditionalFilter(object item)
        {
            var Type = item as DemographicTypeViewModel;
            if (Type == null)
                return false;

            var ActiveDemographic = ActiveCustomerLocationDemographic;
            if (ActiveCustomerLocationDemographic == null)
                return false;

            switch (Type.DemographicTypeEnum)
            {
                case DemographicTypeEnum.CustomerOnly:
                    return !SaveToDatabase
                        || ActiveDemographic.CustomerID > 0;
                case DemographicTypeEnum.LocationOnly:
                    return ActiveDemographic.LocationID > 0;
                case DemographicTypeEnum.CustomerAndLocation:
                    return (!SaveToDatabase || ActiveDemographic.CustomerID > 0)
                        && ActiveDemographic.LocationID > 0;

                default:
                    return false;
            }
        }

        /// <summary>
        /// An item shows only when its category's DemographicTypeID equals the selected type's;
        /// with no selected type or no category nothing shows.
        /// </summary>
        bool DemographicItems_AdditionalFilter(object item)
        {
            var ActiveItem = item as DemographicItemViewModel;
            if (ActiveItem == null)
                return false;

            var Type = DemographicTypes.SelectedItem;
            if (Type == null)
                return false;

            return ActiveItem.DemographicCategory != null
                && ActiveItem.DemographicCategory.DemographicTypeID == Type.DemographicTypeID;
        }

        /// <summary>
        /// Serializes InitializeCore so two Initialize calls cannot clear and refill the lists at
        /// the same time.
        /// </summary>
        readonly object InitializeLock = new object();

        public void Initialize()
        {
            // Returns at once, so callers cannot assume the lists are filled yet; as a background
            // thread it does not keep the process alive.
            new System.Threading.Thread(TryInitialize) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Any exception from loading, including the missing-record InvalidOperationException, is
        /// shown in a message box instead of escaping the thread.
        /// </summary>
        void TryInitialize()
        {
            try
            {
                InitializeCore();
            }
            catch (ExceptionManager.FacadeException exc)
            {
                this.ShowMessageBox(exc);
            }
            catch (Exception exc)
            {
                this.ShowMessageBox(exc);
            }
        }

        void InitializeCore()
        {
            lock (InitializeLock)
            {
                // While set, CanDoOKCommand returns false; the finally block clears both flags
                // even if loading fails.
                IsInitializing = true;
                UseWaitCursor = true;

                try
                {
                    // Lists are cleared first so a repeat Initialize replaces the contents instead
                    // of appending.
                    DemographicTypes.ClearItems();
                    DemographicItems.ClearItems();

                    var ActiveDemographic = ActiveCustomerLocationDemographic;
                    if (ActiveDemographic == null)
                        throw new InvalidOperationException("Customer location demographic must be provided before initialization.");

                    // Types come from the IRUBS service, items from the IWaterConservation service
                    // for the current company.
                    var Types = Client.Utils.RemoteObjects.Invoke((IRUBS r) => r.ListDemographicTypeModels());
                    var Items = Client.Utils.RemoteObjects.Invoke((IWaterConservation r) => r.GetDemographicItemModelsForCompany(FWK.UI.AccessManager.CompanyID));
                    // Types indexed by ID: used to drop duplicate types, to attach every item to
                    // the same shared type instance, and to find the default type for a new
                    // record.
                    var TypesByID = new System.Collections.Generic.Dictionary<int, DemographicTypeViewModel>();

                    using (ActiveDemographic.DeferUpdate())
                    {
                        using (DemographicTypes.DeferUpdate())
                        {
                            foreach (var Model in Types)
                            {
                                // For a repeated ID the first model wins.
                                if (TypesByID.ContainsKey(Model.DemographicTypeID))
                                    continue;

                                var Type = new DemographicTypeViewModel(Model);
                                TypesByID.Add(Model.DemographicTypeID, Type);
                                DemographicTypes.AllItems.Add(Type);
                            }
                        }
                        DemographicTypes.ApplyFilter();

                        using (DemographicItems.DeferUpdate())
                        {
                            foreach (var Model in Items)
                            {
                                DemographicTypeViewModel Type;
                                // Items with no category, no category type, or a type that was not
                                // loaded are skipped.
                                if (Model.DemographicCategory == null
                                    || Model.DemographicCategory.DemographicType == null
                                    || !TypesByID.TryGetValue(Model.DemographicCategory.DemographicType.DemographicTypeID, out Type))
                                    continue;

                                var Item = new DemographicItemViewModel(Model);
                                // If the view model wraps no category, an empty one is created so
                                // the shared type from TypesByID can be attached to it.
                                if (Item.DemographicCategory == null)
                                    Item.DemographicCategory = new DemographicCategoryViewModel(new DemographicCategory());

                                Item.DemographicCategory.DemographicType = Type;
                                // When this is the record's current item, its type is selected and
                                // the record's DemographicItem is replaced by this instance so it
                                // matches an entry in the list.
                                if (ActiveDemographic.DemographicItemID == Item.DemographicItemID)
                                {
                                    DemographicTypes.SelectedItem = Type;
                                    ActiveDemographic.DemographicItem = Item;
                                }

                                DemographicItems.AllItems.Add(Item);
                            }
                        }
                        DemographicItems.ApplyFilter();

                        // For a new record (ID 0) a default type is picked from which IDs are set,
                        // overriding any selection above. With saving on: CustomerID 5, LocationID
                        // 0 gives CustomerOnly; CustomerID 0, LocationID 9 gives LocationOnly;
                        // both 0 gives Neither and nothing is selected. With saving off, a set
                        // location gives CustomerAndLocation, otherwise CustomerOnly.
                        if (ActiveDemographic.CustLocDemographicID == 0)
                        {
                            var CustomerID = ActiveDemographic.CustomerID;
                            var LocationID = ActiveDemographic.LocationID;
                            var TypeEnum = (!SaveToDatabase || CustomerID > 0) && LocationID > 0
                                ? DemographicTypeEnum.CustomerAndLocation
                                : (!SaveToDatabase || CustomerID > 0)
                                ? DemographicTypeEnum.CustomerOnly
                                : LocationID > 0
                                ? DemographicTypeEnum.LocationOnly
                                : DemographicTypeEnum.Neither;

                            DemographicTypeViewModel Type;
                            // The enum value is cast to int and used as a type ID, so a type is
                            // selected only when a loaded type has that ID.
                            if (TypeEnum != DemographicTypeEnum.Neither
                                && TypesByID.TryGetValue((int)TypeEnum, out Type))
                            {
                                DemographicTypes.SelectedItem = Type;
                            }
                        }
                    }
                }
                finally
                {
                    UseWaitCursor = false;
                    IsInitializing = false;
                }
            }
        }

        void DoOKCommand()
        {
            if (!CanDoOKCommand())
                return;

            var ActiveDemographic = ActiveCustomerLocationDemographic;
            if (ActiveDemographic == null)
                return;

            // Validation is switched on at the first OK and all properties re-notified so errors
            // show; an invalid record stops here and the form stays open.
            if (!ActiveDemographic.IsDataAnnotationValidationEnabled)
            {
                ActiveDemographic.IsDataAnnotationValidationEnabled = true;
                ActiveDemographic.NotifyAllPropertiesChanged();
            }

            if (!ActiveDemographic.IsValid)
                return;

            // Without saving, the record is marked unchanged so closing does not prompt, and the
            // form closes with a true result.
            if (!SaveToDatabase)
            {
                ActiveDemographic.ResetHasChanges();
                RaiseRequestClose(true);
                return;
            }

            try
            {
                // The current user is stamped on the model before persisting, and the returned ID
                // is written back so the record counts as saved.
                User UserIDNo = new User();
                UserIDNo.UserIDNo = FWK.UI.AccessManager.UserIDNo;
                ActiveDemographic.Model.UserAltered = UserIDNo;
                ActiveDemographic.Model.CustLocDemographicID = Client.Utils.RemoteObjects.Invoke((IRUBS r) => r.PersistCustomerLocationDemographic(ActiveDemographic.Model));
                ActiveDemographic.ResetHasChanges();
                RaiseRequestClose(true);
            }
            catch (ExceptionManager.FacadeException exc)
            {
                this.ShowMessageBox(exc);
            }
            catch (Exception exc)
            {
                this.ShowMessageBox(exc);
            }
        }

        /// <summary>
        /// False during initialization, with no record, or when neither CustomerID nor LocationID
        /// is above 0.
        /// </summary>
        bool CanDoOKCommand()
        {
            if (IsInitializing)
                return false;

            var ActiveDemographic = ActiveCustomerLocationDemographic;
            return ActiveDemographic != null
                && (ActiveDemographic.CustomerID > 0
                    || ActiveDemographic.LocationID > 0);
        }

        void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;

            // Closes with a false result; unsaved changes are checked in OnFormClosed.
            RaiseRequestClose(false);
        }

        bool CanDoCloseCommand()
        {
            return true;
        }

        /// <summary>
        /// Only user-initiated closes are checked; for any other reason it returns without calling
        /// the base. With unsaved changes, answering No to the prompt cancels the close.
        /// </summary>
        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing)
                return;

            var ActiveDemographic = ActiveCustomerLocationDemographic;
            if (ActiveDemographic != null
                && ActiveDemographic.HasChanges)
            {
                e.Cancel = this.ShowFormClosingMessageBox() == System.Windows.MessageBoxResult.No;
            }

            base.OnFormClosed(sender, e);
        }

        /// <summary>
        /// Edit when the record has an ID above 0, Insert otherwise, including when no record is
        /// set.
        /// </summary>
        protected override string GetFormText()
        {
            var Mode = ActiveCustomerLocationDemographic != null && ActiveCustomerLocationDemographic.CustLocDemographicID > 0
                ? FWK.UI.FormMode.Edit
                : FWK.UI.FormMode.Insert;

            return FWK.UI.AccessManager.GetFormText("EditCustomerLocationDemographic",
                Mode);
        }

        #endregion
    }
}
