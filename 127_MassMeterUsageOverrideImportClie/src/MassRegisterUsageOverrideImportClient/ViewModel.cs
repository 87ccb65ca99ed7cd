/*
 * Lets the user pick a CSV file and imports its lines as register usage overrides through the
 * remote inventory service. Browse sets FilePath, and ImportCommand is enabled only while no
 * import is running and the file exists. Import sets IsProcessing and starts a worker thread that
 * runs ImportCore. ImportCore parses the file with GetModelsFromFile, stops before saving if any
 * line repeats an earlier serial number and effective date, and otherwise sends the rows to the
 * server. Duplicate lines and errors reported by the server are shown as reports, while other
 * failures and success are shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using System.Windows.Forms;
using MassMeterUsageOverrideImportClient;

namespace MassRegisterUsageOverrideImportClient
{
    public class ViewModel : FormViewModelBase
    {
        private string filePath;
        private bool isProcessing;
        private List<int> duplicateLineNumbers; // duplicate entries found in the import data line numbers
        private List<string> errors; // detailed errors list -> serial no + error col
        private List<string> duplicateSerialNumbers; // duplicate entries found in the import data serial numbers

        public ViewModel()
        {
            // Each command pairs an action with its enabled check: Import with CanImport and
            // Browse with CanBrowse.
            this.ImportCommand = new DelegateCommand(this.Import, this.CanImport);
            this.BrowseCommand = new DelegateCommand(this.Browse, this.CanBrowse);
        }

        public ICommand ImportCommand { get; private set; }

        public ICommand BrowseCommand { get; private set; }

        public string FilePath
        {
            get
            {
                return this.filePath;
            }

            set
            {
                if (this.filePath != value)
                {
                    this.filePath = value;
                    // Change notification is raised only when the path actually changes; CanImport
                    // reads the same field through FilePathIsValid.
                    this.OnPropertyChanged(() => this.FilePath);
                }
            }
        }

        public List<string> DuplicateSerialNumbers 
        { 
            get
            {
                return duplicateSerialNumbers;
            }
            set
            {
                // Unlike FilePath and IsProcessing, this setter raises no change notification; the
                // list is filled and read inside the import run.
                if (this.duplicateSerialNumbers != value)
                {
                    this.duplicateSerialNumbers = value;
                }
            }
        }

        public List<string> Errors
        {
            get
            {
                return this.errors;
            }
            set
            {
                if (this.errors != value)
                {
                    this.errors = value;
                }
            }
        }


        public bool IsProcessing
        {
            get
            {
                return this.isProcessing;
            }

            // The private setter keeps IsProcessing under this class's control, and both CanImport
            // and CanBrowse read it.
            private set
            {
                if (this.isProcessing != value)
                {
                    this.isProcessing = value;
                    this.OnPropertyChanged(() => this.IsProcessing);
                }
            }
        }

        #region Form Overrides

        protected override string GetFormText()
        {
            return "Mass Register Usage Override Import";
        }

        #endregion

        #region Private Methods

        private bool FilePathIsValid
        {
            get
            {
                // The disk is checked on every call, so a file deleted after browsing makes
                // CanImport false.
                return !string.IsNullOrEmpty(this.filePath) && File.Exists(this.filePath);
            }
        }

        private bool CanImport()
        {
            return
                !this.IsProcessing &&
                this.FilePathIsValid;
        }

        /// <summary>
        /// A new thread is started for each click; IsProcessing is set here on the UI thread before
        /// the thread starts, so two runs cannot overlap.
        /// </summary>
        private void Import()
        {
            // Returns without starting a thread if a run is already active, even when Import is
            // called directly and not through CanImport.
            if (this.IsProcessing)
            {
                return;
            }

            this.IsProcessing = true;

            // since import can take sometime, process it asynchnoursly
            // and keep the window responsive
            Thread importThread =
                new Thread(this.ImportCore)
                {
                    Name = "MassRegisterUsageOverrideImportClient.ViewModel.importThread"
                };
            
            // IsBackground is left unset, so this is a foreground thread and a running import
            // keeps the process alive until it finishes.
            importThread.Start();
        }

        /// <summary>
        /// Runs on the worker thread, so every UI call must go through InvokeExpression.
        /// IsProcessing is already set by Import before this thread starts.
        /// </summary>
        private void ImportCore()
        {
            // turn off the GUI
            this.IsProcessing = true;
            
            // Duplicates and server errors are signalled by throwing an empty Exception, so the
            // catch block picks the report from the list contents, not from the exception.
            try
            {
                List<RegisterInstallationUsageOverrideImportData> usageOverrideModels = null;
                // Parsing and saving both run inside the MinimumSeconds(3) scope, which is
                // disposed before the success message is shown.
                using (new NORDABEX.UMS.Client.Common.Utils.MinimumSeconds(3))
                {
                    usageOverrideModels = this.GetModelsFromFile();

                    // Any duplicate stops the run before SaveOverridesToDatabase, so nothing from
                    // the file is sent to the server.
                    if (this.duplicateLineNumbers.Count > 0)
                    {
                        throw new Exception();
                    }

                    // The server returns one string per rejected row; an empty list means every
                    // override was accepted.
                    errors = this.SaveOverridesToDatabase(usageOverrideModels);

                    if (this.errors.Count > 0)
                    {
                        throw new Exception();
                    }
                }
                

                // import success
                this.IsProcessing = false;
                
                // No duplicates get this far, so the count equals the number of lines read from
                // the file.
                this.ShowMessage(usageOverrideModels.Count + " register usage overrides imported successfully");
            }
            catch (Exception ex)
            {
                // Show Dlg
                if (this.duplicateLineNumbers.Count > 0)
                {
                    // The duplicate report is checked first. The lists are reset at the start of
                    // GetModelsFromFile, so if parsing throws after some duplicates were already
                    // found, the duplicate report is shown instead of the parse message.
                    ShowDuplicateEntryError();
                }
                else if (this.errors.Count > 0)
                {
                    // Reached only when the server returned errors, because the errors list is
                    // reset to empty before parsing and is replaced only by the save.
                    ShowErrorReport();
                }
                else
                {
                    // Covers parse and file failures; for a bad line, ex.Message from
                    // GetModelFromLine already holds the raw line text.
                    this.IsProcessing = false;
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Error while importing register usage overrides");
                    sb.Append(ex.Message);
                    var msg = sb.ToString();
                    this.ShowMessage(msg);
                }
            }
            finally
            {
                // Runs after every branch, so IsProcessing is cleared and both commands' checks
                // pass again even after a report was shown.
                this.IsProcessing = false;
            }
        }

        private void ShowMessage(string message)
        {
            // ShowMessage is called from the worker thread, so the dialog goes through
            // InvokeExpression; the hosting form is the owner and the form text is the caption.
            this.InvokeExpression<DialogResult>(() =>
            {
                return
                System.Windows.Forms.MessageBox.Show(
                    this.OwnerForm,
                    message,
                    base.FormText);
            });
        }

        private void ShowDuplicateEntryError()
        {
            IEnumerable<DuplicateLineSerialNumberViewModel> models = GetSelectedDuplicatesAsViewModels();
            // The data source name matches the row type, DuplicateLineSerialNumber here and
            // DetailedErrorMessage in ShowErrorReport.
            var DataSource = new ReportDataSource("DuplicateLineSerialNumber", models);

            this.InvokeExpression(() =>
            {
                // The rows are built on the worker thread, and only the report display is passed
                // to the UI thread.
                ReportingUtils.ShowReportNoQuery(ReportTypeEnum.duplicateLineSerialNoView, ReportView.Report, DataSource, this.OwnerForm);
            });
        }

        private void ShowErrorReport()
        {
            IEnumerable<DetailedErrorMessageViewModel> models = GetErrorsAsViewModels();
            var DataSource = new ReportDataSource("DetailedErrorMessage", models);

            this.InvokeExpression(() =>
            {
                ReportingUtils.ShowReportNoQuery(ReportTypeEnum.detailedError, ReportView.Report, DataSource, this.OwnerForm);
            });
        }

        private IEnumerable<DuplicateLineSerialNumberViewModel> GetSelectedDuplicatesAsViewModels()
        {
            List<DuplicateLineSerialNumberViewModel> returnList = new List<DuplicateLineSerialNumberViewModel>();

            for (int i = 0; i < this.duplicateLineNumbers.Count; i++)
            {
                DuplicateLineSerialNumberViewModel a = new DuplicateLineSerialNumberViewModel(this.duplicateLineNumbers.ElementAt(i).ToString(), this.duplicateSerialNumbers.ElementAt(i));
                returnList.Add(a);
            }

            return returnList;
        }

        private IEnumerable<DetailedErrorMessageViewModel> GetErrorsAsViewModels()
        {
            List<DetailedErrorMessageViewModel> returnList = new List<DetailedErrorMessageViewModel>();

            for (int i = 0; i < this.errors.Count; i++)
            {
                // Each server error string is split on commas: the first part becomes the serial
                // number and the second the column name, and a string without a comma makes index
                // 1 throw.
                DetailedErrorMessageViewModel a = new DetailedErrorMessageViewModel(this.errors.ElementAt(i).Split(',')[0], this.errors.ElementAt(i).Split(',')[1]);
                returnList.Add(a);
            }

            return returnList;
        }

        private List<RegisterInstallationUsageOverrideImportData> GetModelsFromFile()
        {
            List<RegisterInstallationUsageOverrideImportData> usageOverrideModels =
                new List<RegisterInstallationUsageOverrideImportData>();
            // Resetting all three lists here clears the results of any earlier run before reading
            // starts.
            this.duplicateLineNumbers = new List<int>();
            this.duplicateSerialNumbers = new List<string>();
            this.errors = new List<string>();

            // Counts from 1 over every line; no header line is skipped, so the first line is
            // parsed as data.
            int lineNo = 1;

            using (StreamReader reader = new StreamReader(File.OpenRead(this.filePath)))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    // A line that cannot be parsed throws and ends the whole read, so later lines
                    // are not examined.
                    RegisterInstallationUsageOverrideImportData usageOverride = this.GetModelFromLine(line);
                    bool isDuplicate = false;

                    for (int i = 0; i < usageOverrideModels.Count; i++)
                    {
                        if (usageOverrideModels.ElementAt(i).SerialNumber == usageOverride.SerialNumber &&
                            usageOverrideModels.ElementAt(i).EffectiveDate == usageOverride.EffectiveDate)
                        {
                            this.duplicateLineNumbers.Add(lineNo);
                            this.duplicateSerialNumbers.Add(usageOverride.SerialNumber);
                            isDuplicate = true;
                        }
                    }

                    if (!isDuplicate)
                    {
                        usageOverrideModels.Add(usageOverride);
                    }
                    
                    lineNo = lineNo + 1;
                }
            }

            return usageOverrideModels;
        }

        private RegisterInstallationUsageOverrideImportData GetModelFromLine(string line)
        {
            try
            {
                // The line is split on every comma with no quote handling. Fields are taken by
                // position as serial number, read measurement type code, usage override, effective
                // date and description. Extra fields are ignored, and fewer than five throws.
                string[] cols = line.Split(',');

                return
                    this.BuildUsageOverride(
                        cols[0],
                        cols[1],
                        cols[2],
                        cols[3],
                        cols[4]);
            }
            catch (Exception exception)
            {
                // Any parse failure is rewrapped with the raw line and the inner message, which
                // ImportCore shows to the user.
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Error processing line:");
                sb.AppendLine(line);
                sb.AppendLine("Exception:");
                sb.AppendLine(exception.Message);

                throw new Exception(sb.ToString(), exception);
            }
        }

        private RegisterInstallationUsageOverrideImportData BuildUsageOverride(
            string serialNo,
            string readMeasurmentTypeCode,
            string usageOverride,
            string effectiveDate,
            string description)
        {
            // Each field is trimmed first. Convert.ToDecimal and Convert.ToDateTime parse with the
            // current culture and throw FormatException on bad text; for example, " 12.5 " becomes
            // 12.5 where '.' is the decimal separator.
            return new RegisterInstallationUsageOverrideImportData
            {
                SerialNumber = serialNo.Trim(),
                ReadMeasurmentTypeCode = readMeasurmentTypeCode.Trim(),
                UsageOverride = Convert.ToDecimal(usageOverride.Trim()),
                EffectiveDate = Convert.ToDateTime(effectiveDate.Trim()),
                Description = description.Trim()
            };
        }

        private List<string> SaveOverridesToDatabase(List<RegisterInstallationUsageOverrideImportData> models)
        {
            // The list is converted to the shared ModelCollection type and sent in a single remote
            // call, together with the current user's ID.
            ModelCollection<RegisterInstallationUsageOverrideImportData> collection = models.ToModelCollection<RegisterInstallationUsageOverrideImportData>();

            return RemoteObjects.Invoke<IInventory, List<string>>(
                x =>
                {
                    return x.ImportRegisterInstallationUsageOverrides(
                        collection,
                        AccessManager.UserIDNo);
                });

        }

        private bool CanBrowse()
        {
            return !this.IsProcessing;
        }

        private void Browse()
        {
            // Uses the WPF dialog from Microsoft.Win32, limited to .csv files.
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();

            openFileDialog.DefaultExt = ".csv";
            openFileDialog.Filter = "CSV (.csv)|*.csv";

            // ShowDialog returns a nullable bool, so comparing with true handles cancel and a null
            // result alike and leaves FilePath unchanged.
            if (openFileDialog.ShowDialog() == true)
            {
                this.FilePath = openFileDialog.FileName;
            }
        }

        #endregion
    }
}
