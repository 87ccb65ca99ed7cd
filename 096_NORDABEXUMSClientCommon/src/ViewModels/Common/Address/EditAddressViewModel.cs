/*
 * View model for an address edit dialog with cascading country, state and county pick lists. The
 * constructor builds the collections and their views, then loads address types and a country tree
 * (countries with nested states and counties) from a remote service. Assigning ActiveAddress swaps
 * the address's type, country, state and county for the matching instances in those lists.
 * Selecting a country refilters the states view, and selecting a state refilters the counties
 * view, since each filter reads the current selection. Commands open nested dialogs to add a state
 * or country (reloading the lists and reselecting by ID), preview a formatted copy of the address,
 * or close the dialog with a true or false result.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Windows.Common.Address;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Address
{
    /// <summary>
    /// Selection state lives in the collection views' current items, not in fields, so the
    /// Selected* properties and the filters always read the views.
    /// </summary>
    public class EditAddressViewModel : FormViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Backing field for ActiveAddress; it is assigned only through the setter so attach and
        /// detach run on every change.
        /// </summary>
        AddressViewModel _ActiveAddress;
        /// <summary>
        /// Only stored and change-notified here.
        /// </summary>
        bool _LockIsPrimary;

        /// <summary>
        /// The four lists are filled from the remote service by RefreshAllLists; only the views
        /// over the states and counties lists get filters.
        /// </summary>
        readonly SyncObservableCollection<AddressTypeViewModel> _AllAddressTypes;
        readonly SyncObservableCollection<StateViewModel> _AllStates;
        readonly SyncObservableCollection<CountryViewModel> _AllCountries;
        readonly SyncObservableCollection<CountyViewModel> _AllCounties;
        /// <summary>
        /// Each view's current item is that list's selection; moving it raises CurrentChanged for
        /// the views that subscribe.
        /// </summary>
        readonly SyncListCollectionView _AllAddressTypesView;
        readonly SyncListCollectionView _AllStatesView;
        readonly SyncListCollectionView _AllCountriesView;
        readonly SyncListCollectionView _AllCountiesView;

        #region DefinedCommands
        readonly DelegateCommand _AddStateCommand;
        readonly DelegateCommand _AddCountryCommand;
        readonly DelegateCommand _PreviewAddressCommand;
        readonly DelegateCommand _OKCommand;
        readonly DelegateCommand _CloseCommand;

        #endregion

        /// <summary>
        /// Set true at the end of the constructor; while true, a country change does not auto-pick
        /// a state.
        /// </summary>
        public bool isloading;
        /// <summary>
        /// Passed to the preview view model together with the temporary address.
        /// </summary>
        public string contactName;

        #endregion

        #region Public Properties

        public AddressViewModel ActiveAddress
        {
            get
            {
                return _ActiveAddress;
            }
            set
            {
                // Reassigning the same instance is a no-op, so nothing is re-attached or
                // re-notified.
                if (_ActiveAddress == value)
                    return;

                if (_ActiveAddress != null)
                    DetachAddress(_ActiveAddress);

                _ActiveAddress = value;

                // Attaching replaces the address's related objects with instances taken from the
                // loaded lists.
                if (_ActiveAddress != null)
                    AttachAddress(_ActiveAddress);

                OnPropertyChanged(() => ActiveAddress);
                // Both flags derive from ActiveAddress, so they are notified with it.
                OnPropertyChanged(() => HasActiveAddress);
                OnPropertyChanged(() => HasActiveNewAddress);
            }
        }

        public bool HasActiveAddress
        {
            get { return ActiveAddress != null; }
        }

        public bool HasActiveNewAddress
        {
            // An address counts as new when its AddressID is 0 or negative, e.g. 0 gives true and
            // 42 gives false; GetFormText uses this to pick Add or Edit mode.
            get { return HasActiveAddress && !(ActiveAddress.AddressID > 0); }
        }

        public bool LockIsPrimary
        {
            get
            {
                return _LockIsPrimary;
            }
            set
            {
                if (_LockIsPrimary == value)
                    return;

                _LockIsPrimary = value;

                OnPropertyChanged(() => LockIsPrimary);
            }
        }

        public IEnumerable<AddressTypeViewModel> AllAddressTypes
        {
            get { return _AllAddressTypes; }
        }

        public ICollectionView AllAddressTypesView
        {
            get { return _AllAddressTypesView; }
        }

        public AddressTypeViewModel SelectedAddressType
        {
            get { return AllAddressTypesView.CurrentItem as AddressTypeViewModel; }
            set { AllAddressTypesView.MoveCurrentTo(value); }
        }

        public IEnumerable<StateViewModel> AllStates
        {
            get { return _AllStates; }
        }

        public ICollectionView AllStatesView
        {
            get { return _AllStatesView; }
        }

        public StateViewModel SelectedState
        {
            // Reads the view's current item; the setter moves currency, which fires
            // AllStateView_CurrentChanged and so refreshes the counties.
            get { return AllStatesView.CurrentItem as StateViewModel; }
            set { AllStatesView.MoveCurrentTo(value); }
        }

        public IEnumerable<CountryViewModel> AllCountries
        {
            get { return _AllCountries; }
        }

        public ICollectionView AllCountriesView
        {
            get { return _AllCountriesView; }
        }

        public CountryViewModel SelectedCountry
        {
            // The setter fires AllCountriesView_CurrentChanged, which refreshes states and
            // counties and may set the active address's state.
            get { return AllCountriesView.CurrentItem as CountryViewModel; }
            set { AllCountriesView.MoveCurrentTo(value); }
        }

        public IEnumerable<CountyViewModel> AllCounties
        {
            get { return _AllCounties; }
        }

        public ICollectionView AllCountiesView
        {
            get { return _AllCountiesView; }
        }

        public CountyViewModel SelectedCounty
        {
            get { return AllCountiesView.CurrentItem as CountyViewModel; }
            set { AllCountiesView.MoveCurrentTo(value); }
        }

        /// <summary>
        /// Set once by the constructor and never changed afterwards.
        /// </summary>
        public bool CanEditAddress { get; private set; }

        public ICommand AddStateCommand
        {
            get { return _AddStateCommand; }
        }

        public ICommand AddCountryCommand
        {
            get { return _AddCountryCommand; }
        }

        public ICommand PreviewAddressCommand
        {
            get { return _PreviewAddressCommand; }
        }

        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// The parameterless form opens the dialog with editing allowed.
        /// </summary>
        public EditAddressViewModel()
            : this(true)
        {

        }

        /// <summary>
        /// Order matters: collections and views exist before the commands and before
        /// RefreshAllLists fills them, and isloading is set last.
        /// </summary>
        public EditAddressViewModel(bool canEdit)
        {
            CanEditAddress = canEdit;

            _AllAddressTypes = new SyncObservableCollection<AddressTypeViewModel>();
            _AllAddressTypesView = new SyncListCollectionView(_AllAddressTypes);

            _AllStates = new SyncObservableCollection<StateViewModel>();
            _AllStatesView = new SyncListCollectionView(_AllStates);
            _AllStatesView = new SyncListCollectionView(_AllStates);
            _AllStatesView.CurrentChanged += AllStateView_CurrentChanged;

            _AllCounties = new SyncObservableCollection<CountyViewModel>();
            _AllCountiesView = new SyncListCollectionView(_AllCounties);
            // This filter is cleared and re-attached on every reload in RefreshCountriesAndStates.
            _AllCountiesView.Filter = AllCountiesView_Filter;

            _AllCountries = new SyncObservableCollection<CountryViewModel>();
            _AllCountriesView = new SyncListCollectionView(_AllCountries);
            _AllCountriesView.CurrentChanged += AllCountriesView_CurrentChanged;



            _AddCountryCommand = new DelegateCommand(DoAddCountryCommand, CanDoAddCountryCommand);
            _AddStateCommand = new DelegateCommand(DoAddStateCommand, CanDoAddStateCommand);
            _PreviewAddressCommand = new DelegateCommand(DoPreviewAddressCommand, CanDoPreviewAddressCommand);
            _OKCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

            // Lists are loaded here, before any address is attached, because AttachAddress looks
            // IDs up in them.
            RefreshAllLists();
            isloading = true;
        }

        /// <summary>
        /// For example, if the newly selected country has exactly one state, that state is set on
        /// the active address and selected; with two or more, the state whose StateID is -1 is
        /// used; with none, the state is left unchanged.
        /// </summary>
        private void AllCountriesView_CurrentChanged(object sender, EventArgs e)
        {
            // States are refreshed first so the filtered list matches the new country before any
            // state is picked.
            AllStatesView.Refresh();
            if (SelectedCountry != null && !isloading)
            {
                // Queries the full AllStates collection, not the filtered view; the query is
                // deferred and re-run by each Count() call.
                var thestates = AllStates.Where(o => o.CountryID == SelectedCountry.CountryID);
                if (thestates.Count() == 1)
                {
                    ActiveAddress.State = AllStates.Where(o => o.CountryID == SelectedCountry.CountryID).FirstOrDefault();
                    SelectedState = ActiveAddress.State;
                }
                if (thestates.Count() > 1)
                {
                    ActiveAddress.State = AllStates.Where(o => o.StateID == -1).FirstOrDefault();
                    SelectedState = ActiveAddress.State;
                }
            }

            // Counties refresh last because the state may have just been changed above.
            AllCountiesView.Refresh();
        }

        private void AllStateView_CurrentChanged(object sender, EventArgs e)
        {
            AllStatesView.Refresh();
            AllCountiesView.Refresh();
        }

        /// <summary>
        /// Entries with StateID 0 or less are always shown. Other states are shown only when their
        /// country matches the selected country, e.g. with country 5 selected, a state of country 5
        /// is kept and one of country 7 is hidden.
        /// </summary>
        private bool AllStatesView_Filter(object Item)
        {
            var state = Item as StateViewModel;
            if (state == null)
                return false;
            if (state.StateID <= 0)
                return true;

            var country = SelectedCountry;
            // With no country selected, or one whose ID is 0 or less, every real state is hidden.
            if (country == null || country.CountryID <= 0)
                return false;

            return (state.Country.CountryID == country.CountryID);
        }

        /// <summary>
        /// Same pattern keyed on the selected state; the blank county with ID 0 added during reload
        /// always passes.
        /// </summary>
        private bool AllCountiesView_Filter(object Item)
        {
            var county = Item as CountyViewModel;
            if (county == null)
                return false;

            if (county.CountyID <= 0)
                return true;

            var state = SelectedState;
            if (state == null || state.StateID <= 0)
                return false;

            return (county.State.StateID == state.StateID);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Opens the state editor for a new state already tied to the address's country. After OK
        /// the lists are rebuilt, so the country and state are reselected by ID.
        /// </summary>
        private void DoAddStateCommand()
        {
            if (!CanDoAddStateCommand())
                return;

            try
            {
                var newState = new StateViewModel(new State()
                {
                    Country = ActiveAddress.Country.Model
                });

                // Both stay 0 when the dialog is cancelled, which skips the reselect steps below.
                int cSelectedStateID = 0, cSelectedCountryID = 0;
                using (EditStateViewModel vm = new EditStateViewModel())
                {
                    vm.ActiveState = newState;
                    using (EditStateWindow wnd = new EditStateWindow() { ViewModel = vm })
                    {
                        wnd.Owner = OwnerWindow;
                        wnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        if (wnd.ShowDialog() == true)
                        {
                            cSelectedStateID = newState.StateID;
                            cSelectedCountryID = newState.CountryID;
                            RefreshCountriesAndStates();
                        }
                    }
                    vm.ActiveState = null;
                }

                // The country is selected before the state because the state filter depends on
                // SelectedCountry, so the new state must pass that filter.
                if (cSelectedCountryID > 0)
                    SelectedCountry = AllCountries.Where(o => o.CountryID == cSelectedCountryID).FirstOrDefault();

                if (cSelectedStateID > 0)
                    SelectedState = AllStates.Where(o => o.StateID == cSelectedStateID).FirstOrDefault();
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                // Both catch branches show the error in a message box titled with the form text.
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// A country with ID above 0 is required because the new state is linked to the address's
        /// country.
        /// </summary>
        private bool CanDoAddStateCommand()
        {
            return HasActiveAddress && ActiveAddress.CountryID > 0;
        }

        /// <summary>
        /// Opens the country editor for a blank country; after OK the lists are rebuilt, the new
        /// country is selected by ID and the state selection is cleared.
        /// </summary>
        private void DoAddCountryCommand()
        {
            if (!CanDoAddCountryCommand())
                return;

            try
            {
                var newCountry = new CountryViewModel(new Country());
                int cSelectedCountryID = 0;
                using (EditCountryViewModel vm = new EditCountryViewModel(0))
                {
                    vm.ActiveCountry = newCountry;
                    using (EditCountryWindow wnd = new EditCountryWindow() { ViewModel = vm })
                    {
                        wnd.Owner = OwnerWindow;
                        wnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        if (wnd.ShowDialog() == true)
                        {
                            cSelectedCountryID = newCountry.CountryID;
                            RefreshCountriesAndStates();
                        }
                    }
                }

                if (cSelectedCountryID > 0)
                {
                    SelectedCountry = AllCountries.Where(o => o.CountryID == cSelectedCountryID).FirstOrDefault();
                    SelectedState = null;
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get(ex), GetFormText(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private bool CanDoAddCountryCommand()
        {
            return HasActiveAddress;
        }

        /// <summary>
        /// Copies the active address into a new Address model, turning null or empty strings into
        /// string.Empty, and shows it in a modal preview window. The address's State, Country and
        /// County are read directly, so each must be set first.
        /// </summary>
        private void DoPreviewAddressCommand()
        {
            if (!CanDoPreviewAddressCommand())
                return;

            try
            {
                var tempAddress = new NORDABEX.UMS.Shared.Models.Address();
                tempAddress.Address1 = string.IsNullOrEmpty(ActiveAddress.Address1) ? string.Empty : ActiveAddress.Address1;
                tempAddress.Address2 = string.IsNullOrEmpty(ActiveAddress.Address2) ? string.Empty : ActiveAddress.Address2;
                tempAddress.Address3 = string.IsNullOrEmpty(ActiveAddress.Address3) ? string.Empty : ActiveAddress.Address3;
                tempAddress.Address4 = string.IsNullOrEmpty(ActiveAddress.Address4) ? string.Empty : ActiveAddress.Address4;
                tempAddress.BuildingNo = string.IsNullOrEmpty(ActiveAddress.BuildingNo) ? string.Empty : ActiveAddress.BuildingNo;
                tempAddress.UnitNo = string.IsNullOrEmpty(ActiveAddress.UnitNo) ? string.Empty : ActiveAddress.UnitNo;
                tempAddress.City = string.IsNullOrEmpty(ActiveAddress.City) ? string.Empty : ActiveAddress.City;
                tempAddress.State = new State();
                tempAddress.State.StateName = string.IsNullOrEmpty(ActiveAddress.State.StateName) ? string.Empty : ActiveAddress.State.StateName;
                tempAddress.State.StateAbv = string.IsNullOrEmpty(ActiveAddress.State.StateAbv) ? string.Empty : ActiveAddress.State.StateAbv; ;
                tempAddress.Country = new Country();
                // Only the country carries an ID into the preview; the state and county copies
                // hold names and abbreviations only.
                tempAddress.Country.CountryID = ActiveAddress.CountryID;
                tempAddress.Country.CountryName = string.IsNullOrEmpty(ActiveAddress.Country.CountryName) ? string.Empty : ActiveAddress.Country.CountryName;
                tempAddress.Country.CountryAbv = string.IsNullOrEmpty(ActiveAddress.Country.CountryAbv) ? string.Empty : ActiveAddress.Country.CountryAbv; ;
                tempAddress.County = new County();
                tempAddress.County.CountyName = string.IsNullOrEmpty(ActiveAddress.County.CountyName) ? string.Empty : ActiveAddress.County.CountyName;
                tempAddress.County.CountyAbv = string.IsNullOrEmpty(ActiveAddress.County.CountyAbv) ? string.Empty : ActiveAddress.County.CountyAbv; ;

                tempAddress.ZIPCode = string.IsNullOrEmpty(ActiveAddress.ZIPCode) ? string.Empty : ActiveAddress.ZIPCode;

                // CareOf is always blank in the preview.
                tempAddress.CareOf = string.Empty;

                // The view model and the window are both disposed when the modal preview closes.
                using (PreviewCountryAddressViewModel vm = new PreviewCountryAddressViewModel(tempAddress, contactName))
                using (PreviewCountryAddressWindow wnd = new PreviewCountryAddressWindow() { DataContext = vm, ViewModel = vm })
                {
                    wnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    // The owner is set just before ShowDialog and cleared right after it returns.
                    SetWindowOwner(wnd);
                    wnd.ShowDialog();
                    ClearWindowOwner(wnd);
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }

        private bool CanDoPreviewAddressCommand()
        {
            return HasActiveAddress;
        }

        /// <summary>
        /// Nothing is saved here. Validation is switched on, and if the address is invalid the
        /// dialog stays open; otherwise it asks to close with a true result.
        /// </summary>
        private void DoSaveCommand()
        {
            if (!CanDoSaveCommand())
                return;

            var activeAddress = ActiveAddress;

            // IsValidating is set before IsValid is read.
            activeAddress.IsValidating = true;
            if (!activeAddress.IsValid)
                return;

            RaiseRequestClose(true);
        }

        private bool CanDoSaveCommand()
        {
            return HasActiveAddress;
        }

        /// <summary>
        /// Requests close with a false result; this command is always enabled.
        /// </summary>
        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;

            RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Loads address types, then the country tree, then counties, with the wait cursor shown
        /// during the load.
        /// </summary>
        private void RefreshAllLists()
        {
            UseWaitCursor = true;
            try
            {
                RefreshAddressTypes();
                RefreshCountriesAndStates();
                RefreshCounties();
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        private void RefreshAddressTypes()
        {
            UseWaitCursor = true;
            try
            {
                // The remote result replaces the list contents completely; existing entries are
                // cleared first.
                var result = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, ModelCollection<AddressType>>(s => s.GetAddressTypes());
                _AllAddressTypes.Clear();
                _AllAddressTypes.AddRange(result.Select(o => new AddressTypeViewModel(o)));
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Rebuilds countries, states and counties from one remote call. The state and county
        /// filters are detached while the lists are cleared and refilled, then re-attached once all
        /// three are complete.
        /// </summary>
        private void RefreshCountriesAndStates()
        {
            UseWaitCursor = true;
            try
            {
                _AllStatesView.Filter = null;
                _AllCountiesView.Filter = null;

                // The call returns countries with their states and counties nested; states and
                // counties below are flattened out of that tree.
                var result = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, ModelCollection<Country>>(s => s.GetCountriesStatesAndCounties());
                _AllCountries.Clear();
                _AllCountries.AddRange(result.Select(o => new CountryViewModel(o)));

                _AllStates.Clear();
                _AllCounties.Clear();
                // A blank county with ID 0 goes first; it always passes the counties filter, so an
                // empty choice is offered for every state.
                var defCounty = new CountyViewModel(new County() { CountyID = 0, CountyAbv = " ", CountyName = " " });
                _AllCounties.Add(defCounty);
                foreach (var country in _AllCountries)
                {
                    _AllStates.AddRange(country.States);
                }

                foreach (var state in _AllStates)
                {
                    _AllCounties.AddRange(state.Counties);
                }


                // AllStatesView_Filter is attached only here, so the states view is unfiltered
                // until the first reload finishes.
                _AllStatesView.Filter = AllStatesView_Filter;
                _AllCountiesView.Filter = AllCountiesView_Filter;
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        private void RefreshCounties()
        {
            UseWaitCursor = true;
            try
            {
              
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Each ID above 0 is resolved to the loaded instance with that ID, or null if none
        /// matches. For ID 0 or less, the type, country and state fall back to the first loaded
        /// item, while the county is left as it was. For example, AddressTypeID 3 picks type 3, and
        /// 0 picks the first type.
        /// </summary>
        private void AttachAddress(AddressViewModel Address)
        {
            if (Address == null)
                throw new ArgumentNullException("Address");

            if (Address.AddressTypeID > 0)
                Address.AddressType = AllAddressTypes.Where(o => o.AddressTypeID == Address.AddressTypeID).FirstOrDefault();
            else
                Address.AddressType = AllAddressTypes.FirstOrDefault();

            if (Address.CountyID > 0)
                Address.County = AllCounties.Where(o => o.CountyID == Address.CountyID).FirstOrDefault();

            if (Address.CountryID > 0)
                Address.Country = AllCountries.Where(o => o.CountryID == Address.CountryID).FirstOrDefault();
            else
                Address.Country = AllCountries.FirstOrDefault();

            // States are looked up in the full list, not the filtered view, so any country's state
            // can be resolved here.
            if (Address.StateID > 0)
                Address.State = AllStates.Where(o => o.StateID == Address.StateID).FirstOrDefault();
            else
                Address.State = AllStates.FirstOrDefault();
        }

        /// <summary>
        /// Only rejects null; no other state is released.
        /// </summary>
        private void DetachAddress(AddressViewModel Address)
        {
            if (Address == null)
                throw new ArgumentNullException("Address");
        }

        protected override string GetFormText()
        {
            // The title comes from AccessManager, in Add mode for a new address and Edit mode
            // otherwise.
            return AccessManager.GetFormText("EditAddress", HasActiveNewAddress ? FormMode.Add : FormMode.Edit);
        }

        #endregion
    }
}
