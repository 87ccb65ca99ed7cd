/*
 * Runs the final step of the mass-add UDC wizard. On activation it gathers the UDCs chosen two
 * pages back and the recipients from the review page, submits them to the server as one
 * MassAddUDCModel, and polls the returned process until it stops reporting work. An interlocked
 * counter behind IsProcessing tracks the busy state and gates both Finish and the error-report
 * command. When polling ends, OnProcessComplete takes the error records from the final status,
 * builds the summary text from the total and error counts, and frees the server process. Back,
 * Next and Cancel are all refused, so Finish is the only way out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.UDC;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.MassAddUDCWizard;
using NORDABEX.UMS.Shared.Models.UDCs;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using ThreadingHelper = NORDABEX.UMS.FWK.UI.ThreadingHelper;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.MassAddUDCWizard
{
    public class MassAddUDCWizardResultsPageViewModel : WizardPageViewModel
    {
        #region Properties -> Model
        /// <summary>
        /// Hides the base property with a typed view of the preceding review page; the as cast
        /// gives null if that page is of another type. Its own PreviousViewModel, two pages back,
        /// supplies the UDC list used throughout this class.
        /// </summary>
        public new MassAddUDCWizardReviewPageViewModel PreviousViewModel => base.PreviousViewModel as MassAddUDCWizardReviewPageViewModel;
        
        public bool IsProcessing
        {
            get
            {
                // Counts busy requests instead of storing a flag: each true increments and each
                // false decrements _isProcessing, and the page reads as busy while the count is
                // above zero.
                return _isProcessing > 0;
            }
            set
            {
                if (value)
                {
                    Interlocked.Increment(ref _isProcessing);
                }
                else
                {
                    Interlocked.Decrement(ref _isProcessing);
                }

                // Raised on every set, even when the count moves without changing the bool, so
                // bindings and the Finish and print checks re-read it.
                OnPropertyChanged(() => IsProcessing);
            }
        }
        
        public ObservableCollection<MassAddUDCWizardErrorRecord> Errors { get { return _errors; } }
        /// <summary>
        /// Derived from the collection count and raises no notification of its own; it refreshes
        /// through NotifyAllPropertiesChanged in OnProcessComplete.
        /// </summary>
        public bool HasUDCErrors => Errors.Count > 0;

        /// <summary>
        /// These three flags are set on activation from the chosen UDC types, and each raises
        /// change notification only when its value actually differs.
        /// </summary>
        public bool HasCustomerUDC { get { return _hasCustomerUDC; } set { if (_hasCustomerUDC != value) { _hasCustomerUDC = value; OnPropertyChanged(() => HasCustomerUDC); } } }
        public bool HasLocationUDC { get { return _hasLocationUDC; } set { if (_hasLocationUDC != value) { _hasLocationUDC = value; OnPropertyChanged(() => HasLocationUDC); } } }
        public bool HasInventoryUDC { get { return _hasInventoryUDC; } set { if (_hasInventoryUDC != value) { _hasInventoryUDC = value; OnPropertyChanged(() => HasInventoryUDC); } } }
        public string ResultsMessage
        {
            get
            {
                return _resultsMessage;
            }
            set
            {
                if (_resultsMessage != value)
                {
                    _resultsMessage = value;
                    OnPropertyChanged(() => ResultsMessage);
                }
            }
        }
        public ICommand PrintErrorReportCommand => _printErrorReportCommand;
        #endregion

        #region Constructors
        public MassAddUDCWizardResultsPageViewModel()
        {
            Name = ResourceHolder.GetString("MassAddUDCWizard_Title");
            Description = ResourceHolder.GetString("MassAddUDCWizard_ResultsPage_Description");
            
            _errors = new ObservableCollection<MassAddUDCWizardErrorRecord>();
            _resultsMessage = "";

            // The second delegate is the can-execute check, so the print command stays disabled
            // while processing or when there are no errors.
            _printErrorReportCommand = new DelegateCommand(DoPrintErrorReport, CanDoPrintErrorReport);
        }
        #endregion
        
        #region Private Members
        #region Fields

        /// <summary>
        /// Filled from the chosen UDCs' models by AddUDCsToModel and assigned to _massAddUDCModel
        /// as its UDC list.
        /// </summary>
        private readonly List<Shared.Models.UDC> _listOfUDCs = new List<Shared.Models.UDC>();
        private readonly MassAddUDCModel _massAddUDCModel = new MassAddUDCModel();
        
        /// <summary>
        /// Backing counter for IsProcessing, changed only through Interlocked.
        /// </summary>
        private int _isProcessing;

        /// <summary>
        /// Identifier returned by the server when the mass add is submitted; QueryStatus polls with
        /// it and OnProcessComplete frees it.
        /// </summary>
        private Guid _udcProcessingGuid;
        /// <summary>
        /// Latest status from polling; OnProcessComplete reads its Result and TotalRecordsCount and
        /// handles it being null.
        /// </summary>
        private ProcessStatus UDCProcessStatus;
        private bool _hasCustomerUDC;
        private bool _hasLocationUDC;
        private bool _hasInventoryUDC;
        private ObservableCollection<MassAddUDCWizardErrorRecord> _errors;
        private string _resultsMessage;
        
        private readonly DelegateCommand _printErrorReportCommand;
        
        #endregion

        #region Methods
        #region Overrides -> WizardPageViewModel

        /// <summary>
        /// The results page is terminal: Next, Back and Cancel are all refused, and the Back and
        /// Cancel buttons are hidden.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return false;
        }

        protected override bool GetCanMoveBackCore()  
        {
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            // Finish becomes available only once IsProcessing drops to false, which is why every
            // change of that state is followed by RaiseCanFinishChanged.
            return !IsProcessing;
        }

        protected override bool GetCanCancelCore()
        {
            return false;
        }

        protected override bool GetShowCancelButton()
        {
            return false;
        }

        protected override bool GetShowBackButton()
        {
            return false;
        }

        /// <summary>
        /// AddUDCsToModel must run before OnProcessStart, which assigns the filled list to the
        /// model sent to the server.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            AddUDCsToModel();

            HasCustomerUDC = PreviousViewModel.PreviousViewModel.UDCs.Any(x => x.UDCType == UDCTypes.Customer);
            HasLocationUDC = PreviousViewModel.PreviousViewModel.UDCs.Any(x => x.UDCType == UDCTypes.Location);
            HasInventoryUDC = PreviousViewModel.PreviousViewModel.UDCs.Any(x => x.UDCType == UDCTypes.Inventory);

            OnProcessStart();
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        #endregion
        #region Private Methods

        private void DoPrintErrorReport()
        {
            // Repeats the can-execute check in case the command is invoked without that check
            // being consulted.
            if (!CanDoPrintErrorReport())
                return;

            PrintReport();
        }

        private bool CanDoPrintErrorReport()
        {
            return !IsProcessing && HasUDCErrors;
        }

        private void PrintReport()
        {
            IEnumerable<FiveStrings> list = null;

            // Each error becomes one row: account, location and serial number from its review
            // record, then the UDC type name and the error message, in the same order as the five
            // column headers below.
            list = Errors.Select(o => new FiveStrings(o.MassAddUDCWizardReviewRecord.AccountNo, o.MassAddUDCWizardReviewRecord.LocationNo, o.MassAddUDCWizardReviewRecord.SerialNo, o.UDCType.ToString(), o.ErrorMessage));

            ReportingUtils.ShowGenericFiveColumnReport(ResourceHolder.GetString("MassAddUDCWizardErrors"),
                                                        ResourceHolder.GetString("AccountNo"),
                                                        ResourceHolder.GetString("LocationNo"),
                                                        ResourceHolder.GetString("SerialNo"),
                                                        ResourceHolder.GetString("UDCType"),
                                                        ResourceHolder.GetString("Error"),
                                                        list,
                                                        Owner);
        }

        private void OnProcessStart()
        {
            // Clears the previous results and marks the page busy before any remote call, so
            // Finish stays disabled for the whole run.
            Errors.Clear();
            ResultsMessage = "";
            IsProcessing = true;
            RaiseCanFinishChanged();
            RaiseCanMoveBackChanged();
            
            try
            {
                _massAddUDCModel.UDCs = _listOfUDCs;

                // The target lists are built and the mass add is submitted only when at least one
                // UDC was chosen; the polling below is queued either way.
                if (PreviousViewModel.PreviousViewModel.UDCs.Any())
                {
                    // A target list is filled only for the UDC types actually present; for
                    // example, choosing only Location UDCs sends locations but no customers or
                    // inventory items.
                    if (PreviousViewModel.PreviousViewModel.UDCs.Any(c => c.UDCType == UDCTypes.Customer))
                    {
                        _massAddUDCModel.Customers = GetDistinctListOfCustomers();
                    }

                    if (PreviousViewModel.PreviousViewModel.UDCs.Any(c => c.UDCType == UDCTypes.Location))
                    {
                        _massAddUDCModel.Locations = GetDistinctListOfLocations();
                    }
                    
                    if (PreviousViewModel.PreviousViewModel.UDCs.Any(c => c.UDCType == UDCTypes.Inventory))
                    {
                        _massAddUDCModel.InventoryItems = GetDistinctListOfInventory();
                    }

                    AddUDCs(_massAddUDCModel);
                }

                // QueryStatus takes over from here and ends by invoking OnProcessComplete, which
                // releases the busy state set above.
                ThreadingHelper.QueueWork(QueryStatus);
            }
            catch (Exception ex)
            {
                // OnProcessComplete is never reached after a failure here, so the busy state is
                // released directly.
                this.ShowMessageBox(Owner,   CustomMessage.Get(ex), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                IsProcessing = false;
                RaiseCanFinishChanged();
            }
        }

        private void QueryStatus()
        {
            try
            {
                // Polls once per second until the status is null or no longer reports
                // IsProcessing; the last status read is kept for OnProcessComplete.
                UDCProcessStatus = RemoteObjects.Invoke<IProcess, ProcessStatus>(p => p.QueryStatusEx(_udcProcessingGuid, null));

                while ((UDCProcessStatus != null) && UDCProcessStatus.IsProcessing)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(1));
                    UDCProcessStatus = RemoteObjects.Invoke<IProcess, ProcessStatus>(p => p.QueryStatusEx(_udcProcessingGuid, null));
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner,   CustomMessage.Get(ex), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs in finally, so completion, and with it the release of IsProcessing, happens
                // whether polling ended normally or threw.
                ThreadingHelper.SyncInvoke(OnProcessComplete);
            }

        }

        private void OnProcessComplete()
        {
            ModelCollection<MassAddUDCWizardErrorRecord> errorModels = new ModelCollection<MassAddUDCWizardErrorRecord>();
            // The errors arrive as the status Result; a null status, or a Result of another type,
            // yields null and adds nothing.
            errorModels = UDCProcessStatus?.Result as ModelCollection<MassAddUDCWizardErrorRecord>;
            if (errorModels != null)
            {
                _errors.AddRange(errorModels);
            }

            // The success count is total records minus errors, with a missing status counting as
            // zero: 10 records and 3 errors give 7. The summary then gets an "s" suffix unless the
            // count is exactly 1.
            var randomNumber = (UDCProcessStatus?.TotalRecordsCount ?? 0) - Errors.Count;

            //populate the text box
            _resultsMessage = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.MassAddUDCWizardResultsSummary),
                                                randomNumber.ToString(),
                                                randomNumber == 1 ? "" : "s",
                                                Errors.Count.ToString());
            // The server process is freed only after its status and result have been read; a
            // failure to free is shown to the user but does not stop completion.
            try
            {
                RemoteObjects.Invoke<IProcess>(p => p.FreeProcessEx(_udcProcessingGuid));
            }
            catch(Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Balances the increment made in OnProcessStart.
            IsProcessing = false;

            // ResultsMessage was assigned through its field and HasUDCErrors has no notifier, so a
            // full refresh is needed for the view to pick up the summary and the error state.
            NotifyAllPropertiesChanged();

            RaiseCanFinishChanged();
        }

        public void AddUDCs(MassAddUDCModel massAddModel)
        {
            // Submits the whole model in one remote call and stores the returned Guid, which
            // identifies the server-side process for polling and freeing.
            _udcProcessingGuid = RemoteObjects.Invoke<IProcess, Guid>(p => p.MassAddUDCs(massAddModel, FormModel.CompanyID, AccessManager.UserIDNo, default(UDCTypes)));
        }

        private void AddUDCsToModel()
        {
            // Appends the Model of each chosen UDC view model to _listOfUDCs.
            foreach (var udc in PreviousViewModel.PreviousViewModel.UDCs)
            {
                var listOfUDCs = udc.Model;
                _listOfUDCs.Add(listOfUDCs);
            }
        }

        /// <summary>
        /// Walks the review page's recipients, skipping null CustomerIDs and keeping only the first
        /// record for each ID. Recipients with IDs 5, 5, null and 7 give customers 5 and 7, each
        /// carrying the AccountNo of its first occurrence.
        /// </summary>
        private List<Customer> GetDistinctListOfCustomers()
        {
            var customersDistinctList = new List<Customer>();
            var uniqueCustomerSet = new HashSet<int>();
            foreach (var item in PreviousViewModel.UDCRecipients)
            {
                if (item.CustomerID != null)
                {
                    if (uniqueCustomerSet.Add((int)item.CustomerID))
                    {
                        customersDistinctList.Add(new Customer
                        {
                            CustomerID = ((int)item.CustomerID),
                            AccountNo = item.AccountNo
                        });
                    }
                }
            }

            return customersDistinctList;
        }

        /// <summary>
        /// Same first-wins dedupe as for customers, keyed on LocationID and carrying LocationNo.
        /// </summary>
        private List<Location> GetDistinctListOfLocations()
        {
            var locationsDistinctList = new List<Location>();
            var uniqueLocationSet = new HashSet<int>();
            foreach (var item in PreviousViewModel.UDCRecipients)
            {
                if (item.LocationID != null)
                {
                    if (uniqueLocationSet.Add((int)item.LocationID))
                    {
                        locationsDistinctList.Add(new Location
                        {
                            LocationID = ((int)item.LocationID),
                            LocationNo = item.LocationNo
                        });
                    }
                }
            }

            return locationsDistinctList;
        } 

        /// <summary>
        /// Same first-wins dedupe, keyed on InventoryItemID and carrying SerialNo.
        /// </summary>
        private List<InventoryItem> GetDistinctListOfInventory()
        {
            var InventoryDistinctList = new List<InventoryItem>();
            var uniqueInventorySet = new HashSet<int>();
            foreach (var item in PreviousViewModel.UDCRecipients)
            {
                if (item.InventoryItemID != null)
                {
                    if (uniqueInventorySet.Add((int)item.InventoryItemID))
                    {
                        InventoryDistinctList.Add(new InventoryItem
                        {
                            InventoryItemID = ((int) item.InventoryItemID),
                            SerialNo = item.SerialNo
                        });
                    }
                }
            }
            return InventoryDistinctList;
        }
        #endregion
        #endregion
        #endregion
    }
}
