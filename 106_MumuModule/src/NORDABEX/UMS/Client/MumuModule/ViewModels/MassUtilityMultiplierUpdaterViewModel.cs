/*
 * Drives a screen for bulk-editing service location multipliers. On construction it loads the
 * services; choosing a service loads its rates, and the rates the user flags decide which
 * multiplier rows are fetched. The fetched rows are kept twice: an original set that filtering and
 * saving read from, and a displayed set that filters, mass edits and save results replace. A
 * filter type names a decimal property by prefix, and both the value filter and the mass edit find
 * that property by reflection. Saving sends each changed row to the service on a background worker
 * that reports progress and can be cancelled, after which both sets hold only rows the service
 * returned with a process message.
 */
using NORDABEX.UMS.Client.MumuModule.Factories;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Common.MUMUCommon.Exceptions;
using NORDABEX.UMS.Common.MUMUCommon.Interfaces;
using NORDABEX.UMS.Common.MUMUCommon.Models;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace NORDABEX.UMS.Client.MumuModule.ViewModels
{
    /// <summary>
    /// Implements IProcessing through IsProcessing and DoCancel, which report on and stop the save
    /// worker.
    /// </summary>
    public class MassUtilityMultiplierUpdaterViewModel : ViewModelBase, IProcessing
    {
        /// <summary>
        /// Sentinel filter type meaning no filter; ResultFilterType falls back to it for null or
        /// empty input and compares against it ignoring case.
        /// </summary>
        private readonly string None_Filter_Condition = "None";
        #region fields
        /// <summary>
        /// Created in the constructor; every fetch and save goes through it with the current user's
        /// id.
        /// </summary>
        private readonly IMUMUService _servRef;
        /// <summary>
        /// Loaded once in the constructor from the services for the current company and user.
        /// </summary>
        private readonly ModelCollection<MUMUServiceViewModel> _serviceChoices;
        /// <summary>
        /// Stopped at each update-command check and restarted whenever that check answers false;
        /// its tick handler is empty.
        /// </summary>
        private readonly DispatcherTimer _canDoUpdateChecker;
        /// <summary>
        /// Latch behind ProcessedMessageDisplayed: once set true, it is only cleared when the
        /// original rows become null.
        /// </summary>
        private bool _processedMessageDisplayed;
 

        #region DelegateCommands
        private readonly DelegateCommand _GetUtilities;
        private readonly DelegateCommand _Reset;
        private readonly DelegateCommand _applyNewMultiplier;
        private readonly DelegateCommand _updateMultipliers;
        #endregion

        /// <summary>
        /// Runs the save loop off the UI thread; the constructor switches on cancellation and
        /// progress reporting, which DoCancel and the progress display depend on.
        /// </summary>
        private readonly BackgroundWorker _updateMutliliersWorker;
        private ModelCollection<MUMURateViewModel> _rateChoices;
        /// <summary>
        /// Rows currently shown; fetch, filter, mass edit, save completion and reset each assign a
        /// new collection here.
        /// </summary>
        private ModelCollection<ServiceLocationMultiplier> _serviceLocationMultipliers;

        /// <summary>
        /// Rows as last fetched or returned by a save; the value filter and the None filter always
        /// restart from this set, and the save picks its changed rows from it.
        /// </summary>
        private ModelCollection<ServiceLocationMultiplier> _originalServiceLocations; 
        private MUMUServiceViewModel _selectedService;
        /// <summary>
        /// Normalised filter type: lowercase with spaces removed, or the None sentinel.
        /// </summary>
        private string _resultFilterType;
        private int _processPercentage;
        private int _completionPercentage;
        private bool _displayProgress;
        private bool _processingAvailable;
        #endregion

        #region properties
        /// <summary>
        /// Raw user text; it is parsed as a decimal only when the mass edit runs, and an empty
        /// value makes that edit do nothing.
        /// </summary>
        public string NewMultiplierValue { get; set; }
        /// <summary>
        /// True while the save worker is running.
        /// </summary>
        public bool IsProcessing 
        {
            get
            {
                if (_updateMutliliersWorker == null)
                {
                    return false;
                }
                return _updateMutliliersWorker.IsBusy;
            }
        }

        /// <summary>
        /// Only requests a stop. The worker checks for it around each row's save, add and progress
        /// report, so a save already sent still finishes.
        /// </summary>
        public void DoCancel()
        {
            if (_updateMutliliersWorker == null)
            {
                throw new MumuException("Should not happen");
            }
            if (_updateMutliliersWorker.WorkerSupportsCancellation)
            {
                _updateMutliliersWorker.CancelAsync();
                return;
            }
            throw new MumuException("Unable to stop the process because the Background worker is not configured correctly");
        }

        public bool DisplayProgress 
        {
            get
            {
                return _displayProgress;
            }
            set
            {
                _displayProgress = value;
                OnPropertyChanged(() => DisplayProgress);
            }
        }
        /// <summary>
        /// Set to 100 in the constructor, matching the 0 to 100 range of the reported progress.
        /// </summary>
        public int TotalProcessPercentage 
        {
            get
            {
                return _processPercentage;
            }
            set
            {
                _processPercentage = value;
                OnPropertyChanged(() => TotalProcessPercentage);
            }
        }
        public int CompletionPercentage
        {
            get
            {
                return _completionPercentage;
            }
            set
            {
                _completionPercentage = value;
                OnPropertyChanged(() => CompletionPercentage);
            }
        }
        /// <summary>
        /// True once any original row carries a process message. A later set with no messages
        /// leaves it true; only a null original set resets it to false.
        /// </summary>
        public bool ProcessedMessageDisplayed
        {
            get
            {
                if(_originalServiceLocations == null)
                {
                    _processedMessageDisplayed = false;
                }
                else if(_originalServiceLocations.Count(slm =>!string.IsNullOrEmpty(slm.ProcessMessage)) > 0)
                {
                    _processedMessageDisplayed = true;
                }
                return _processedMessageDisplayed;
            }
        }
        /// <summary>
        /// Cleared when a save starts and set again when it completes; CanDoUpdateMultipliers
        /// returns it, which keeps the update command off during a run.
        /// </summary>
        public bool ProcessingAvailable 
        {
            get
            {
                return _processingAvailable;
            }
            set
            {
                _processingAvailable = value;
                OnPropertyChanged(() => ProcessingAvailable);
            }
        }
        /// <summary>
        /// The progress flags are set before the busy check, so a call during a run only repeats
        /// them and starts nothing.
        /// </summary>
        private void DoUpdateMultipliers()
        {
            ProcessingAvailable = false;
            DisplayProgress = true;
            if (_updateMutliliersWorker.IsBusy)
            {
                return;
            }
            // Deferred query: HasChanged is evaluated when the worker enumerates it on the
            // background thread, not here.
            var dirtySlms = _originalServiceLocations.Where(slm => slm.HasChanged);
         
            _updateMutliliersWorker.RunWorkerAsync(dirtySlms); 
        }

        /// <summary>
        /// Saves each row in turn and reports percent done after each. Example with three changed
        /// rows: the reports are 33, 67 and 100, because the counter starts at 1 and is divided by
        /// the total before rounding.
        /// </summary>
        private void _updateMutliliersWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            // Must be the sequence passed by DoUpdateMultipliers; any other argument fails the
            // run, and the failure reaches the completed handler as its error.
            var slms = e.Argument as IEnumerable<ServiceLocationMultiplier>;
            var updatedSLMs = new ModelCollection<ServiceLocationMultiplier>();
            if (worker == null)
            {
                throw new ArgumentException("Sender is not referencing a background worker.");
            }
            if(slms == null)
            {
                throw new ArgumentException("Argument passed to worker was not of expected type.");
            }
            // Counts finished rows, starting at 1 so the first report is already a share of the
            // total rather than zero.
            int percentComplete = 1;
            foreach(var currentSlm in slms)
            {
                if (worker.CancellationPending)
                {
                    break;
                }
                // Each save returns the row as stored, and that returned row, not the one sent,
                // goes into the result.
                var updatedSlm = _servRef.SaveServiceLocationMultiplier(currentSlm, AccessManager.UserIDNo);
                // A row saved just before a cancellation request is not added to the result.
                if (worker.CancellationPending)
                {
                    break;
                }
                updatedSLMs.Add(updatedSlm);
                if (worker.CancellationPending)
                {
                    break;
                }
                // The total is recounted from the argument on every pass, which re-runs the
                // deferred filter each time.
                var pc = ((Convert.ToDouble(percentComplete++) / Convert.ToDouble(slms.Count())) * 100);
                worker.ReportProgress(Convert.ToInt32(pc));
            }
            // Setting Cancel makes the completed handler see Cancelled and skip the result.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            // Only saved rows with a process message are returned, so rows saved without a message
            // drop out of both sets after the run.
            e.Result = updatedSLMs.Where(slm => !string.IsNullOrEmpty(slm.ProcessMessage));
        }

        /// <summary>
        /// When the worker was started from the UI thread this is raised on that thread, so the
        /// bound percentage can be set directly.
        /// </summary>
        private void _updateMutliliersWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            CompletionPercentage = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs after the loop ends, stops or fails. A worker error is rethrown into the catch so
        /// it appears as a message box, and the finally block always restores the idle state.
        /// </summary>
        private void _updateMutliliersWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // On cancel there is no result to read; the finally block still turns the update
                // command back on and hides the progress.
                if (e.Cancelled)
                    return;
                if (e.Error != null)
                {
                    throw e.Error;
                }
                var updatedServiceLocations = e.Result as IEnumerable<ServiceLocationMultiplier>;
                if(updatedServiceLocations == null)
                {
                    throw new ArgumentException("Result of worker was null");
                }
                // Both sets are rebuilt from the returned rows, so the originals now hold only
                // rows with messages, and later filters work on those.
                _originalServiceLocations = new ModelCollection<ServiceLocationMultiplier>(updatedServiceLocations.AsEnumerable<ServiceLocationMultiplier>());
                ServiceLocationMultipliers = new ModelCollection<ServiceLocationMultiplier>(updatedServiceLocations.AsEnumerable<ServiceLocationMultiplier>());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                ProcessingAvailable = true;
                DisplayProgress = false;
                CompletionPercentage = 0;
                // Raised here because the latch may need re-reading even when no result was
                // assigned.
                OnPropertyChanged(() => ProcessedMessageDisplayed);
            }
            
        }

        /// <summary>
        /// Allows the save only when rows are loaded, at least one original row has changed, and no
        /// run is in progress.
        /// </summary>
        private bool CanDoUpdateMultipliers()
        {
            if (_canDoUpdateChecker.IsEnabled)
            {
                _canDoUpdateChecker.Stop();
            }
            if (_originalServiceLocations == null)
            {
                _canDoUpdateChecker.Start();
                return false;
            }
           
            if (_originalServiceLocations.Count(slm => slm.HasChanged) > 0)
            {
                return ProcessingAvailable;
            }           
            _canDoUpdateChecker.Start();
            return false;
        }

        public DelegateCommand UpdateMultipliers
        {
            get
            {
                return _updateMultipliers;
            }
        }
        /// <summary>
        /// Shows the full original set again, or an empty list when nothing has been fetched;
        /// called when the filter type becomes None.
        /// </summary>
        public void GetAllResults()
        {
            try
            {
                ServiceLocationMultipliers = new ModelCollection<ServiceLocationMultiplier>((_originalServiceLocations ?? new ModelCollection<ServiceLocationMultiplier>()).AsEnumerable());

            }
            catch (Exception fex)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }

        }
        /// <summary>
        /// Shows only original rows whose property named by the filter type equals the given value,
        /// compared as decimals. Example: filter type "water" and value 1.5 keep rows whose
        /// watermultiplier property, in any case, is 1.5. Failures are swallowed, breaking into an
        /// attached debugger, and leave the displayed rows unassigned.
        /// </summary>
        public void DoResultFilter(decimal parseValue)
        {
            PropertyInfo pi; 
            try
            {
                pi = GetProperyForMultiplierUpdate(BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public);
                Func<ServiceLocationMultiplier, bool> predicate = slm =>
                {
                    return Convert.ToDecimal(pi.GetValue(slm, null)) == parseValue;
                };
                ServiceLocationMultipliers = new ModelCollection<ServiceLocationMultiplier>(_originalServiceLocations.Where(predicate));
            }
            catch (Exception fex)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
          
        }

        /// <summary>
        /// Finds the public instance property named by the filter type plus "multiplier", ignoring
        /// case. If none matches, First throws, the catch swallows it and null is returned.
        /// Example: filter type "gas" matches a property named GasMultiplier.
        /// </summary>
        private PropertyInfo GetProperyForMultiplierUpdate(BindingFlags bf)
        {
            PropertyInfo pi = null;
            try
            {
                pi = typeof(ServiceLocationMultiplier)
                  .GetProperties(bf)
                  .Where(prop => prop.Name.Equals(ResultFilterType + "multiplier", StringComparison.InvariantCultureIgnoreCase))
                  .Select(prop => prop).First();
            }
            catch (Exception fex)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
            return pi;
        }
        /// <summary>
        /// Writes the parsed value into the matching property of every displayed row, leaving rows
        /// hidden by the filter untouched. A non-decimal property or unparsable text changes
        /// nothing.
        /// </summary>
        private void DoApplyNewMultiplier()
        {
            if (string.IsNullOrEmpty(NewMultiplierValue))
            {
                return;
            }
            var pi = GetProperyForMultiplierUpdate(BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.Public);
            if (pi == null)
            {
                return;
            }
            foreach (ServiceLocationMultiplier current in ServiceLocationMultipliers)
            {
                if (pi.PropertyType == typeof(decimal))
                {
                    decimal value;
                    // Parsed with the current culture on each pass, although the text is the same
                    // for every row.
                    if (decimal.TryParse(NewMultiplierValue, out value))
                    {
                        pi.SetValue(current, value, null);
                    }
                }           
            }
            // Assigned as a new collection so the view is notified and shows the edited values.
            ServiceLocationMultipliers = new ModelCollection<ServiceLocationMultiplier>(ServiceLocationMultipliers.AsEnumerable<ServiceLocationMultiplier>());
        }
        /// <summary>
        /// Needs rates loaded, a filter type other than None and at least one displayed row; the
        /// ResultFilterType setter raises its change.
        /// </summary>
        public bool CanApplyNewMultiplierInMass 
        {
            get
            {
               return CanApplyMultiplierInMass();
            }
        }
        private bool CanDoApplyNewMultiplier()
        {
            return CanApplyNewMultiplierInMass;
        }
        public ICommand GetUtilities
        {
            get
            {
                return _GetUtilities;
            }
        }
        public ICommand ApplyNewMultiplier
        {
            get
            {
                return _applyNewMultiplier;
            }
        }
        public ICommand Reset
        {
            get
            {
                return _Reset;
            }
        }
        public string ResultFilterType 
        {
            get
            {
                return _resultFilterType;
            }
            // Setting a type other than None does not filter by itself; DoResultFilter must then
            // be called with a value. Example: " Water Rate " is stored as "waterrate".
            set
            {
                if(string.IsNullOrEmpty(value))
                {
                    _resultFilterType = None_Filter_Condition;
                }
                else
                {
                    _resultFilterType = value.Replace(" ", "").ToLower();
                }
                // Compared ignoring case because the normalised value is lowercase, so "None" is
                // stored as "none".
                if (_resultFilterType.Equals(None_Filter_Condition, StringComparison.InvariantCultureIgnoreCase))
                {
                    GetAllResults();
                }
                // No change is raised for ResultFilterType itself, only for the flags derived from
                // it.
                OnPropertyChanged(() => ResultFilterValueEnabled);
                OnPropertyChanged(() => CanApplyNewMultiplierInMass);
            }
        }

        public bool ResultFilterValueEnabled
        {
            get
            {
                return CanFilter();
            }
        }
        /// <summary>
        /// Any exception while checking is treated as not allowed.
        /// </summary>
        private bool CanApplyMultiplierInMass()
        {
            try
            {
                return CanFilter() && ServiceLocationMultipliers.Count() > 0;
            }
            catch 
            {
                return false;
            }
            
        }
        /// <summary>
        /// Needs loaded rates and a filter type other than None.
        /// </summary>
        private bool CanFilter()
        {
            return ResultFilterEnabled
               && !ResultFilterType.Equals(None_Filter_Condition, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// True when the selected service has at least one rate; with none loaded, RateChoices
        /// returns an empty list.
        /// </summary>
        public bool ResultFilterEnabled
        {
            get
            {
                return RateChoices.Count() > 0;
            }
        }
        /// <summary>
        /// Copies a selection change onto the IsSelected flags of the matching rates; added items
        /// are flagged before removed ones.
        /// </summary>
        public void FlagRates(IList addedItems, IList removedItems)
        {
            FlagRatesAsSelected(addedItems);
            FlagRatesAsUnSelected(removedItems);
        }

        private void FlagRatesAsUnSelected(IList removedItems)
        {
            AddRemoveItemsAsSelected(removedItems, false);
        }

        private void FlagRatesAsSelected(IList addedItems)
        {
            AddRemoveItemsAsSelected(addedItems, true);
        }

        private void AddRemoveItemsAsSelected(IList items, bool addItems)
        {
            foreach (var currentAddedItem in items)
            {
                var currentAddedRate = currentAddedItem as MUMURateViewModel;
                // Items that are not rate view models are skipped.
                if (currentAddedRate != null)
                {
                    // Matched by code and description ignoring case, not by reference, so an equal
                    // copy still finds its rate. First throws InvalidOperationException when
                    // nothing matches, and only the first of any duplicates is flagged.
                    var rateToFlagAdded = RateChoices.First(rvm => rvm.Code.Equals(currentAddedRate.Code, StringComparison.InvariantCultureIgnoreCase)
                                                                && rvm.Description.Equals(currentAddedRate.Description, StringComparison.InvariantCultureIgnoreCase));
                    if (rateToFlagAdded != null)
                    {
                        rateToFlagAdded.IsSelected = addItems; 
                    }
                    else
                    {
                        throw new ArgumentException("Item added as selected not found in list of Rates.");
                    }
                }
            }
        }

        public MUMUServiceViewModel SelectedService
        {
            get
            {
                return _selectedService;
            }
            // Every assignment, even of the same service, drops the rates and fetches them again,
            // which clears all rate selections; DoReset relies on this. No change is raised for
            // SelectedService itself.
            set
            {
                _selectedService = value;
                if (_rateChoices != null)
                {
                    _rateChoices = null;
                }
                GetRatesForService();
            }
        }

        /// <summary>
        /// The empty fallback is a new collection on each read and is not stored, so changes made
        /// to it are lost.
        /// </summary>
        public ModelCollection<MUMURateViewModel> RateChoices
        {
            get
            {
                if (_rateChoices != null)
                {
                    return _rateChoices;
                }                                   
                return new ModelCollection<MUMURateViewModel>();
            }
            set
            {
                _rateChoices = value;
                OnPropertyChanged(() => RateChoices);
            }
        }

        public ModelCollection<MUMUServiceViewModel> ServiceChoices
        {
            get
            {
                if (_serviceChoices != null)
                {
                    return _serviceChoices;
                }
                return new ModelCollection<MUMUServiceViewModel>();
            }
        }

        /// <summary>
        /// Never returns null: a null assignment, as in DoReset, becomes an empty collection on the
        /// next read. Setting it also raises ResultFilterEnabled and ProcessedMessageDisplayed.
        /// </summary>
        public ModelCollection<ServiceLocationMultiplier> ServiceLocationMultipliers 
        {
            get
            {
                if(_serviceLocationMultipliers == null)
                {
                    _serviceLocationMultipliers = new ModelCollection<ServiceLocationMultiplier>();
                }
                return _serviceLocationMultipliers;
            }
            set
            {
                _serviceLocationMultipliers = value;
                OnPropertyChanged(() => ServiceLocationMultipliers);
                OnPropertyChanged(() => ResultFilterEnabled);
                OnPropertyChanged(() => ProcessedMessageDisplayed);
            }
        }


        #endregion

        #region constructors
        /// <summary>
        /// Fetches the services during construction, so a failure there propagates out of the
        /// constructor.
        /// </summary>
        public MassUtilityMultiplierUpdaterViewModel()
        {
            _resultFilterType = None_Filter_Condition;

            _servRef = new MassUtilityMultiplierUpdaterFactory();
            _serviceChoices = new ModelCollection<MUMUServiceViewModel>(_servRef.FetchServices(AccessManager.CompanyID, AccessManager.UserIDNo)
                                                              .Select(s => new MUMUServiceViewModel(s))
                                                              .ToList());
            

            _GetUtilities = new DelegateCommand(DoGetUtilities, CanGetUtilities);
            _Reset = new DelegateCommand(DoReset, CanDoReset);
            _applyNewMultiplier = new DelegateCommand(DoApplyNewMultiplier, CanDoApplyNewMultiplier);
            _updateMultipliers = new DelegateCommand(DoUpdateMultipliers, CanDoUpdateMultipliers);
            // Background priority with a 500 ms interval; it is first started by
            // CanDoUpdateMultipliers, not here.
            _canDoUpdateChecker = new DispatcherTimer(DispatcherPriority.Background);
            _canDoUpdateChecker.Interval = TimeSpan.FromMilliseconds(500);
            _canDoUpdateChecker.Tick += (s ,o) =>
            {
            };
            _updateMutliliersWorker = new BackgroundWorker();
            _updateMutliliersWorker.WorkerReportsProgress = true;
            _updateMutliliersWorker.WorkerSupportsCancellation = true;
            _updateMutliliersWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_updateMutliliersWorker_RunWorkerCompleted);
            _updateMutliliersWorker.ProgressChanged += new ProgressChangedEventHandler(_updateMutliliersWorker_ProgressChanged);
            _updateMutliliersWorker.DoWork += new DoWorkEventHandler(_updateMutliliersWorker_DoWork);
            DisplayProgress = false;
            TotalProcessPercentage = 100;
            ProcessingAvailable = true;
        }

        #endregion

        #region method(s)
        /// <summary>
        /// With no selected service the rates become null and RateChoices falls back to an empty
        /// list. A FacadeException from the fetch is shown to the user and leaves the rates null,
        /// because the setter cleared them first; other exceptions propagate.
        /// </summary>
        private void GetRatesForService()
        {
            try
            {
                _rateChoices = SelectedService != null
                                ? new ModelCollection<MUMURateViewModel>(_servRef.FetchRates(SelectedService.Service, AccessManager.UserIDNo).Select(x => new MUMURateViewModel(x)))
                                : null;
                OnPropertyChanged(() => RateChoices);
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(fex.Message, "Mass Utility Multiplier Updater", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }

        /// <summary>
        /// Fetches the multiplier rows for the selected rates and stores them as both the originals
        /// and the display.
        /// </summary>
        private void DoGetUtilities()
        {
            // With no rate selected it returns before calling the service.
            if (!CanGetUtilities())
            {
                return;
            }
            var slms = _servRef.FetchSLMultipliers(GetSelectedRateViewModels(), AccessManager.UserIDNo);
            _originalServiceLocations = new ModelCollection<ServiceLocationMultiplier>(slms.AsEnumerable());
            ServiceLocationMultipliers = new ModelCollection<ServiceLocationMultiplier>(slms.AsEnumerable());
        }


        private bool CanGetUtilities()
        {
            return RateChoices.AsQueryable().Count(rvm => rvm.IsSelected) > 0;
        }
        /// <summary>
        /// Returns the underlying Rate models of the flagged entries, in list order.
        /// </summary>
        private ModelCollection<Rate> GetSelectedRateViewModels()
        {
            return new ModelCollection<Rate>(RateChoices.Where(rvm => rvm.IsSelected).Select(rvm => rvm.Rate));
        }
        /// <summary>
        /// Order matters: the rows are cleared before the filter becomes None, so GetAllResults
        /// then shows an empty list instead of the old rows.
        /// </summary>
        private void DoReset()
        {
            SelectedService = SelectedService; // Resetting the selected service will reload the Rates for the selected service
            _originalServiceLocations = null;
            ServiceLocationMultipliers = null;
            ResultFilterType = string.Empty;
        }

        /// <summary>
        /// Reset is always available.
        /// </summary>
        private bool CanDoReset()
        {
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Selectable wrapper around a Rate for the rate list. IsSelected is a plain flag with no
    /// change notification; FlagRates sets it, and the fetch and its guard read it.
    /// </summary>
    public class MUMURateViewModel
    {
        private Rate _rate;
        private bool _isSelected;

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                 _isSelected = value;
            }
        }
        public string Code
        {
            get
            {
                return _rate.Code;
            }
        }
        public string Description
        {
            get
            {
                return _rate.Description;
            }
        }
        public Rate Rate
        {
            get
            {
                return _rate;
            }
        }
        private MUMURateViewModel()
        {         
            IsSelected = false;
        }
        /// <summary>
        /// Rejects null so Code and Description can read the rate without checks.
        /// </summary>
        public MUMURateViewModel(Rate rate)
        {
            if(rate == null)
            {
                throw new ArgumentException("Rate is null");
            }
            _rate = rate;
        }
    }

    /// <summary>
    /// Wrapper that exposes a Service and its name to the service list; its public constructor
    /// rejects null.
    /// </summary>
    public class MUMUServiceViewModel
    {
        private Service _service;

        public string ServiceName
        {
            get
            {
                return _service.ServiceName;
            }
        }
        public Service Service
        {
            get
            {
                return _service;
            }
        }
        private MUMUServiceViewModel() { }
        public MUMUServiceViewModel(Service service)
        {
            if(service == null)
            {
                throw new ArgumentException("Service is null");
            }
            _service = service;
        }
    }
}
