/*
 * Runs a wizard page where the user builds a list of customer and location rows, typed in by hand
 * or imported from a CSV file, and resolves each row against a customer-location search service.
 * Every row lives in CustomerLocations and is also tracked in one of two sets: unregistered rows,
 * which still need resolving, and registered rows, which are resolved and compared with a custom
 * equality comparer to catch clashes. Typing an account or location number queues a background
 * search through FormModel.DoBackgroundWork. A single hit is applied at once; otherwise a lookup
 * dialog opens. Import reads the file as background work, skips rows already in the list and
 * resolves each new row synchronously. Moving next needs a non-empty list with no unregistered
 * rows, and cancel, back and next stay blocked while a search or import runs.
 */
using NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Utilities;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Common.Utils.FileFormatMappers;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels
{
    class MassAddCustLocPageViewModel : WizardPageViewModel<MassAddFormViewModel>
    {
        /// <summary>
        /// Set by the first ValidateMoveNextCore; until then the indexer reports no error, so a
        /// page the user has not tried to leave shows no validation message.
        /// </summary>
        private bool _continueAttempted;
        private bool _isLoading;
        private bool _isImport;
        private bool _FileHasHeaders;
        private bool _isImporting;
        private string _FilePath;
        /// <summary>
        /// Maps each CSV row property name to its Description text; filled once in the constructor
        /// and read only by ImportFileCsvFormatOutline.
        /// </summary>
        private readonly IDictionary<string, string> _importFileCsvColumns;
        /// <summary>
        /// Rows not yet resolved to a search result; while this set has any entry,
        /// ValidateMoveNextCore fails with the invalid entries message.
        /// </summary>
        private HashSet<MassAddCustLocViewModel> _unregisteredCustLocs;
        /// <summary>
        /// Resolved rows; the custom comparer decides when two rows count as the same entry, so Add
        /// returns false for a row equal to one already registered.
        /// </summary>
        private HashSet<MassAddCustLocViewModel> _registeredCustLocs;
        /// <summary>
        /// Rows from the latest import that were skipped because a matching row was already listed;
        /// cleared when each import starts and listed in the error message after it.
        /// </summary>
        private List<MassAddCustLocViewModel> _duplicateImport;
        private MassAddCustLocViewModel _selectedCustomerLocation;
        private DelegateCommand _BrowseCommand;
        private DelegateCommand _ImportFileCommand;
        private bool _hasImportError;
        private string _importErrorMessage;
        /// <summary>
        /// Besides CollectionChanged, this collection raises ItemChanged with the changed row and
        /// property name, which drives the per-row searches below.
        /// </summary>
        public DeepObservableCollection<MassAddCustLocViewModel> CustomerLocations { get; private set; }
        public DelegateCommand AddCustomerLocationCommand { get; set; }
        public DelegateCommand DeleteCustomerLocationCommand { get; set; }
        public ICommand BrowseCommand => _BrowseCommand;
        public ICommand ImportFileCommand => _ImportFileCommand;

        /// <summary>
        /// The setter also raises CanImport, since that value is derived from the path.
        /// </summary>
        public string FilePath
        {
            get
            {
                return _FilePath;
            }
            set
            {
                if (_FilePath != value)
                {
                    _FilePath = value;
                    OnPropertyChanged(() => FilePath);
                    OnPropertyChanged(() => CanImport);
                }
            }
        }

        /// <summary>
        /// True while either a single-row search or a file import is running.
        /// </summary>
        public bool IsLoadingOrImporting { get { return _isLoading || _isImporting; } }

        /// <summary>
        /// Set after a single-row search is queued and cleared when it completes; the extra
        /// notifications refresh the navigation buttons and the CustomerLocations error, which the
        /// indexer hides while loading.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                if (_isLoading == value)
                    return;
                _isLoading = value;
                OnPropertyChanged(nameof(IsImporting));
                OnPropertyChanged(nameof(IsLoading));
                OnPropertyChanged(nameof(IsLoadingOrImporting));
                OnPropertyChanged(nameof(CanCancel));
                OnPropertyChanged(nameof(CanMoveNext));
                OnPropertyChanged(nameof(CanMoveBack));
                OnPropertyChanged(nameof(CustomerLocations));
            }
        }
        /// <summary>
        /// Mirrors IsLoading for file imports and raises the same set of notifications, so bindings
        /// refresh whichever flag changes.
        /// </summary>
        public bool IsImporting
        {
            get
            {
                return _isImporting;
            }
            set
            {
                if (_isImporting == value)
                    return;
                _isImporting = value;
                OnPropertyChanged(nameof(IsImporting));
                OnPropertyChanged(nameof(IsLoading));
                OnPropertyChanged(() => IsLoadingOrImporting);
                OnPropertyChanged(nameof(CanCancel));
                OnPropertyChanged(nameof(CanMoveNext));
                OnPropertyChanged(nameof(CanMoveBack));
                OnPropertyChanged(nameof(CustomerLocations));
            }
        }

        public bool IsImport
        {
            get { return _isImport; }
            set
            {
                if (_isImport == value) return;
                _isImport = value;
                OnPropertyChanged(nameof(IsImport));
                OnPropertyChanged(nameof(CanCancel));
                OnPropertyChanged(nameof(CanMoveNext));
                OnPropertyChanged(nameof(CanMoveBack));
                OnPropertyChanged(nameof(CustomerLocations));
            }
        }

        public bool FileHasHeaders
        {
            get
            {
                return _FileHasHeaders;
            }
            set
            {
                if (_FileHasHeaders != value)
                {
                    _FileHasHeaders = value;
                    OnPropertyChanged(() => FileHasHeaders);
                }
            }
        }

        /// <summary>
        /// Only checks that a path is set; whether the file exists or parses shows up when the
        /// import reads it.
        /// </summary>
        public bool CanImport => !string.IsNullOrEmpty(FilePath);
        public bool HasSelectedCustomerLocation => SelectedCustomerLocation != null;

        /// <summary>
        /// Joins the Description texts with ", ", so two described properties "Account No" and
        /// "Location No" give "Account No, Location No"; an empty map gives an empty string.
        /// </summary>
        public string ImportFileCsvFormatOutline
        {
            get
            {
                return string.Join(", ", _importFileCsvColumns?.Select(c => c.Value) ?? Enumerable.Empty<string>());
            }
        }
        /// <summary>
        /// Raises HasSelectedCustomerLocation, which the delete command reads to decide if it can
        /// run.
        /// </summary>
        public MassAddCustLocViewModel SelectedCustomerLocation
        {
            get
            {
                return _selectedCustomerLocation;
            }
            set
            {
                if (_selectedCustomerLocation == value)
                    return;

                _selectedCustomerLocation = value;
                OnPropertyChanged(nameof(HasSelectedCustomerLocation));
            }
        }

        public MassAddCustLocPageViewModel()
        {
            Name = MassAddDocumentsNotesContactsResources.CustLocPageTitle;
            Description = MassAddDocumentsNotesContactsResources.CustLocPageDescription;
            CustomerLocations = new DeepObservableCollection<MassAddCustLocViewModel>();
            AddCustomerLocationCommand = new DelegateCommand(() =>
            {
                CustomerLocations.Add(CreateNewCustLocModel());
            });
            // Removing a row raises CollectionChanged, and while the page is active the handler
            // drops the row from both tracking sets.
            DeleteCustomerLocationCommand = new DelegateCommand(() =>
            {
                CustomerLocations.Remove(SelectedCustomerLocation);
            }, () =>
            {
                return HasSelectedCustomerLocation;
            });

            _BrowseCommand = new DelegateCommand(Browse);
            _ImportFileCommand = new DelegateCommand(ImportFile);
            _unregisteredCustLocs = new HashSet<MassAddCustLocViewModel>();
            // The unregistered set uses the row type's default comparer, while this one uses the
            // custom comparer, so duplicates are judged only among resolved rows.
            _registeredCustLocs = new HashSet<MassAddCustLocViewModel>(new MassAddCustLocViewModelEqualityComparer());
            // Reflects over the CSV row type and keeps only properties whose Description attribute
            // has non-blank text, keyed by property name.
            _importFileCsvColumns = typeof(CustomerContactWizardCsvFile)
                .GetProperties()
                .Select(p => (p.Name, p.GetCustomAttribute<DescriptionAttribute>()))
                .Where(t => !string.IsNullOrWhiteSpace(t.Item2?.Description))
                .ToDictionary(t => t.Name, t => t.Item2.Description);
            _duplicateImport = new List<MassAddCustLocViewModel>();
            _hasImportError = false;
        }

        /// <summary>
        /// Reports a page error only for a blank column name or for CustomerLocations, and only
        /// after a continue attempt while nothing is loading. An empty list is checked before
        /// unresolved rows, so an empty page shows the "at least one" message.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (_continueAttempted && !_isLoading && !_isImporting
                    && (string.IsNullOrWhiteSpace(columnName)
                    || columnName == nameof(CustomerLocations)))
                {
                    if (!CustomerLocations.Any())
                    {
                        return MassAddDocumentsNotesContactsResources.AtLeastOneAccountRequired;
                    }

                    if (_unregisteredCustLocs.Any())
                    {
                        return MassAddDocumentsNotesContactsResources.InvalidAccountEntries;
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Cancel, back and next are all blocked while a search or import runs; finishing is never
        /// offered on this page.
        /// </summary>
        protected override bool GetCanCancelCore()
        {
            return !_isLoading && !_isImporting;
        }
        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanMoveBackCore()
        {
            return !_isLoading && !_isImporting;
        }

        protected override bool GetCanMoveNextCore()
        {
            return !_isLoading && !_isImporting;
        }

        /// <summary>
        /// Handlers are removed before they are added so that activating the page again does not
        /// subscribe twice.
        /// </summary>
        protected override void OnActivated(MoveDirection direction)
        {
            // Hook to CollectionChanged after component is loaded to keep track of changes to the modesl.
            CustomerLocations.CollectionChanged -= CustomerLocations_CollectionChanged;
            CustomerLocations.CollectionChanged += CustomerLocations_CollectionChanged;
            CustomerLocations.ItemChanged -= CustomerLocations_ItemChanged;
            CustomerLocations.ItemChanged += CustomerLocations_ItemChanged;

            // The blank row is added after the handlers attach, so the Add branch puts it in the
            // unregistered set and moving next fails until it is resolved or deleted.
            if (!CustomerLocations.Any())
            {
                //Add one record for empty rows
                CustomerLocations.Add(CreateNewCustLocModel());
            }
        }

        /// <summary>
        /// Detaching stops row edits made while another page is shown from starting searches.
        /// </summary>
        protected override void OnDeactivated(MoveDirection direction)
        {
            CustomerLocations.CollectionChanged -= CustomerLocations_CollectionChanged;
            CustomerLocations.ItemChanged -= CustomerLocations_ItemChanged;
        }

        protected override bool ValidateMoveBackCore()
        {
            return !_isLoading && !_isImporting;
        }

        /// <summary>
        /// Sets the continue flag so the indexer starts reporting, switches unresolved rows to data
        /// annotation checks and asks them to re-announce their account and location. ItemChanged
        /// is detached for that loop so the notifications are not taken as user edits that start
        /// searches.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            _continueAttempted = true;

            //Force a refresh
            CustomerLocations.ItemChanged -= CustomerLocations_ItemChanged;
            foreach (var model in _unregisteredCustLocs)
            {
                model.IsDataAnnotationValidationEnabled = true;
                model.NotifyAccountLocationChanged();
            }
            CustomerLocations.ItemChanged += CustomerLocations_ItemChanged;

            // The page error comes from the base class's Error property; the CustomerLocations
            // notification refreshes the bound error display before the message box appears.
            var error = Error;

            var isValid = string.IsNullOrWhiteSpace(error);
            if (!isValid)
            {
                OnPropertyChanged(nameof(CustomerLocations));
                FormModel.ShowErrorMessage(error);
            }

            return isValid;
        }

        /// <summary>
        /// New rows always start unregistered, and removed rows leave both sets. Replace, Move and
        /// Reset are ignored, so clearing the whole collection leaves both sets as they were.
        /// </summary>
        private void CustomerLocations_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e?.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        foreach (MassAddCustLocViewModel model in e.NewItems)
                        {
                            _unregisteredCustLocs.Add(model);
                        }
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        foreach (MassAddCustLocViewModel model in e.OldItems)
                        {
                            _unregisteredCustLocs.Remove(model);
                            _registeredCustLocs.Remove(model);
                        }
                        break;
                    }
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Reset:
                default:
                    break;
            }

            OnPropertyChanged(nameof(CustomerLocations));
        }

        /// <summary>
        /// Ignores events while a search is loading, from rows that defer property notifications,
        /// and from items that are not rows of this type; only AccountNo and LocationNo changes go
        /// on.
        /// </summary>
        private void CustomerLocations_ItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            var model = e?.ChangedItem as MassAddCustLocViewModel;
            if (IsLoading || (model?.IsPropertyChangedDeferred ?? true))
            {
                return;
            }
            var searchType = SearchType.None;
            var searchText = string.Empty;
            switch (e?.ChangedPropertyName)
            {
                case nameof(MassAddCustLocViewModel.AccountNo):
                    searchType = SearchType.AccountNumber;
                    searchText = model.AccountNo;
                    break;
                case nameof(MassAddCustLocViewModel.LocationNo):
                    searchType = SearchType.LocationNumber;
                    searchText = model.LocationNo;
                    break;
                default:
                    return;
            }

            // A blank number starts no search. savedId is the id of the other half, so clearing
            // AccountNo on a row with LocationId 0 moves it to the unregistered set, while a row
            // that still has a LocationId stays registered. The matching reset method then clears
            // the cleared half.
            if (string.IsNullOrWhiteSpace(searchText))
            {
                //Asynch requests are expensive and we should avoid them if possible.
                var savedId = 0;
                Action reset = null;
                switch (searchType)
                {
                    case SearchType.AccountNumber:
                        savedId = model.LocationId;
                        reset = model.ResetAccount;
                        break;
                    case SearchType.LocationNumber:
                        savedId = model.CustomerId;
                        reset = model.ResetLocation;
                        break;
                    default:
                        break;
                }

                if (savedId == 0)
                {
                    UnregisterModel(model);
                }

                // reset is always set here, because reaching this point requires an account or
                // location search type.
                reset.Invoke();
            }
            else
            {
                //We don't know that the item was resolved correctly
                UnregisterModel(model);

                //Search for criteria
                var currParameters = new Tuple<MassAddCustLocViewModel, SearchType, string>(model, searchType, searchText);

                FormModel.DoBackgroundWork(SingleSearchAccount, OnSingleSearchAccountCompleted, currParameters);
                IsLoading = true;
            }
        }

        /// <summary>
        /// Runs as background work with the current user's company and wildcard id 2. The result
        /// carries the match only when exactly one row comes back, so zero or several results give
        /// null and lead to the lookup dialog. On failure the row is reset and the result is null,
        /// so completion does nothing more.
        /// </summary>
        private void SingleSearchAccount(DoWorkEventArgs e)
        {
            var args = (Tuple<MassAddCustLocViewModel, SearchType, string>)e.Argument;
            var model = args.Item1;
            var searchType = args.Item2;
            var searchText = args.Item3;
            try
            {
                var criterion = new CustomerLocationSearchCriterion
                {
                    FilterText = searchText,
                    FilterBy = searchType,
                    CompanyID = AccessManager.CompanyID,
                    UserID = AccessManager.UserIDNo,
                    WildcardSearchID = 2
                };
                var results = WcfFactoryController.Invoke((NORDABEX.UMS.Interfaces.ICommonUtils utils) => utils.ListCustomerLocations(criterion)?.Cast<CustomerLocationResult>());

                //Attempt to autoresolve if only one exists
                e.Result = new Tuple<MassAddCustLocViewModel, SearchType, string, CustomerLocationResult>(model, searchType, searchText,
                    results?.Count() == 1 ? results.First() : null);
            }
            catch (Exception ex)
            {
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                FormModel.ShowErrorMessage(string.Format(MassAddDocumentsNotesContactsResources.SearchError, ToItemTypeString(searchType), searchText));
                model.Reset();
                e.Result = null;
            }
        }

        /// <summary>
        /// Runs while IsLoading is still true, so property changes made by SetFromSearchResult or
        /// Reset are ignored by ItemChanged and start no new search. The finally clears IsLoading
        /// even if resolving throws.
        /// </summary>
        private void OnSingleSearchAccountCompleted(RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null
                    && e.Result is Tuple<MassAddCustLocViewModel, SearchType, string, CustomerLocationResult> parameterFromWorker)
                {
                    if (parameterFromWorker.Item4 == null)
                    {
                        //Property has no correct result; show lookup
                        LookupCustomerLocation(parameterFromWorker.Item1, parameterFromWorker.Item2, parameterFromWorker.Item3);
                    }
                    else
                    {
                        SetModelFromSearchResult(parameterFromWorker.Item1, parameterFromWorker.Item4);
                    }
                }
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Opens the search dialog owned by the wizard form, prefilled with the typed text; a null
        /// result counts as no valid match and resets the row.
        /// </summary>
        private void LookupCustomerLocation(MassAddCustLocViewModel model, SearchType searchType, string searchText)
        {
            try
            {
                var custLocResult = SearchUtils.SearchCustomerLocation(searchType, searchText, FormModel.OwnerForm);
                if (custLocResult == null)
                {
                    FormModel.ShowErrorMessage(string.Format(MassAddDocumentsNotesContactsResources.InvalidAccountLocationNo, searchText, ToItemTypeString(searchType)));
                    model.Reset();
                }
                else
                {
                    SetModelFromSearchResult(model, custLocResult);
                }
            }
            catch (Exception ex)
            {
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                FormModel.ShowErrorMessage(string.Format(MassAddDocumentsNotesContactsResources.SearchError, ToItemTypeString(searchType), searchText));
                model.Reset();
            }
        }

        /// <summary>
        /// Copies the result into the row, then tries to register it. If the comparer finds an
        /// equal registered row, the user is told the selection already exists and the row is
        /// reset, staying out of the registered set.
        /// </summary>
        private void SetModelFromSearchResult(MassAddCustLocViewModel model, CustomerLocationResult custLocResult)
        {
            model.SetFromSearchResult(custLocResult);

            if (!_registeredCustLocs.Add(model))
            {
                FormModel.ShowErrorMessage(MassAddDocumentsNotesContactsResources.SelectionAlreadyExists);
                model.Reset();
            }
            else
            {
                _unregisteredCustLocs.Remove(model);
            }
        }

        /// <summary>
        /// Label used in search error messages; any search type other than account or location
        /// yields an empty string.
        /// </summary>
        private string ToItemTypeString(SearchType searchType)
        {
            switch (searchType)
            {
                case SearchType.AccountNumber:
                    return MassAddDocumentsNotesContactsResources.AccountNo;
                case SearchType.LocationNumber:
                    return MassAddDocumentsNotesContactsResources.LocationNo;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Acts only on registered rows, so a row that was never resolved is left where it is and
        /// raises no notification.
        /// </summary>
        private void UnregisterModel(MassAddCustLocViewModel model)
        {
            if (_registeredCustLocs.Contains(model))
            {
                _registeredCustLocs.Remove(model);
                _unregisteredCustLocs.Add(model);
                OnPropertyChanged(nameof(CustomerLocations));
            }
        }

        /// <summary>
        /// Annotation validation starts off so that a fresh blank row shows no field errors until
        /// ValidateMoveNextCore turns it on.
        /// </summary>
        private MassAddCustLocViewModel CreateNewCustLocModel()
        {
            //Add a new empty custLoc model
            //Avoid any data annotations by default
            return new MassAddCustLocViewModel()
            {
                IsDataAnnotationValidationEnabled = false
            };
        }

        /// <summary>
        /// The catch only covers failures while queueing the work; errors while reading the file
        /// are caught in ImportFileStart and shown on completion.
        /// </summary>
        private void ImportFile()
        {
            try
            {
                FormModel.DoBackgroundWork(ImportFileStart, OnImportFileCompleted, null);
                IsImporting = true;
            }
            catch (Exception ex)
            {
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                //Unable to import the file; invalid file type
                FormModel.ShowErrorMessage(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MassAddCustLocPageInvalidFileException));
            }
        }

        /// <summary>
        /// Resets the error state and the duplicate list for this run. CollectionChanged is
        /// detached so imported rows are not put in the unregistered set automatically;
        /// SingleSearchImportedAccount places each row itself. With FileHasHeaders one line is
        /// skipped, and each entry becomes a row carrying its account, location and company.
        /// </summary>
        private void ImportFileStart(DoWorkEventArgs e)
        {
            try
            {
                _hasImportError = false;
                _importErrorMessage = "";
                _duplicateImport.Clear();
                CustomerLocations.CollectionChanged -= CustomerLocations_CollectionChanged;
                var reader = new FileReader<CustomerContactWizardCsvFile>(FilePath);
                if (FileHasHeaders)
                {
                    reader.SkipFirstNLines(1);
                }
                foreach (var model in reader.ReadAndBuildModels(entry => new MassAddCustLocViewModel
                {
                    AccountNo = entry.AccountNo,
                    LocationNo = entry.LocationNo,
                    CompanyID = entry.CompanyID
                }))
                {
                    AddImportedItem(model);
                }
            }
            catch (Exception ex)
            {
                // Rows added before the exception stay in the list; the message is kept for the
                // completion handler to show.
                _hasImportError = true;
                _importErrorMessage = ex.Message;
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                e.Result = null;
            }
        }
        /// <summary>
        /// Reattaches the handler detached during the import, removing it first so it is never
        /// attached twice.
        /// </summary>
        private void OnImportFileCompleted(RunWorkerCompletedEventArgs e)
        {
            try
            {
                CustomerLocations.CollectionChanged -= CustomerLocations_CollectionChanged;
                CustomerLocations.CollectionChanged += CustomerLocations_CollectionChanged;
            }
            finally
            {
                // The message is the resource text, then the exception message, then the duplicate
                // list: a header line and one line per skipped row with its account and location
                // numbers. Duplicates alone also set the error flag, and the exception part is
                // then empty.
                IsImporting = false;
                if (_hasImportError)
                {
                    StringBuilder message = new StringBuilder();

                    if (_duplicateImport.Count > 0)
                    {
                        message.AppendLine("The following items are already in the list: ");
                        foreach (var item in _duplicateImport)
                        {
                            message.Append("Customer No: ");
                            message.AppendTab(item.AccountNo);
                            message.Append("Location No: ");
                            message.AppendLine(item.LocationNo);
                        }
                    }
                    FormModel.ShowErrorMessage(MassAddDocumentsNotesContactsResources.ImportError + _importErrorMessage + message);
                }
            }
        }

        /// <summary>
        /// Cancelling the dialog clears FilePath, which turns CanImport off.
        /// </summary>
        private void Browse()
        {
            FileDialog openFileDialog1 = new OpenFileDialog
            {
                Filter = "CSV File|*.csv|All File|*.*",
                FilterIndex = 1,
                Title = "Choose a text File",
                AddExtension = true
            };

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                FilePath = openFileDialog1.FileName;
            }
            else
            {
                FilePath = string.Empty;
            }
        }

        /// <summary>
        /// The duplicate check runs against the list as it stands, including rows added earlier in
        /// the same import. With an account and a blank location, any row with that account counts;
        /// with both, both must match; with only a location, the location must match. If the list
        /// holds A1/L1, then A1 with no location is skipped, but A1/L2 is added. A row with both
        /// numbers blank gets no duplicate check.
        /// </summary>
        private void AddImportedItem(MassAddCustLocViewModel model)
        {
            SearchType searchType = SearchType.None;
            string searchText = string.Empty;
            bool multipleAttemp = false;

            if (model.AccountNo != string.Empty)
            {
                searchType = SearchType.AccountNumber;
                searchText = model.AccountNo;
                if (model.LocationNo == string.Empty)
                {
                    multipleAttemp = CustomerLocations.Count(x => x.AccountNo == model.AccountNo) > 0;
                }
                else
                {
                    multipleAttemp = CustomerLocations.Count(x => x.AccountNo == model.AccountNo && x.LocationNo == model.LocationNo) > 0;
                }
            }
            else if (model.LocationNo != string.Empty)
            {
                searchType = SearchType.LocationNumber;
                searchText = model.LocationNo;
                multipleAttemp = CustomerLocations.Count(x => x.LocationNo == model.LocationNo) > 0;
            }

            if (multipleAttemp)
            {
                _hasImportError = true;
                _duplicateImport.Add(model);
            }
            else
            {
                // The row is resolved before it is added, so it enters the list already registered
                // or marked unregistered.
                SingleSearchImportedAccount(model, searchType, searchText);
                CustomerLocations.Add(model);
            }
        }

        /// <summary>
        /// Uses the company id read from the file and wildcard id 0. A blank account with any
        /// results takes the first result. A blank location with results also takes the first
        /// result; a given location takes the first result with that location number, and otherwise
        /// the row is unregistered. For account A1 and location L2, with results for L1 and L2, the
        /// row is set from the L2 result. On failure the row is reset and marked unregistered.
        /// </summary>
        private void SingleSearchImportedAccount(MassAddCustLocViewModel model, SearchType searchType, string searchText)
        {
            try
            {
                var criterion = new CustomerLocationSearchCriterion
                {
                    FilterText = searchText,
                    FilterBy = searchType,
                    CompanyID = model.CompanyID,
                    UserID = AccessManager.UserIDNo,
                    WildcardSearchID = 0
                };
                var results = WcfFactoryController.Invoke((NORDABEX.UMS.Interfaces.ICommonUtils utils) => utils.ListCustomerLocations(criterion)?.Cast<CustomerLocationResult>());

                if (model.AccountNo == string.Empty && results.Count() > 0)
                {
                    model.SetFromSearchResult(results.First());
                    RegisterImportedModel(model);
                }

                if (model.LocationNo == string.Empty && results.Count() > 0)
                {
                    model.SetFromSearchResult(results.First());
                    RegisterImportedModel(model);
                }
                else
                if (model.LocationNo != string.Empty && results.Count(x => x.LocationNo == model.LocationNo) > 0)
                {
                    model.SetFromSearchResult(results.First(x => x.LocationNo == model.LocationNo));
                    RegisterImportedModel(model);
                }
                else
                {
                    _unregisteredCustLocs.Add(model);
                }
            }
            catch (Exception ex)
            {
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                FormModel.ShowErrorMessage(string.Format(MassAddDocumentsNotesContactsResources.SearchError, ToItemTypeString(searchType), searchText));
                model.Reset();
                _unregisteredCustLocs.Add(model);
            }
        }

        /// <summary>
        /// When both blank-field branches above fire, this runs twice for the same row; the second
        /// Add returns false, and the ReferenceEquals check keeps that row from being marked
        /// unregistered.
        /// </summary>
        private void RegisterImportedModel(MassAddCustLocViewModel model)
        {
            // A row resolving to an entry registered by another row stays unregistered.
            if (!_registeredCustLocs.Add(model) && !_registeredCustLocs.Any(x => ReferenceEquals(x, model)))
            {
                _unregisteredCustLocs.Add(model);
            }
        }
    }
}
