/*
 * Runs an ownership-update import as a wizard step. When the page is entered going forward, it
 * takes the records from the previous verify page, starts an asynchronous import on the remote
 * service and polls its status every 250 ms on a timer until the server reports it has stopped
 * processing. The timer handler builds the progress message, releases the remote process, and
 * copies the imported and finaled customers into bindable lists through Invoke. It then marks the
 * page finished so that Finish becomes available. The report command writes the stored
 * ImportResult to a tab-separated text file the user picks and remembers that path in application
 * settings.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.OwnershipUpdate;
using NORDABEX.UMS.Common.OwnershipUpdate.Models;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Settings;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using Timer = System.Timers.Timer;

namespace NORDABEX.UMS.Client.OwnershipUpdate.ViewModels
{
    public class OwnershipImportProcessViewModel : WizardPageViewModel
    {
        #region Constants
        /// <summary>
        /// Application setting key under which the last chosen report file path is stored; the
        /// default path below is used when nothing has been saved yet.
        /// </summary>
        private const string CONFIG_IMPORTREPORTPATH    = "LastOwnershipImportReportPath";
        private const string CONFIG_DEFAULTIMPORTREPORTPATH = @"C:\ImportReport.txt";
        #endregion

        #region Private Fields
        private bool        _IsProcessing;
        private string      _ProgressMessage;
        private bool        _IsFinished;


        /// <summary>
        /// The timer runs as a one-shot loop: each Elapsed stops it, and it is restarted only while
        /// the server still reports processing, so status queries never overlap.
        /// </summary>
        private readonly Timer ProgressTimer;
        private readonly SortableBindingList<OwnershipInfo>   _ImportedRecordsList;
        private readonly SortableBindingList<FinalCustomerInfo>   _FinalCustomersList;
        #endregion

        #region Properties
        /// <summary>
        /// Copy of the records sent to the server; it is dropped when the page is left with Back.
        /// </summary>
        private List<OwnershipInfo>     ImportRecords   { get; set; }
        public int                      SelectedTemplateID          { get; private set; }
        public bool IsProcessing
        {
            get
            {
                return _IsProcessing;
            }
            private set
            {
                if (_IsProcessing != value)
                {
                    _IsProcessing = value;

                    OnPropertyChanged(() => IsProcessing);
                }
            }
        }
        /// <summary>
        /// Finish is enabled from this flag through GetCanFinishCore. The setter can run on the
        /// timer thread, so the CanFinish notification is marshalled with Invoke.
        /// </summary>
        public bool IsFinished
        {
            get
            {
                return _IsFinished;
            }
            private set
            {
                if (_IsFinished != value)
                {
                    _IsFinished = value;

                    OnPropertyChanged(() => IsFinished);
                    Invoke(RaiseCanFinishChanged);
                }
            }
        }

        public string ProgressMessage
        {
            get { return _ProgressMessage; }
            set
            {
                if (_ProgressMessage != value)
                {
                    _ProgressMessage = value;

                    OnPropertyChanged(() => ProgressMessage);
                }
            }
        }

        /// <summary>
        /// Handle of the running remote import; Guid.Empty means no import is active, and timer
        /// ticks then return without querying.
        /// </summary>
        private Guid    ActiveExportGUID        { get; set; }
        private ImportResult ImportResult           { get; set; }

        public IEnumerable<OwnershipInfo> ImportedRecords
        {
            get { return _ImportedRecordsList; }
        }
        public IEnumerable<FinalCustomerInfo> FinalCustomers
        {
            get { return _FinalCustomersList; }
        }

        /// <summary>
        /// True only when a result exists and carries either an error or at least one record. For
        /// example, a result with no error, zero imported and zero final customers yields false, so
        /// no report can be generated.
        /// </summary>
        public bool HasReport
        {
            get
            {
                return
                ImportResult != null &&
                (
                    ImportResult.Error != null ||
                    ImportResult.ImportedCustomers.Count() > 0 ||
                    ImportResult.FinalCustomers.Count() > 0
                );
            }
        }
        #endregion

        public DelegateCommand GenerateReportCommand { get; private set; }

        #region Constructors
        /// <summary>
        /// The timer is created here but not started; StartImport starts it once the server has
        /// returned a process handle.
        /// </summary>
        public OwnershipImportProcessViewModel() : base()
        {
            Name = "Welcome to the Ownership Update Import Wizard";
            Description = "File is being imported.  This process cannot be canceled.";

            ProgressTimer = new Timer(250);
            ProgressTimer.Elapsed += ProgressTimer_Elapsed;

            _ImportedRecordsList = new SortableBindingList<OwnershipInfo>();
            _FinalCustomersList = new SortableBindingList<FinalCustomerInfo>();
            ActiveExportGUID = Guid.Empty;


            GenerateReportCommand = new DelegateCommand(DoGenerateReport, CanGenerateReport);
        }
        #endregion

        #region Utility Functions
        /// <summary>
        /// Polls the remote import status; one pass per timer tick.
        /// </summary>
        void ProgressTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            //
            //We are running in a seperate thread.  
            //
            #region Guards
            if (!ProgressTimer.Enabled)
                return;
            // Stopping before the remote query keeps further ticks from firing while this one is
            // still waiting on the server.
            ProgressTimer.Stop();

            if (ActiveExportGUID == Guid.Empty)
                return;
            #endregion


            ProcessStatus status = null;
            // If either query fails, status stays null, so the block below is skipped, the page
            // ends finished with the error text, and the timer is not restarted, which ends the
            // polling.
            try
            {
                status = RemoteObjects.Invoke<IOwnershipUpdate, ProcessStatus>(x => x.QueryStatusEx(ActiveExportGUID, null));
            }
            catch (FacadeException ex)
            {
                Publisher.Publish(ex);

                ProgressMessage = ex.Message;
                IsProcessing = false;
                IsFinished = true;
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);

                ProgressMessage = CustomMessage.Get(ex, ErrorType.Default);
                IsProcessing = false;
                IsFinished = true;
            }

            if (status != null)
            {
                // Mirrors the server's processing flag so the UI busy state follows the remote
                // process.
                IsProcessing = status.IsProcessing;

                StringBuilder message = new StringBuilder();

                // Builds text such as "Imported 1 record of 5..." while running, or "Imported 5
                // records of 5." once done; the plural "s" is added for every count except 1,
                // including 0.
                message.Append("Imported ");
                message.Append(status.ProcessedRecordCount.ToString(CultureInfo.InvariantCulture));
                message.Append(" record");
                if (status.ProcessedRecordCount != 1)
                    message.Append("s");
                message.Append(" of ");
                message.Append(status.TotalRecordsCount.ToString(CultureInfo.InvariantCulture));

                if (status.IsProcessing)
                {
                    message.Append("...");
                    ProgressTimer.Start();
                }
                else
                {
                    try
                    {
                        // Releases the finished process on the server; any failure here is ignored
                        // so the result can still be shown.
                        RemoteObjects.Invoke<IOwnershipUpdate>(x => x.FreeProcessEx(ActiveExportGUID));
                    }
                    catch { }
                    // Clearing the handle makes any later tick return at the guard.
                    ActiveExportGUID = Guid.Empty;

                    message.Append(".");

                    // Kept for HasReport and for writing the report file.
                    ImportResult = status.Result as ImportResult;

                    if (ImportResult.ImportedCustomers.Count() > 0)
                    {
                        // Each record is added through Invoke because the lists are bound to the
                        // UI and this code runs on the timer thread; there is one Invoke per
                        // record.
                        Action<OwnershipInfo> AddImportRecordDelegate = AddImportRecord;
                        foreach (var finalCustomer in ImportResult.ImportedCustomers)
                        {
                            Invoke(AddImportRecordDelegate, finalCustomer);
                        }
                    }

                    if (ImportResult.FinalCustomers.Count() > 0)
                    {
                        // Adds a line such as "3 customers to be finaled." below the import count.
                        message.AppendInNewLine(ImportResult.FinalCustomers.Count().ToString(CultureInfo.InvariantCulture));
                        message.Append(" customer");
                        if (ImportResult.FinalCustomers.Count() != 1)
                            message.Append("s");
                        message.Append(" to be finaled.");

                        Action<FinalCustomerInfo> AddFinalCustomerDelegate = AddFinalCustomer;
                        foreach (var finalCustomer in ImportResult.FinalCustomers)
                        {
                            Invoke(AddFinalCustomerDelegate, finalCustomer);
                        }
                    }

                    // The error text is appended after the counts, and records already added to
                    // the lists stay visible.
                    if (ImportResult.Error != null)
                    {
                        message.AppendInNewLine("An error occurred while importing:");
                        message.AppendLine();
                        message.Append(ImportResult.Error.Message);

                        IsFinished = true;
                    }

                    // Notifies bindings that HasReport may have changed now that a result is
                    // stored.
                    RaiseReportEvents();
                    IsFinished = true;
                }
                // Set on every tick, so the last message shows the final counts or error.
                ProgressMessage = message.ToString();
            }
        }
        private void AddImportRecord(OwnershipInfo Info)
        {
            _ImportedRecordsList.Add(Info);
        }
        private void AddFinalCustomer(FinalCustomerInfo Info)
        {
            _FinalCustomersList.Add(Info);
        }

        /// <summary>
        /// Checks the guard again because the method can be reached without the command's
        /// CanExecute check. It opens a save dialog seeded with the last used path or the default
        /// one.
        /// </summary>
        private void DoGenerateReport()
        {
            if (!CanGenerateReport())
                return;


            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Text File|*.txt";
            dlg.Title = "Choose export path";

            string LastReportPath = SettingsManager.DefaultSettingsManager.GetSettingValue(SettingsType.Application, CONFIG_IMPORTREPORTPATH);
            if (string.IsNullOrEmpty(LastReportPath))
                LastReportPath = CONFIG_DEFAULTIMPORTREPORTPATH;

            dlg.FileName = LastReportPath;
            // The dialog opens in the folder of the remembered path.
            dlg.InitialDirectory = System.IO.Path.GetDirectoryName(LastReportPath);

            var result = dlg.ShowDialog();
            // ShowDialog returns a nullable bool; only an explicit true (Save) generates the
            // report.
            if (result.HasValue && result.Value == true)
            {
                //
                //Generate report
                //
                try
                {
                    GenerateReportCore(dlg.FileName);
                }
                catch (Exception ex)
                {
                    // Catches failures from building the report; write failures are handled inside
                    // GenerateReportCore itself.
                    System.Windows.Forms.MessageBox.Show(Owner, CustomMessage.Get(ex));
                }
            }
        }
        /// <summary>
        /// Writes the report as plain text with one optional error line and then one section each
        /// for imported records and final customers. Each section has a header row followed by one
        /// tab-separated line per record.
        /// </summary>
        private void GenerateReportCore(string ReportFilePath)
        {
            // The path is remembered before the write, so it is saved even if writing then fails.
            SettingsManager.DefaultSettingsManager.SetSettingValue(SettingsType.Application, CONFIG_IMPORTREPORTPATH, ReportFilePath);

            StringBuilder messageSB = new StringBuilder();
            // Written as "Import Error", a tab, then the error message.
            if (ImportResult.Error != null)
            {
                messageSB.AppendInNewLine("Import Error");
                messageSB.Append("\t");
                messageSB.Append(ImportResult.Error.Message);
            }

            if (ImportResult.ImportedCustomers.Count() > 0)
            {
                messageSB.AppendInNewLine("Imported records");
                messageSB.AppendLine();
                messageSB.AppendTab("Company ID");
                messageSB.AppendTab("Location No");
                messageSB.AppendTab("Parcel");
                messageSB.AppendTab("Location Street No");
                messageSB.AppendTab("Location Street Name");
                messageSB.AppendTab("Location Street Suffix");
                messageSB.AppendTab("Location City");
                messageSB.AppendTab("Location State");
                messageSB.AppendTab("Location ZIP");
                messageSB.AppendTab("Location Country");
                messageSB.AppendTab("Location Description");
                messageSB.AppendTab("Rev Class");
                messageSB.AppendTab("ERU");
                messageSB.AppendTab("MFI Code");
                messageSB.AppendTab("Account No");
                messageSB.AppendTab("Customer Name");
                messageSB.AppendTab("Middle Name");
                messageSB.AppendTab("First Name");
                messageSB.AppendTab("Spouse");
                messageSB.AppendTab("Courthouse Name");
                messageSB.AppendTab("Customer Address 1");
                messageSB.AppendTab("Customer Address 2");
                messageSB.AppendTab("Customer City");
                messageSB.AppendTab("Customer State");
                messageSB.AppendTab("Customer ZIP");
                messageSB.AppendTab("Customer Country");
                messageSB.AppendTab("Is Bill Group?");
                messageSB.AppendTab("Is Owner?");
                messageSB.AppendTab("Customer Owner ID");

                foreach (var customer in ImportResult.ImportedCustomers)
                {
                    messageSB.AppendLine();
                    // Numeric fields use the invariant culture so the file is the same on any
                    // locale.
                    messageSB.AppendTab(customer.CompanyID.ToString(CultureInfo.InvariantCulture));
                    messageSB.AppendTab(customer.LocationNo);
                    messageSB.AppendTab(customer.Parcel);
                    messageSB.AppendTab(customer.LocationStreetNo);
                    messageSB.AppendTab(customer.LocationStreetName);
                    messageSB.AppendTab(customer.LocationStreetSuffix);
                    messageSB.AppendTab(customer.LocationCity);
                    messageSB.AppendTab(customer.LocationState);
                    messageSB.AppendTab(customer.LocationZIP);
                    messageSB.AppendTab(customer.LocationCountry);
                    messageSB.AppendTab(customer.LocationDescription);
                    messageSB.AppendTab(customer.RevClass);
                    messageSB.AppendTab(customer.ERU.ToString(CultureInfo.InvariantCulture));
                    messageSB.AppendTab(customer.MFICode);
                    messageSB.AppendTab(customer.AccountNo);
                    messageSB.AppendTab(customer.CustomerName);
                    messageSB.AppendTab(customer.MiddleName);
                    messageSB.AppendTab(customer.FirstName);
                    messageSB.AppendTab(customer.Spouse);
                    messageSB.AppendTab(customer.CourthouseName);
                    messageSB.AppendTab(customer.CustomerAddress1);
                    messageSB.AppendTab(customer.CustomerAddress2);
                    messageSB.AppendTab(customer.CustomerCity);
                    messageSB.AppendTab(customer.CustomerState);
                    messageSB.AppendTab(customer.CustomerZIP);
                    messageSB.AppendTab(customer.CustomerCountry);
                    // Boolean fields are written with ToString, giving "True" or "False".
                    messageSB.AppendTab(customer.IsBillGroup.ToString());
                    messageSB.AppendTab(customer.IsOwner.ToString());
                    messageSB.AppendTab(customer.CustomerOwnerID.ToString(CultureInfo.InvariantCulture));
                }
            }
            // Written after the imported section; an empty list leaves the section out entirely.
            if (ImportResult.FinalCustomers.Count() > 0)
            {
                messageSB.AppendInNewLine("Final customers");
                messageSB.AppendLine();
                messageSB.AppendTab("Account No");
                messageSB.AppendTab("Customer Name");
                messageSB.AppendTab("Location No");
                messageSB.AppendTab("Utility Status");

                foreach (var customer in ImportResult.FinalCustomers)
                {
                    messageSB.AppendLine();
                    messageSB.AppendTab(customer.AccountNo);
                    messageSB.AppendTab(customer.CustomerName);
                    messageSB.AppendTab(customer.LocationNo);
                    messageSB.AppendTab(customer.UtilityStatus);
                }
            }

            try
            {
                // WriteAllText overwrites an existing file at that path.
                System.IO.File.WriteAllText(ReportFilePath, messageSB.ToString());
            }
            catch (Exception exx)
            {
                // Write errors are shown to the user here rather than passed up to
                // DoGenerateReport.
                System.Windows.Forms.MessageBox.Show(Owner, "Could not write to " + ReportFilePath + ":" + Environment.NewLine + exx.Message, "Ownership Import");
            }
        }
        /// <summary>
        /// The report is available exactly when HasReport is true.
        /// </summary>
        private bool CanGenerateReport()
        {
            return HasReport;
        }

        /// <summary>
        /// Raised once the import result is stored, so anything bound to HasReport is refreshed.
        /// </summary>
        private void RaiseReportEvents()
        {
            OnPropertyChanged(() => HasReport);
        }
        #endregion

        #region WizardPageViewModel Members
        /// <summary>
        /// This page is terminal: no Next, no Back and no Cancel, since the import cannot be
        /// canceled once it has started.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return false;
        }
        protected override bool GetCanMoveBackCore()
        {
            return false;
        }
        /// <summary>
        /// Finish stays disabled until the import has ended, whether it succeeded or failed.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            return IsFinished;
        }
        protected override bool GetCanCancelCore()
        {
            return false;
        }
        /// <summary>
        /// The import starts only when the page is entered with Next, so reaching it any other way
        /// does not start a second run.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Next)
                StartImport();
        }
        protected override void OnDeactivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Back)
                ImportRecords = null;
        }

        /// <summary>
        /// Requires the previous page to be the verify page and throws otherwise. It copies that
        /// page's records, sends them with the template, company and user IDs, and then hands
        /// polling over to the timer.
        /// </summary>
        private void StartImport()
        {
            //
            //Start the import processing
            //
            OwnershipImportVerifyViewModel prevViewModel = PreviousViewModel as OwnershipImportVerifyViewModel;
            if (prevViewModel is null)
                throw new InvalidOperationException("Type mismatch");

            // Resets both flags so that a new run starts from a clean state.
            IsFinished = false;
            IsProcessing = false;
            SelectedTemplateID = prevViewModel.SelectedTemplateID;

            // The records are copied with ToList before the previous page's binding list is
            // cleared.
            ImportRecords = prevViewModel.ImportRecords.ToList();

            prevViewModel.ClearBindingList();

            var ImportParameters = new ImportParameters(
                SelectedTemplateID,
                CompanyID,
                AccessManager.UserIDNo,
                ImportRecords);

            try
            {
                IsProcessing = true;
                ProgressMessage = "Importing...";

                // ImportAsync returns the handle of the server-side process. The timer is started
                // only after the handle is assigned, so the first tick sees a non-empty value.
                ActiveExportGUID = RemoteObjects.Invoke<IOwnershipUpdate, Guid>(x => x.ImportAsync(ImportParameters));
                ProgressTimer.Start();
            }
            catch (FacadeException ex)
            {
                Publisher.Publish(ex);

                ProgressMessage = ex.Message;
                // If the import fails to start, the page goes straight to finished with the error
                // text shown, and the timer is never started.
                IsFinished = true;
                IsProcessing = false;
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);

                ProgressMessage = CustomMessage.Get(ex, ErrorType.Default);
                IsFinished = true;
                IsProcessing = false;
            }
            finally
            {
                // Runs on both success and failure so the wizard buttons reflect the current
                // IsFinished.
                RaiseCanFinishChanged();
            }
        }
        /// <summary>
        /// No validation is needed because moving Next or Back is already disabled.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            return true;
        }
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// The Back button is hidden entirely, as well as being disabled above.
        /// </summary>
        protected override bool GetShowBackButton()
        {
            return false;
        }
        #endregion
    }
}
