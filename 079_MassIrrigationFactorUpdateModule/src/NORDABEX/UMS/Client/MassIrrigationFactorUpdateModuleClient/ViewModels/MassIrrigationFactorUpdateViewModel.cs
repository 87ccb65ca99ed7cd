/*
 * Drives the mass irrigation factor update screen. The user enters a tier number, twelve monthly
 * factors and an apartment factor in a detail view model, searches for rate rows of that tier,
 * optionally selects some, and runs a remote update. Search goes through CanDoSearch and
 * PopulateRates, which loads rows from the IMassIrrigationFactorUpdate service into RateList.
 * Process asks for confirmation, packs the month factors with PopulateMonthFactor and sends them
 * with the selected rows and the apartment factor. The detail view model is created once in the
 * constructor and seeded with defaults, and its IsValid gates processing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Common.MassIrrigationFactorUpdate;
using NORDABEX.UMS.Common.MassIrrigationFactorUpdateModuleCommon.Models;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.MassIrrigationFactorUpdateModuleClient.ViewModels
{
    public class MassIrrigationFactorUpdateViewModel : FormViewModelBase
    {
        /// <summary>
        /// All loaded rows live in AllItems; select, unselect, clear and process work on AllItems
        /// rather than on the filtered view.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<MassIrrigationFactorUpdateRateDetail> _RateList;
        /// <summary>
        /// This flag and the next are raised to true by PopulateRates when a search returns rows;
        /// nothing in this class sets them back to false, DoClear included.
        /// </summary>
        private bool _ShowSelectAll;
        private bool _EnableUpdateIrrigation;
        private MassIrrigationFactorUpdateRateDetailViewModel _MassIrrigationFactorUpdateRateDetailViewModel;
        private DelegateCommand _SelectAllCommand;
        private DelegateCommand _ProcessCommand;
        private DelegateCommand _SearchCommand;
        private DelegateCommand _ClearCommand;
        private DelegateCommand _UnselectCommand;
        public ObservableCollectionFilterConditionsViewModel<MassIrrigationFactorUpdateRateDetail> RateList => _RateList;

        public ICommand SelectAllCommand => _SelectAllCommand;
        public ICommand UnselectCommand => _UnselectCommand;

        public ICommand ProcessCommand => _ProcessCommand;

        public ICommand SearchCommand => _SearchCommand;
        public ICommand ClearCommand => _ClearCommand;

        public bool ProcessEnabled => CanDoProcess();
        /// <summary>
        /// Recomputed on every read, so bindings see a change only when UpdateSearchButton raises
        /// the notification.
        /// </summary>
        public bool SearchEnabled => CanDoSearch();

        public bool ShowSelectAll { get => _ShowSelectAll;
            set
            {
                if (_ShowSelectAll != value)
                {
                    _ShowSelectAll = value;
                    OnPropertyChanged(() => ShowSelectAll);
                }
            }
        }

        public bool EnableUpdateIrrigation { get => _EnableUpdateIrrigation;
            set
            {
                if (_EnableUpdateIrrigation != value)
                {
                    _EnableUpdateIrrigation = value;
                    OnPropertyChanged(() => EnableUpdateIrrigation);
                }
            }
        }

        public MassIrrigationFactorUpdateRateDetailViewModel MassIrrigationFactorUpdateRateDetailViewModel
        {
            get => _MassIrrigationFactorUpdateRateDetailViewModel;
            private set
            {
                // Compares by reference, so assigning the same instance raises no notification.
                if (_MassIrrigationFactorUpdateRateDetailViewModel == value) return;
                _MassIrrigationFactorUpdateRateDetailViewModel = value;
                OnPropertyChanged(() => MassIrrigationFactorUpdateRateDetailViewModel);
            }
        }

        public MassIrrigationFactorUpdateViewModel()
        {
            _RateList = new ObservableCollectionFilterConditionsViewModel<MassIrrigationFactorUpdateRateDetail>();
            _SelectAllCommand = new DelegateCommand(DoSelectAll, CanSelectAll);
            _ProcessCommand = new DelegateCommand(DoProcess, CanDoProcess);
            _SearchCommand = new DelegateCommand(DoSearch, CanDoSearch);
            _ClearCommand = new DelegateCommand(DoClear, CanDoClear);
            _UnselectCommand = new DelegateCommand(DoUnselect, CanDoUnselect);
            // The detail view model has to exist before SetDefaultValues, which writes through it,
            // and before any Can method reads it.
            var rateDetail = new MassIrrigationFactorUpdateRateDetail();
            MassIrrigationFactorUpdateRateDetailViewModel = new MassIrrigationFactorUpdateRateDetailViewModel(rateDetail);
            SetDefaultValues();
        }

        private bool CanDoUnselect()
        {
            return true;
        }

        private void DoUnselect()
        {
            if (!CanDoUnselect()) return;
            // Walks AllItems, so rows hidden by a filter are unselected too.
            foreach (var result in RateList.AllItems)
            {
                 result.IsSelected= false;
            }
        }

        private bool CanDoClear()
        {
            return true;
        }

        private void DoClear()
        {
            // Clears only the loaded rows; the entered tier and factors keep their values.
            RateList.AllItems.Clear();
        }

        private void DoSearch()
        {
            // The guard is repeated here because DoProcess also calls DoSearch directly, bypassing
            // the command's CanExecute.
            if (!CanDoSearch()) return;
            PopulateRates();
        }

        private bool CanDoSearch()
        {
            try
            {
                // Accepts tiers 1 to 255, the range that Convert.ToByte in PopulateMonthFactor
                // takes. Text that is not a number, or is outside the Int16 range, returns false.
                return !string.IsNullOrEmpty(MassIrrigationFactorUpdateRateDetailViewModel.TierNo) && short.TryParse(MassIrrigationFactorUpdateRateDetailViewModel.TierNo, out var tier) && tier > 0 && tier < 256;
            }
            catch (Exception ex)
            {
                // Any exception while checking is reported to the user and counts as not
                // searchable.
                this.ShowMessageBox(ex.Message, "Mass Irrigation Factor Update", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return false;
            }
        }

        private void SetDefaultValues()
        {
            // Every factor defaults to 1 and the tier to "1"; "1" parses to 1, which is above 0
            // and below 256, so a fresh screen can search at once.
            MassIrrigationFactorUpdateRateDetailViewModel.JanuaryFactor = 1;
            MassIrrigationFactorUpdateRateDetailViewModel.FebruaryFactor = 1;
            MassIrrigationFactorUpdateRateDetailViewModel.MarchFactor = 1;
            MassIrrigationFactorUpdateRateDetailViewModel.AprilFactor = 1;
            MassIrrigationFactorUpdateRateDetailViewModel.MayFactor = 1;
            MassIrrigationFactorUpdateRateDetailViewModel.JuneFactor = 1;
            MassIrrigationFactorUpdateRateDetailViewModel.JulyFactor = 1;
            MassIrrigationFactorUpdateRateDetailViewModel.AugustFactor = 1;
            MassIrrigationFactorUpdateRateDetailViewModel.SeptemberFactor = 1;
            MassIrrigationFactorUpdateRateDetailViewModel.OctoberFactor = 1;
            MassIrrigationFactorUpdateRateDetailViewModel.NovemberFactor = 1;
            MassIrrigationFactorUpdateRateDetailViewModel.DecemberFactor = 1;
            MassIrrigationFactorUpdateRateDetailViewModel.TierNo = "1";
            MassIrrigationFactorUpdateRateDetailViewModel.ApartmentFactor = 1;
        }

        private bool CanDoProcess()
        {
            // The validation rules live in the detail view model; this command only reads its
            // result.
            return MassIrrigationFactorUpdateRateDetailViewModel.IsValid;
        }

        private bool CanSelectAll()
        {
            return true;
        }

        private void DoProcess()
        {
            if (!CanDoProcess()) return;
            if (MassIrrigationFactorUpdateRateDetailViewModel != null && !MassIrrigationFactorUpdateRateDetailViewModel.IsValid) return;
            // This is a deferred query, so each Count() or enumeration re-runs it against the
            // current AllItems instead of using a captured list.
            var selected = RateList.AllItems.Where(o => o.IsSelected);
            var message = string.Empty;
            var monthMesage = "You are about to update the Month by the Irrigation Factor and Apartment factor. ";
            var apartmentMessage = "You are about to update the Apartment Irrigation Factor. ";
            var commonMessage = "This process may take some time to complete.";
            // With rows selected, the prompt uses the monthly-factor wording; with none selected,
            // it uses the apartment-factor wording. Either way, the common line and a newline
            // follow, and then the closing question.
            if (selected != null && selected.Count() > 0)
            {
                message = monthMesage += (commonMessage = commonMessage + Environment.NewLine);
            }
            else
            {
                message += (apartmentMessage = apartmentMessage + (commonMessage = commonMessage + Environment.NewLine));
            }
            message += "Are you sure you want to continue?";
            // With YesNoCancel, Cancel returns here and No falls through the Yes check, so only
            // Yes starts the update.
            var result = MessageBox.Show(OwnerForm, message, "Mass Irrigation Factor Update", MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.Cancel)
                return;
            if (result == DialogResult.Yes)
            {
                // The factors are read from the detail view model only after the user has
                // confirmed.
                var monthFactor = PopulateMonthFactor();
                try
                {
                    // One remote call carries the selected rows, the monthly factors with the
                    // tier, and the apartment factor; with nothing selected, the same call goes
                    // out with an empty sequence.
                    RemoteObjects.Invoke<IMassIrrigationFactorUpdate>(x => x.MassIrrigationFactorUpdateProcess(selected, monthFactor
                        ,MassIrrigationFactorUpdateRateDetailViewModel.ApartmentFactor));
                    MessageBox.Show(OwnerForm,"Successfully Updated.", "Mass Irrigation Factor Update", MessageBoxButtons.OK);
                    // The list is reloaded only when rows were selected, so the grid then shows
                    // their new values; otherwise it is left as it was.
                    if (selected != null && selected.Count() > 0)
                    {
                        DoSearch();
                    }
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex.Message, "Mass Irrigation Factor Update", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
            }
        }

        private void DoSelectAll()
        {
            if (!CanSelectAll()) return;
            foreach (var result in RateList.AllItems)
            {
                result.IsSelected = true;
            }

        }

        private void PopulateRates()
        {
            try
            {
                // Convert.ToInt16 reads the tier that CanDoSearch has checked, so "12" becomes 12.
                // The fetch happens before Clear, so a failing call leaves the previous rows in
                // place and shows its message.
                var results = RemoteObjects.Invoke<IMassIrrigationFactorUpdate, ModelCollection<MassIrrigationFactorUpdateRateDetail>>(x => x.GetRates(Convert.ToInt16(MassIrrigationFactorUpdateRateDetailViewModel.TierNo)));
                RateList.AllItems.Clear();
                // Rows are added inside the DeferUpdate scope, and ApplyFilter is called once
                // after that scope is disposed, so the filtered view is rebuilt from the complete
                // set.
                using (RateList.DeferUpdate())
                {
                    foreach (var result in results)
                    {
                        RateList.AllItems.Add(result);
                    }
                }
                RateList.ApplyFilter();
                // An empty result leaves both flags unchanged, so they stay true from any earlier
                // non-empty search.
                if (RateList.AllItems.Count() > 0)
                {
                    ShowSelectAll = true;
                    EnableUpdateIrrigation = true;
                }

            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex.Message, "Mass Irrigation Factor Update", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        private MassIrrigationFactorUpdateRateDetail PopulateMonthFactor()
        {
            // The rate detail model serves as a carrier here: its month slots hold the entered
            // factors, not rates, and TierNo is narrowed to a byte, so "12" becomes 12, while a
            // tier above 255 makes Convert.ToByte throw OverflowException.
            var result = new MassIrrigationFactorUpdateRateDetail()
            {
                January = MassIrrigationFactorUpdateRateDetailViewModel.JanuaryFactor,
                February = MassIrrigationFactorUpdateRateDetailViewModel.FebruaryFactor,
                March = MassIrrigationFactorUpdateRateDetailViewModel.MarchFactor,
                April = MassIrrigationFactorUpdateRateDetailViewModel.AprilFactor,
                May = MassIrrigationFactorUpdateRateDetailViewModel.MayFactor,
                June = MassIrrigationFactorUpdateRateDetailViewModel.JuneFactor,
                July = MassIrrigationFactorUpdateRateDetailViewModel.JulyFactor,
                August = MassIrrigationFactorUpdateRateDetailViewModel.AugustFactor,
                September = MassIrrigationFactorUpdateRateDetailViewModel.SeptemberFactor,
                October = MassIrrigationFactorUpdateRateDetailViewModel.OctoberFactor,
                November = MassIrrigationFactorUpdateRateDetailViewModel.NovemberFactor,
                December = MassIrrigationFactorUpdateRateDetailViewModel.DecemberFactor,
                TierNo = Convert.ToByte(MassIrrigationFactorUpdateRateDetailViewModel.TierNo),
            };

            return result;
        }

        /// <summary>
        /// Public so the view can refresh the search button state, since SearchEnabled is computed
        /// and has no setter to raise the change itself.
        /// </summary>
        public  void UpdateSearchButton() {
            OnPropertyChanged(() => SearchEnabled);
        }
    }
}
