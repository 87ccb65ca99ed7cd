/*
 * A wizard page lets the user limit a data extract by nothing, meter size, manufacturer or
 * installation date, and for the two list choices pick which items to include. The constructor
 * fetches the company's meter sizes and manufacturers through remote inventory calls and wraps
 * each one in a selectable item view model. Four flags back the single `_option` value, and each
 * change re-raises notifications for the flags, the visibility properties and both lists through
 * RaiseMeterOptionsChanged. Validation stays silent until the user first tries to move next. After
 * that, the indexer reports an empty list for the chosen limit, and ValidateMoveNextCore blocks
 * the move.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Common;
using NORDABEX.UMS.Common.DataExtractModule;
using NORDABEX.UMS.Common.DataExtractModule.Models;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Interfaces;
using System;
using System.Linq;
using System.Text;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI;


namespace NORDABEX.UMS.Client.DataExtractModule.ViewModels
{
    public class DataExtractOptionsPageViewModel : WizardPageViewModel
    {
        private BindingListFilterConditionsViewModel<IncludeMeterSizesViewModel> _MeterSizesToInclude;
        private BindingListFilterConditionsViewModel<IncludeManufacturersViewModel> _ManufacturersToInclude;
        private bool _IsNone;
        private bool _IsMeterSize;
        private bool _IsManufacturer;
        private bool _IsInstallationDate;
        /// <summary>
        /// The chosen limit. The indexer and ValidateMoveNextCore read this value, not the four
        /// flags, to decide whether a list needs a selection.
        /// </summary>
        public DataExtractOptions _option;
        private DateTime _InstallationDate;
        private bool _IsValidating;
        private string _StreetName;
        /// <summary>
        /// Hides the base property with a typed view, and the `as` cast gives null when the
        /// previous page is of another type.
        /// </summary>
        public new DataExtractLimitOptionsPageViewModel PreviousViewModel
        {
            get { return base.PreviousViewModel as DataExtractLimitOptionsPageViewModel; }
        }
        /// <summary>
        /// Null whenever PreviousViewModel is null, so callers must check before using the limit
        /// options from the page before.
        /// </summary>
        public BaseLimitOptionsViewModel BaseLimitOptions
        {
            get
            {
                if (this.PreviousViewModel == null)
                    return null;
                else
                    return this.PreviousViewModel.BaseLimitOptionsViewModel;
            }
        }
        public BindingListFilterConditionsViewModel<IncludeMeterSizesViewModel> MeterSizesToInclude
        {
            get { return _MeterSizesToInclude; }
        }
        public BindingListFilterConditionsViewModel<IncludeManufacturersViewModel> ManufacturersToInclude
        {
            get { return _ManufacturersToInclude; }
        }
        /// <summary>
        /// Setting IsNone, whether to true or false, puts `_option` back to None and clears the
        /// other three flags. Setting it false therefore leaves all four flags false.
        /// </summary>
        public bool IsNone
        {
            get { return _IsNone; }
            set
            {
                if (_IsNone != value)
                {
                    // Each flag setter writes all four backing fields directly rather than through
                    // the other setters. This avoids a chain of setter calls, and one
                    // RaiseMeterOptionsChanged then notifies everything. _option falls back to
                    // None when a flag is turned off.
                    _option = DataExtractOptions.None;
                   _IsNone = value;
                   _IsMeterSize = false;
                   _IsManufacturer = false;
                   _IsInstallationDate = false;
                   RaiseMeterOptionsChanged();
                }
            }
        }
        public bool IsMeterSize
        {
            get { return _IsMeterSize; }
            set
            {
                if (_IsMeterSize != value)
                {
                    // Turning this one on turns the rest off, as radio buttons would; turning it
                    // off falls back to None.
                    _option = value ? DataExtractOptions.MeterSize : DataExtractOptions.None;
                    _IsNone = !value;
                   _IsMeterSize = value;
                   _IsManufacturer = false;
                   _IsInstallationDate  = false;
                   RaiseMeterOptionsChanged();
                }
            }
        }
        public bool IsManufacturer
        {
            get { return _IsManufacturer; }
            set
            {
                if (_IsManufacturer != value)
                {
                    _option = value ? DataExtractOptions.Manufacturer : DataExtractOptions.None;
                   _IsNone = !value;
                   _IsMeterSize = false;
                   _IsManufacturer = value;
                   _IsInstallationDate =  false;
                   RaiseMeterOptionsChanged();
                }
            }
        }
        public bool IsInstallationDate
        {
            get { return _IsInstallationDate; }
            set
            {
                if (_IsInstallationDate != value)
                {
                    _option = value ? DataExtractOptions.InstallationDate : DataExtractOptions.None;
                    _IsNone = !value;
                    _IsMeterSize = false;
                    _IsManufacturer = false;
                    _IsInstallationDate = value;
                    RaiseMeterOptionsChanged();
                }
            }
        }
        /// <summary>
        /// Assigning Option changes only `_option`. The four flags keep their old values, so for
        /// example Option = Manufacturer with IsNone still true shows the None choice while
        /// validation acts on Manufacturer.
        /// </summary>
        public DataExtractOptions Option
        {
            get { return _option; }                                         
            set
            {
                if (_option != value)
                {
                    _option = value;
                    OnPropertyChanged(() => Option);
                    RaiseMeterOptionsChanged();
                }
            }
        } 
        /// <summary>
        /// These visibility properties only mirror the flags. Bound views see them change because
        /// RaiseMeterOptionsChanged raises them by name, so a new visibility property must be added
        /// there too.
        /// </summary>
        public bool IsMeterSizeListBoxVisible
        {
            get { return IsMeterSize; }
        }
        public bool IsManufacturerListBoxVisible
        {
            get { return IsManufacturer; }
        }
        public bool IsDatePickerVisible
        {
            get { return IsInstallationDate; }
        }
        public DateTime InstallationDate
        {
            get { return _InstallationDate; }
            set
            {
                if (_InstallationDate != value)
                {
                    _InstallationDate = value;
                    OnPropertyChanged(() => InstallationDate);
                }
            }
        }
        public bool IsValidating
        {
            get { return _IsValidating; }
            set
            {
                if (_IsValidating != value)
                {
                    _IsValidating = value;
                    OnPropertyChanged(() => IsValidating);
                }
            }
        }
        /// <summary>
        /// Per-column error text for data binding. It returns an empty string until IsValidating is
        /// set, so the page opens with no errors shown.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (IsValidating == false)
                    return string.Empty;

                #region Check for Validations

                // Starts from the base class's message for the same column, so these checks add to
                // it rather than replace it.
                StringBuilder errorMessage = new StringBuilder(base[columnName]);

                // A null or empty column name asks for the whole object's errors, so both list
                // checks run.
                if (string.IsNullOrEmpty(columnName) || columnName == "MeterSizesToInclude")
                {
                    // Counts over AllItems, the full list, not a filtered view. With `_option`
                    // MeterSize and 0 of 5 sizes selected, the message is added; with 1 selected,
                    // nothing is added.
                    if (MeterSizesToInclude.AllItems.Where(o => o.IsSelected == true).Count() == 0 && _option == DataExtractOptions.MeterSize)
                        errorMessage.Append(CustomMessage.Get(DataExtractConstants.MSG_MUST_SELECT_METER_SIZE));
                }              

                if(string.IsNullOrEmpty(columnName) || columnName == "ManufacturersToInclude")
                {
                    // The manufacturer check adds its message only when `_option` is Manufacturer,
                    // so an empty manufacturer list is no error under any other limit.
                    if (ManufacturersToInclude.AllItems.Where(o => o.IsSelected == true).Count() == 0 && _option == DataExtractOptions.Manufacturer)
                        errorMessage.Append(CustomMessage.Get(DataExtractConstants.MSG_MUST_SELECT_MANUFACTURER));
                }
                #endregion

                return errorMessage.ToString();
            }
        }
        public String StreetName
        {
            get { return _StreetName; }
            set
            {
                if (_StreetName != value)
                {
                    _StreetName = value;
                    OnPropertyChanged(() => StreetName);
                }
            }
        }
        
        ICommand _SelectAllMeterSizesCommand;
        public ICommand SelectAllMeterSizesCommand
        {
            get
            {
                return _SelectAllMeterSizesCommand;
            }
        }
        ICommand _DeselectAllMeterSizesCommand;
        public ICommand DeselectAllMeterSizesCommand
        {
            get
            {
                return _DeselectAllMeterSizesCommand;
            }
        }

        ICommand _SelectAllManufacturersCommand;
        public ICommand SelectAllManufacturersCommand
        {
            get
            {
                return _SelectAllManufacturersCommand;
            }
        }
        ICommand _DeselectAllManufacturersCommand;
        public ICommand DeselectAllManufacturersCommand
        {
            get
            {
                return _DeselectAllManufacturersCommand;
            }
        }
        public DataExtractOptionsPageViewModel()
            : base()
        {
            // Page title and description come from resource strings keyed by constants.
            Name = ResourceHolder.GetString(DataExtractConstants.Title);
            Description = ResourceHolder.GetString(DataExtractConstants.OptionsDesc);
            
            // Both lists are loaded once, here, for the current AccessManager.CompanyID. Building
            // the page makes two remote calls, and the lists do not reload when the page is shown
            // again.
            ModelCollection<MeterSize> MeterSize = RemoteObjects.Invoke<IInventory, ModelCollection<MeterSize>>(obj => obj.ListMeterSizes(AccessManager.CompanyID));
            ModelCollection<Manufacturer> Manufacturer = RemoteObjects.Invoke<IInventory, ModelCollection<Manufacturer>>(obj => obj.ListManufacturers(AccessManager.CompanyID));

            _MeterSizesToInclude = new BindingListFilterConditionsViewModel<IncludeMeterSizesViewModel>();
            // Items are added inside the DeferUpdate scope, which is disposed when the using block
            // ends.
            using (_MeterSizesToInclude.DeferUpdate())
            {
                foreach (MeterSize size in MeterSize)
                {
                    // Each item gets its own new model plus the meter size's ID and description;
                    // nothing is selected by the code here.
                    IncludeMeterSizesViewModel includemetersizeviewmodel = new IncludeMeterSizesViewModel(new IncludeMeterSizesModel(), size.MeterSizeID, size.Description);
                    _MeterSizesToInclude.AllItems.Add(includemetersizeviewmodel);
                }
            }

            _ManufacturersToInclude = new BindingListFilterConditionsViewModel<IncludeManufacturersViewModel>();
            using (_ManufacturersToInclude.DeferUpdate())
            {
                foreach (Manufacturer MF in Manufacturer)
                {
                    IncludeManufacturersViewModel includemanufacturerviewmodel = new IncludeManufacturersViewModel(new IncludeManufacturersModel(), MF.ManufacturerID, MF.ManufacturerDesc);
                    _ManufacturersToInclude.AllItems.Add(includemanufacturerviewmodel);
                }
            }

            // The start state has IsNone on and the rest off. `_option` is not assigned here, so
            // it holds the default value of DataExtractOptions until a flag or Option is set.
            _IsNone = true;
            _IsMeterSize = false;
            _IsManufacturer = false;
            _IsInstallationDate = false;
            // The date picker starts at today's date, with no time part.
            _InstallationDate = DateTime.Today;
            _IsValidating = false;
            _StreetName = "";

            // Each command is created once, and its getter returns that same instance for the
            // page's lifetime.
            _SelectAllMeterSizesCommand = new DelegateCommand(DoSelectAllMeterSizesCommand);
            _DeselectAllMeterSizesCommand = new DelegateCommand(DoDeselectAllMeterSizesCommand);
            _SelectAllManufacturersCommand = new DelegateCommand(DoSelectAllManufacturersCommand);
            _DeselectAllManufacturersCommand = new DelegateCommand(DoDeselectAllManufacturersCommand);

        }         
        #region Base Overrides
        /// <summary>
        /// Moving next is always offered. The real check runs in ValidateMoveNextCore when the move
        /// is attempted.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return true;
        }
        protected override bool GetCanMoveBackCore()
        {
            return true;
        }
        /// <summary>
        /// Finish is never allowed from this page, so the user must go on to the field selection
        /// page.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            return false;
        }
        protected override bool GetCanCancelCore()
        {
            return true;
        }
        /// <summary>
        /// Activation does nothing in any direction; every case falls through to break.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Next:
                    break;
                case MoveDirection.Back:
                    break;
                case MoveDirection.TabIndex:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Leaving forward or by tab re-raises the option notifications so bound views read the
        /// current state. Leaving back raises nothing.
        /// </summary>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Next:
                    {
                        RaiseMeterOptionsChanged(); 
                        break;
                    }
                case MoveDirection.Back:
                    break;
                case MoveDirection.TabIndex:
                    {
                        RaiseMeterOptionsChanged();
                       break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// Turning IsValidating on makes the indexer start reporting. It is never turned off here,
        /// so errors keep showing after a later move back.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            IsValidating = true;

            // Meter sizes are checked first. Only one failure is raised per attempt, and it fires
            // change for the failing list so its bound view asks the indexer again and shows the
            // message.
            if (MeterSizesToInclude.AllItems.Where(o => o.IsSelected == true).Count() == 0 && _option == DataExtractOptions.MeterSize)
            {
                OnPropertyChanged(() => MeterSizesToInclude);
                return false;
            }
            else if (ManufacturersToInclude.AllItems.Where(o => o.IsSelected == true).Count() == 0 && _option == DataExtractOptions.Manufacturer)
            {
                OnPropertyChanged(() => ManufacturersToInclude);
                return false;
            }

            return true;
        }
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
        /// <summary>
        /// Navigation is fixed: next always goes to field selection, and back always goes to the
        /// limit options page.
        /// </summary>
        protected override Type GetNextPageModelCore()
        {
            return typeof(DataExtractFieldSelectionPageViewModel);
        }
        protected override Type GetBackPageModelCore()
        {
            return typeof(DataExtractLimitOptionsPageViewModel);
        }
        #endregion

        /// <summary>
        /// Raises all nine dependent properties in one go. Option itself is not among them, so a
        /// flag setter does not notify Option listeners.
        /// </summary>
        private void RaiseMeterOptionsChanged()
        {
            OnPropertyChanged(() => IsNone);
            OnPropertyChanged(() => IsMeterSize);
            OnPropertyChanged(() => IsManufacturer);
            OnPropertyChanged(() => IsInstallationDate);
            OnPropertyChanged(() => IsMeterSizeListBoxVisible);
            OnPropertyChanged(() => IsManufacturerListBoxVisible);
            OnPropertyChanged(() => IsDatePickerVisible);
            OnPropertyChanged(() => MeterSizesToInclude);
            OnPropertyChanged(() => ManufacturersToInclude);
        }
        /// <summary>
        /// Selects every item in AllItems, including any a filter hides. It then raises the list's
        /// change so a shown "must select" error is looked up again.
        /// </summary>
        private void DoSelectAllMeterSizesCommand()
        {
            foreach (IncludeMeterSizesViewModel item in MeterSizesToInclude.AllItems)
            {
                item.IsSelected = true; 
            }
            OnPropertyChanged(() => MeterSizesToInclude);
        }
        /// <summary>
        /// Clears every item, then raises the list's change. Under the MeterSize limit with
        /// validation on, the indexer will now report the must-select message.
        /// </summary>
        private void DoDeselectAllMeterSizesCommand()
        {
            foreach (IncludeMeterSizesViewModel item in MeterSizesToInclude.AllItems)
            {
                item.IsSelected = false;
            }
            OnPropertyChanged(() => MeterSizesToInclude);
        }
        /// <summary>
        /// Same pattern as the meter size commands, applied to the manufacturer list.
        /// </summary>
        private void DoSelectAllManufacturersCommand()
        {
            foreach (IncludeManufacturersViewModel item in ManufacturersToInclude.AllItems)
            {
                item.IsSelected = true;
            }
            OnPropertyChanged(() => ManufacturersToInclude);
        }
        private void DoDeselectAllManufacturersCommand()
        {
            foreach (IncludeManufacturersViewModel item in ManufacturersToInclude.AllItems)
            {
                item.IsSelected = false;
            }
            OnPropertyChanged(() => ManufacturersToInclude);
        }
    }
}
