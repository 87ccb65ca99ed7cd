/*
 * Loads and shows the customers the contact wizard will reach, on a worker thread, once the page
 * is activated with MoveDirection.None. PopulateDataGrid copies the channel choices from the
 * options page and takes one of two paths. With an import file, it looks up each file row through
 * ICustomerUtils and keeps a not-found record for rows with no match. Otherwise it runs one lookup
 * built from the options page's filters. Results are swapped into CustomersToContact on the UI
 * thread, and its finally block clears IsProcessing and refreshes Back and Next; the channel flags
 * then pick the compose page that follows.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.CodeFilters;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.CustomerContactWizard;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using System.Collections.ObjectModel;
using NORDABEX.UMS.Shared.Models.Notifications;
using NORDABEX.UMS.Client.ExternalInterfaces;
using NORDABEX.UMS.Client.Utils;


namespace NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard
{
    using Company = NORDABEX.UMS.Shared.Models.Company;
    public class CustomerContactWizardReviewPageViewModel : WizardPageViewModel
    {

        #region Private Fields

        /// <summary>
        /// Built in the constructor with CanDoPrintErrorReport as its can-execute check, so it is
        /// enabled only while HasImportErrors is true.
        /// </summary>
        private DelegateCommand _PrintErrorReportCommand;
        private ObservableCollection<CustomerContactWizardReviewViewModel> _customersToContact;
        private ModelCollection<ImportAccountsToContactErrorRecord> _errorRecords;
        private readonly object ProcessingLock = new object();
        private CommunicationType _communicationType;

        private bool _isSMS;
        private bool _isRoboCall;
        private bool _isEmail;
        /// <summary>
        /// Holds a counter rather than a flag: each true set increments it and each false set
        /// decrements it. Setting true twice and false once leaves 1, and IsProcessing still reads
        /// true.
        /// </summary>
        private int _isProcessing;
        #endregion

        #region Public Properties

        /// <summary>
        /// Only an empty string counts as a missing address. These three properties scan
        /// CustomersToContact afresh on every read, and GetNextPageModelCore uses them to choose
        /// the next page.
        /// </summary>
        public bool HasCustomersToEmail => CustomersToContact.Where(x => x.EmailAddress != "").Any();
        public bool HasCustomersToRobocall => CustomersToContact.Where(x => x.PhoneNumber != "").Any();
        public bool HasCustomersToSMS => CustomersToContact.Where(x => x.SMSPhoneNumber != "").Any();

        /// <summary>
        /// The `as` cast yields null when the previous page is of another type, and
        /// BaseLimitOptions then also returns null through the `?.`.
        /// </summary>
        public CustomerContactWizardOptionsPageViewModel PreviousViewModel => base.PreviousViewModel as CustomerContactWizardOptionsPageViewModel;
        public BaseLimitOptionsViewModel BaseLimitOptions => PreviousViewModel?.BaseLimitOptions;

        public ICommand PrintErrorReportCommand => _PrintErrorReportCommand;

        public bool IsProcessing
        {
            get { return _isProcessing > 0; }
            set
            {
                if (value)
                    Interlocked.Increment(ref _isProcessing);
                else
                    Interlocked.Decrement(ref _isProcessing);

                // Raised on every set, because each set changes the counter even when the reported
                // bool stays the same.
                OnPropertyChanged(() => IsProcessing);
            }
        }
        public CommunicationType CommunicationType
        {
            get { return _communicationType; }
            set
            {
                if (_communicationType != value)
                {
                    _communicationType = value;
                    OnPropertyChanged(() => CommunicationType);
                }
            }
        }
        public bool IsEmail
        {
            get { return _isEmail; }
            set
            {
                if (_isEmail != value)
                {
                    _isEmail = value;
                    OnPropertyChanged(() => IsEmail);
                }
            }
        }
        public bool IsSMS
        {
            get { return _isSMS; }
            set
            {
                if (_isSMS != value)
                {
                    _isSMS = value;
                    OnPropertyChanged(() => IsSMS);
                }
            }
        }

        public bool IsRoboCall
        {
            get { return _isRoboCall; }
            set
            {
                if (_isRoboCall != value)
                {
                    _isRoboCall = value;
                    OnPropertyChanged(() => IsRoboCall);
                }
            }
        }

        public ObservableCollection<CustomerContactWizardReviewViewModel> CustomersToContact
        {
            get
            {
                return _customersToContact;
            }
            private set
            {
                if (_customersToContact != value)
                {
                    _customersToContact = value;
                    OnPropertyChanged(() => CustomersToContact);
                }
            }

        }

        /// <summary>
        /// Derived from ErrorRecords on each read: a null collection gives false, and otherwise the
        /// result is true as soon as one record has HasErrors.
        /// </summary>
        public bool HasImportErrors
        {
            get
            {
                if (ErrorRecords == null)
                    return false;

                foreach (var e in ErrorRecords)
                {
                    if (e.HasErrors)
                        return true;
                }

                return false;
            }
        }

        public ModelCollection<ImportAccountsToContactErrorRecord> ErrorRecords
        {
            get
            {
                return _errorRecords;
            }
            private set
            {
                if (_errorRecords != value)
                {
                    _errorRecords = value;
                    OnPropertyChanged(() => ErrorRecords);
                    // HasImportErrors has no field of its own, so it is re-announced whenever the
                    // collection reference changes.
                    OnPropertyChanged(() => HasImportErrors);
                }
            }
        }
        #endregion

        #region Ctor
        /// <summary>
        /// The collection is created here so OnActivated can Clear it and GetCanMoveNextCore can
        /// count it before the first load.
        /// </summary>
        public CustomerContactWizardReviewPageViewModel()
            : base()
        {
            Name = ResourceHolder.GetString("CustomerContactWizard_Title");
            Description = ResourceHolder.GetString("CustomerContactWizard_ReviewPage_Description");

            _customersToContact = new ObservableCollection<CustomerContactWizardReviewViewModel>();

            _PrintErrorReportCommand = new DelegateCommand(DoPrintErrorReport, CanDoPrintErrorReport);
        }

        #endregion

        #region Protected Methods

        protected override bool GetCanMoveNextCore()
        {
            // Next needs a finished load and at least one customer row. An empty or failed load
            // leaves Next disabled.
            return !IsProcessing && CustomersToContact.Count() > 0;
        }

        protected override bool GetCanMoveBackCore()
        {
            return !IsProcessing;
        }

        protected override bool GetCanFinishCore()
        {
            // Finish is never offered here; the wizard must go on to one of the compose pages.
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Only MoveDirection.None starts a reload. Forward and Back activations keep the list that
        /// is already loaded.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Forward:
                case MoveDirection.Back:
                    break;
                case MoveDirection.None:
                    {
                        // Processing is marked before the list is cleared and the work is queued,
                        // so that the Raise calls below disable Back and Next during the load.
                        IsProcessing = true;

                        CustomersToContact.Clear();
                        
                        RaiseCanMoveBackChanged();
                        RaiseCanMoveNextChanged();


                        // PopulateDataGrid runs off the UI thread, and its finally block is what
                        // sets IsProcessing back to false.
                        ThreadingHelper.QueueWork(PopulateDataGrid);
                        break;
                    }
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.None:
                    break;
                case MoveDirection.Forward:
                    break;
                case MoveDirection.Back:
                    break;
                default:
                    break;
            }
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        protected override Type GetNextPageModelCore()
        {
            // The checks run in a fixed order: email, then robocall, with SMS as the fallback. For
            // example, if IsEmail is true but every EmailAddress is "" and IsRoboCall is false,
            // the SMS page is returned even when IsSMS is false.
            if (IsEmail && HasCustomersToEmail)
                return typeof(CustomerContactWizardComposeEmailPageViewModel);
            if (IsRoboCall && HasCustomersToRobocall)
                return typeof(CustomerContactWizardComposeRobocallPageViewModel);
            else
                return typeof(CustomerContactWizardComposeSMSPageViewModel);
        }

        protected override Type GetBackPageModelCore()
        {
            // Clear changes the collection in place and does not pass through the setter. The two
            // notifications are therefore raised by hand so bindings and the print command see
            // that no errors remain.
            ErrorRecords?.Clear();
            OnPropertyChanged(() => ErrorRecords);
            OnPropertyChanged(() => HasImportErrors);

            return typeof(CustomerContactWizardOptionsPageViewModel);
        }

        #endregion

        #region Private Methods

        private void PopulateDataGrid()
        {
            try
            {
                // The flags are copied before either branch runs, because both lookups and
                // GetNextPageModelCore read them from this page.
                this.CommunicationType = PreviousViewModel.CommunicationType;
                this.IsEmail = PreviousViewModel.IsEmail;
                this.IsRoboCall = PreviousViewModel.IsRoboCall;
                this.IsSMS = PreviousViewModel.IsSMS;

                // The import path is used only when the page before the options page asked for an
                // import and gave a non-empty file path.
                if (PreviousViewModel.PreviousViewModel.IsImport &&
                    !string.IsNullOrEmpty(PreviousViewModel.PreviousViewModel.FilePath))
                {
                    ModelCollection<CustomerContactWizardReviewModel> importModels = new ModelCollection<CustomerContactWizardReviewModel>();
                    ModelCollection<ImportAccountsToContactErrorRecord> importErrorRecords = new ModelCollection<ImportAccountsToContactErrorRecord>();
                    FileReader<SDK.Common.Utils.FileFormatMappers.CustomerContactWizardCsvFile> reader =
                        new FileReader<SDK.Common.Utils.FileFormatMappers.CustomerContactWizardCsvFile>(PreviousViewModel.PreviousViewModel.FilePath);

                    // One query object is reused for every file row. Only the company ID, account
                    // number and location number are overwritten per row; the status, date and
                    // channel filters stay as copied from the options page.
                    CustomerContactWizardReviewLimitOption viewModel = new CustomerContactWizardReviewLimitOption()
                    {
                        CodeFilter = new CodeFilter(),
                        Company = new Company(),
                        CustomerLocation = new Account()
                        {
                            Customer = new Customer(),
                            Location = new Location()
                        },
                        LimitOptionType = LimitType.CustomerContactWizard,

                        IsActive = PreviousViewModel.IncludeActive,
                        IsInActive = PreviousViewModel.IncludeInActive,
                        IsWaiting = PreviousViewModel.IncludeWaiting,
                        IsCurrent = PreviousViewModel.IncludeCurrent,
                        IsFinal = PreviousViewModel.IncludeFinal,
                        IsAll = PreviousViewModel.IncludeAll,
                        IsNewCustomer = PreviousViewModel.IncludeNew,
                        FromDate = PreviousViewModel.FromDate,
                        ToDate = PreviousViewModel.ToDate,
                        IsBankruptCustomer = PreviousViewModel.IncludeBankrupt,
                        WillEmailBill = PreviousViewModel.IncludeEBillCustomer,
                        IncludeContacts = PreviousViewModel.IncludeDuplicatesForContacts,
                        IncludeOwner = PreviousViewModel.IncludeDuplicateForOwner,
                        IsEmail = IsEmail,
                        IsSMS = IsSMS,
                        IsRobocall = IsRoboCall
                    };

                    // If reading fails, ImportAccountsToContactFromFile throws with a localized
                    // message. The outer catch shows that message, and no rows are loaded.
                    foreach (var entry in ImportAccountsToContactFromFile())
                    {
                        viewModel.Company.CompanyID = entry.CompanyID;
                        viewModel.CustomerLocation.Customer.AccountNo = entry.Customer.AccountNo;
                        viewModel.CustomerLocation.Location.LocationNo = entry.Location.LocationNo;

                        ModelCollection<CustomerContactWizardReviewModel> models = new ModelCollection<CustomerContactWizardReviewModel>();
                        // A row with an empty account or location number skips the remote call and
                        // keeps the empty collection, so it becomes an error record below.
                        if (viewModel.CustomerLocation.Customer.AccountNo != string.Empty && viewModel.CustomerLocation.Location.LocationNo != string.Empty)
                            models = RemoteObjects.Invoke<ICustomerUtils, ModelCollection<CustomerContactWizardReviewModel>>(objCustomerUtils => objCustomerUtils.PopulateCustomerContactWizard(viewModel));

                        // A row with no match becomes an error record. When the file's CompanyID
                        // differs from AccessManager.CompanyID the message reports both IDs: a
                        // file company of 2 while signed into 1 gives the mismatch message with
                        // "2" and "1". Otherwise it gives AccountNotFound.
                        if (models?.Count() < 1)
                        {
                            var notFoundErrorRecord = new ImportAccountsToContactErrorRecord()
                            {
                                Account = new Account
                                {
                                    CompanyID = entry.CompanyID,
                                    Customer = new Customer { AccountNo = entry.Customer.AccountNo },
                                    Location = new Location { LocationNo = entry.Location.LocationNo },
                                    CustomerID = entry.CustomerID,
                                    LocationID = entry.LocationID,
                                },
                                ErrorMessage = entry.CompanyID != AccessManager.CompanyID ? string.Format(Globalization.GetMessage("FileImportCompanyDoesNotMatch"), entry.CompanyID.ToString(), AccessManager.CompanyID.ToString()) : Globalization.GetMessage("AccountNotFound"),
                                HasErrors = true
                            };

                            importErrorRecords.Add(notFoundErrorRecord);
                        }

                        // The matches from each row are appended in file order into one list that
                        // becomes the grid.
                        importModels.AddRange(models);
                    }

                    // When nothing matched, only the message is shown. CustomersToContact stays as
                    // cleared in OnActivated, so Next remains disabled.
                    if (importModels.Count() < 1)
                    {
                        MessageBoxEx.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoCustomersExistForThatSelectionPleaseRefineYourSearch), "Customer Contact Wizard", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, 30000);
                    }
                    else
                    {
                        // The collection is replaced through SyncInvoke so its change notification
                        // runs on the UI thread that owns the bindings.
                        ThreadingHelper.SyncInvoke(() =>
                        {
                            return CustomersToContact = new ObservableCollection<CustomerContactWizardReviewViewModel>(importModels.Select(m => new CustomerContactWizardReviewViewModel(m)));
                        });
                    }

                    // ErrorRecords is replaced only when errors exist. Otherwise it keeps its
                    // previous value, which GetBackPageModelCore clears when the user goes back.
                    if (importErrorRecords.Any())
                        this.ErrorRecords = importErrorRecords;
                }
                else
                {
                    // The filtered path starts from the limit options gathered by the options page
                    // and overlays the include flags and dates on top.
                    CustomerContactWizardReviewLimitOption viewModel = PreviousViewModel.BaseLimitOptions.GetLimitOptions<CustomerContactWizardReviewLimitOption>();

                    // When the options page reports HasUtilityStatus, the utility-status code
                    // filter is removed from the query.
                    if (PreviousViewModel.HasUtilityStatus)
                        viewModel.CodeFilter.UtilityStatuses = null;

                    viewModel.IsActive = PreviousViewModel.IncludeActive;
                    viewModel.IsInActive = PreviousViewModel.IncludeInActive;
                    viewModel.IsWaiting = PreviousViewModel.IncludeWaiting;
                    viewModel.IsCurrent = PreviousViewModel.IncludeCurrent;
                    viewModel.IsFinal = PreviousViewModel.IncludeFinal;
                    viewModel.IsAll = PreviousViewModel.IncludeAll;
                    viewModel.IsNewCustomer = PreviousViewModel.IncludeNew;
                    viewModel.FromDate = PreviousViewModel.FromDate;
                    viewModel.ToDate = PreviousViewModel.ToDate;
                    viewModel.IsBankruptCustomer = PreviousViewModel.IncludeBankrupt;
                    viewModel.WillEmailBill = PreviousViewModel.IncludeEBillCustomer;
                    viewModel.IncludeContacts = PreviousViewModel.IncludeDuplicatesForContacts;
                    viewModel.IncludeOwner = PreviousViewModel.IncludeDuplicateForOwner;
                    // Selections are joined as a comma-separated list of single-quoted values.
                    // Regions "N" and "S" become "'N','S'".
                    viewModel.Regions = string.Join(",", PreviousViewModel.PreviousViewModel.SelectedRegions.Select(x => "'" + x + "'"));
                    viewModel.Streets = string.Join(",", PreviousViewModel.PreviousViewModel.SelectedStreetNames.Select(x => "'" + x + "'"));
                    viewModel.IsEmail = IsEmail;
                    viewModel.IsSMS = IsSMS;
                    viewModel.IsRobocall = IsRoboCall;

                    // The remote call runs once, but the Select is deferred. Count() below and the
                    // ObservableCollection constructor each enumerate it, so the wrapper view
                    // models are built twice.
                    var models = RemoteObjects.Invoke<ICustomerUtils, ModelCollection<CustomerContactWizardReviewModel>>(objCustomerUtils => objCustomerUtils.PopulateCustomerContactWizard(viewModel)).Select(m => new CustomerContactWizardReviewViewModel(m));

                    // Unlike the import path, the possibly empty result is still assigned to
                    // CustomersToContact after the message.
                    if (models.Count() < 1)
                    {
                        MessageBoxEx.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoCustomersExistForThatSelectionPleaseRefineYourSearch), "Customer Contact Wizard", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, 30000);
                    }

                    ThreadingHelper.SyncInvoke(() =>
                    {
                        return CustomersToContact = new ObservableCollection<CustomerContactWizardReviewViewModel>(models);
                    });
                }
            }
            catch (Exception exc)
            {
                // Any failure in either path is reported in a message box. The finally block still
                // releases the page.
                this.ShowMessageBox(Owner, exc.Message, Name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
            finally
            {
                // These steps run after success or failure, each on the UI thread and in this
                // order. IsProcessing must be false before Back and Next are re-queried, or both
                // buttons would stay disabled.
                ThreadingHelper.SyncInvoke(delegate
               {
                   this.OnPropertyChanged(() => CustomersToContact);
               });

                ThreadingHelper.SyncInvoke(() =>
                {
                    return IsProcessing = false;
                });

                ThreadingHelper.SyncInvoke(() =>
                {
                    RaiseCanMoveBackChanged();
                });

                ThreadingHelper.SyncInvoke(() =>
                {
                    RaiseCanMoveNextChanged();
                });
            }
        }

        private bool CanDoPrintErrorReport()
        {
            return HasImportErrors;
        }

        private void DoPrintErrorReport()
        {
            // The guard is repeated so a direct call with no error records does nothing.
            if (!CanDoPrintErrorReport()) return;

            ShowErrorRecordsMessage();
        }

        /// <summary>
        /// Each error record becomes one row of account number, location number and message. A null
        /// ErrorRecords or any report failure lands in the catch and is shown in a message box
        /// instead of propagating.
        /// </summary>
        public void ShowErrorRecordsMessage()
        {
            try
            {
                var rows = from o in ErrorRecords
                           select new ThreeStrings(o.Account.Customer.AccountNo, o.Account.Location.LocationNo, o.ErrorMessage);

                ReportingUtils.ShowGenericThreeColumnReport("Error Finding Accounts to Import", "Account No", "Location No", "Error", rows, Owner);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Print Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Reads the import file with its own reader and skips one header line when FileHasHeaders
        /// is set. Each entry fills only the account number, location number and company ID, so the
        /// CustomerID and LocationID copied into error records keep their defaults.
        /// </summary>
        private ModelCollection<Account> ImportAccountsToContactFromFile()
        {
            try
            {
                FileReader<SDK.Common.Utils.FileFormatMappers.CustomerContactWizardCsvFile> fileReader = new FileReader<SDK.Common.Utils.FileFormatMappers.CustomerContactWizardCsvFile>(PreviousViewModel.PreviousViewModel.FilePath);

                if (PreviousViewModel.PreviousViewModel.FileHasHeaders)
                    fileReader.SkipFirstNLines(1);

                return fileReader.ReadAndBuildModels(entry => new Account
                {
                    Customer = new Customer
                    {
                        AccountNo = entry.AccountNo,
                    },
                    Location = new Location
                    {
                        LocationNo = entry.LocationNo,
                    },
                    CompanyID = entry.CompanyID
                });
            }
            catch (Exception ex)
            {
                // The original exception is published, then replaced by a localized read-failure
                // message. That message is what PopulateDataGrid's catch displays.
                Publisher.Publish(ex);
                throw new Exception(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.FileImportFailedReader));
            }
        }

        #endregion
    }
}
