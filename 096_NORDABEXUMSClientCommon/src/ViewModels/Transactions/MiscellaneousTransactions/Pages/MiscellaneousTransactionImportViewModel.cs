using static NORDABEX.UMS.Client.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.FileFormatMappers;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.MiscCode;
using NORDABEX.UMS.Shared.Models.Transactions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions.Pages
{
    /// <summary>
    /// Progress through a Wizard to choose a file for Miscellaneous Transactions to be imported from.
    /// </summary>
    public class MiscellaneousTransactionImportViewModel : WizardPageViewModel<MiscellaneousTransactionWizard>
    {
        /// <summary>
        /// Once invalid rows pass this count, the full row list is logged and the user sees only
        /// the count.
        /// </summary>
        private static readonly int _excessiveInvalidRecordLimit = 10;

        private readonly IDictionary<string, string> _importFileCsvColumns;
        private readonly ObservableCollection<string> _importFileValidDateFormats;

        private string _selectedMiscTranFileName;
        private bool _selectedMiscTranFileHasHeaders;

        private readonly DelegateCommand _GetMiscTranFileCommand;

        /// <summary>
        /// A string that shows a comma delimited list of all possible CSV columns. 
        /// This should only be used for informational / display purposes. Parsing should be performed using <see cref="_importFileCsvColumns"/>.
        /// </summary>
        public string ImportFileCsvFormatOutline
            => string.Join(", ", _importFileCsvColumns?.Select(c => c.Value) ?? Enumerable.Empty<string>());

        public ObservableCollection<string> ImportFileValidDateFormats => _importFileValidDateFormats;

        public string SelectedMiscTranFileName
        {
            get => _selectedMiscTranFileName;
            set
            {
                if (_selectedMiscTranFileName != value)
                {
                    OnPropertyChanging(() => SelectedMiscTranFileName);
                    _selectedMiscTranFileName = value;
                    OnPropertyChanged(() => SelectedMiscTranFileName);
                    OnPropertyChanged(() => ValidMiscTranImportFileSelected);
                    RaiseCanMoveNextChanged();
                }
            }
        }

        /// <summary>
        /// Indicate whether the file has a header line that describes the data fields, which should be skipped when reading the file.
        /// </summary>
        public bool SelectedMiscTranFileHasHeaders
        {
            get => _selectedMiscTranFileHasHeaders;
            set
            {
                if (_selectedMiscTranFileHasHeaders != value)
                {
                    OnPropertyChanging(() => SelectedMiscTranFileHasHeaders);
                    _selectedMiscTranFileHasHeaders = value;
                    OnPropertyChanged(() => SelectedMiscTranFileHasHeaders);
                }
            }
        }

        public bool ValidMiscTranImportFileSelected =>
            !string.IsNullOrWhiteSpace(_selectedMiscTranFileName);

        public ICommand GetMiscTranImportFile => _GetMiscTranFileCommand;

        public MiscellaneousTransactionImportViewModel()
        {
            Name = "Miscellaneous Transactions Import";
            Description = "Please select the file from which you wish to import Misc. Transactions.";

            // The column map comes from MiscTranCsvFileEntry properties that carry a non-blank
            // Description. Its keys are property names and its values are display names. Any
            // property that the row check indexes must keep such a description, or that lookup
            // throws.
            _importFileCsvColumns = typeof(MiscTranCsvFileEntry).GetProperties()
                .Select(p => (Name: p.Name, Description: p.GetCustomAttribute<DescriptionAttribute>()))
                .Where(t => !string.IsNullOrWhiteSpace(t.Description?.Description))
                .ToDictionary(t => t.Name, t => t.Description.Description);

            // These formats are shown to the user in upper case and are not used for parsing here.
            _importFileValidDateFormats = new ObservableCollection<string>
            {
                "yyyy-MM-dd".ToUpper(),
                "yyyyMMdd".ToUpper(),
            };

            _GetMiscTranFileCommand = new DelegateCommand(DoFileCommand, CanDoFileCommand);
        }

        ///<inheritdoc/>
        protected override System.Type GetNextPageModelCore() => typeof(MiscellaneousTransactionReviewViewModel);

        ///<inheritdoc/>
        protected override bool GetCanCancelCore() => true;

        ///<inheritdoc/>
        protected override bool GetCanFinishCore() => false;

        ///<inheritdoc/>
        protected override bool GetCanMoveBackCore() => true;

        ///<inheritdoc/>
        protected override bool GetCanMoveNextCore() => ValidMiscTranImportFileSelected;

        ///<inheritdoc/>
        protected override void OnActivated(MoveDirection direction)
        {
            // The file name is copied only for Next or Back moves; any other direction leaves both
            // the page and the form model unchanged.
            if (direction != MoveDirection.Next && direction != MoveDirection.Back)
                return;

            SelectedMiscTranFileName = FormModel.ImportFileName;
        }

        ///<inheritdoc/>
        protected override void OnDeactivated(MoveDirection direction)
        {
            if (direction != MoveDirection.Next && direction != MoveDirection.Back)
                return;

            FormModel.ImportFileName = SelectedMiscTranFileName;
        }

        ///<inheritdoc/>
        protected override bool ValidateMoveBackCore() => true;

        ///<inheritdoc/>
        protected override bool ValidateMoveNextCore() => ImportAndValidateMiscTransactions();

        /// <summary>
        /// True only when at least one valid row is put into FormModel.MiscTransactions. It is
        /// false on a read failure, on a user cancel, on a null form model, and after the success
        /// message.
        /// </summary>
        private bool ImportAndValidateMiscTransactions()
        {
            try
            {
                // A read failure has already shown its own message and returns null, so this just
                // stops here.
                var fileMiscTrans = ImportMiscTransactionsFromFile();
                if (FormModel == null || fileMiscTrans == null)
                    return false;

                var invalidMiscTrans = ValidateImportedMiscTransactions(fileMiscTrans);
                // Null means the user chose Cancel after seeing the invalid rows.
                if (invalidMiscTrans == null)
                    return false;

                // This branch is reached when the valid-row set is empty. It shows the success
                // message and still keeps the wizard on this page.
                if (!invalidMiscTrans.Any())
                {
                    this.ShowMessageBox(this.Owner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ImportedMiscTransactionFileProcessedSuccessfully), Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // The valid rows are deferred queries, so this is where the validation runs again
                // before the results are stored.
                FormModel.MiscTransactions = invalidMiscTrans.ToModelCollection();

                return true;
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                this.ShowMessageBox(this.Owner, CustomMessage.Get(ex), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Each row becomes a transaction. Misc code and service names that match nothing become
        /// null, and the row check then flags them.
        /// </summary>
        private ModelCollection<MiscellaneousTransaction> ImportMiscTransactionsFromFile()
        {
            try
            {
                var fileReader = new FileReader<MiscTranCsvFileEntry>(SelectedMiscTranFileName);

                // Only one header line is skipped.
                if (SelectedMiscTranFileHasHeaders)
                    fileReader.SkipFirstNLines(1);

                return fileReader.ReadAndBuildModels((entry) =>
                    new MiscellaneousTransaction()
                    {
                        AccountNo = entry.AccountNo,
                        LocationNo = entry.LocationNo,
                        Amount = entry.Amount,
                        TransactionDate = entry.TransactionDate,
                        MiscCode = GetMiscCodeFromName(entry.MiscCode),
                        Service = GetServiceFromName(entry.Service),
                        Comment = entry.Comment,
                    });
            }
            catch (Exception e)
            {
                Publisher.Publish(e);
                this.ShowMessageBox(this.Owner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ErrorImportingMiscellaneousTransactions), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Null tells the caller that the error has already been shown.
                return null;
            }
        }

        private WizardMiscCode GetMiscCodeFromName(string name)
        {
            // The match ignores surrounding spaces and letter case, and the first match wins when
            // names repeat. A null name from the file would throw here, and the caller's catch
            // would handle it.
            return FormModel.MiscCodes.FirstOrDefault(mc => mc.MiscCode.Trim().Equals(name.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        private Service GetServiceFromName(string name)
        {
            return FormModel.Services.FirstOrDefault(s => s.ServiceName.Trim().Equals(name.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Run <see cref="ValidateImportedMiscTranRecord(MiscellaneousTransaction?)"/> on each imported record. If any contain invalid data, the user is asked whether to continue.
        /// </summary>
        /// <param name="importedRecords"></param>
        /// <returns>Valid records. Or null if invalid records encountered and user choses to abort.</returns>
        private IEnumerable<MiscellaneousTransaction> ValidateImportedMiscTransactions(IEnumerable<MiscellaneousTransaction> importedRecords)
        {
            // Row numbers start at 1 and follow record order. They count data rows only, so a
            // skipped header line does not shift them.
            var validationResults = Enumerable.Range(1, importedRecords.Count())
                .Zip(importedRecords, (int i, MiscellaneousTransaction mt) => (i, mt))
                .Select(r => (rowNum: r.i, ImportedRecord: r.mt, invalidColNames: ValidateImportedMiscTranRecord(r.mt)));

            // This query is deferred, so Any, Select and Count each run it and the whole
            // validation again. Each pass rebuilds the same result.
            var invalidResults = validationResults.Where(r => r.invalidColNames.Any(v => v.isInvalid));

            if (invalidResults.Any())
            {
                IEnumerable<string> invalidResultMessages = invalidResults.Select(r => GetValidationErrorString(r.rowNum, r.invalidColNames.Where(v => v.isInvalid).Select(v => v.colName)));

                // Each invalid row becomes "row: col1, col2". Rows are joined with a comma and a
                // new line, for example "3: Amount, Service".
                var invalidMessage = string.Join("," + Environment.NewLine, invalidResultMessages);
                var errorMessage = string.Format(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ImportedMiscTransactionFileRowsInvalid), invalidMessage);

                var invalidCount = invalidResults.Count();
                // At 10 or fewer invalid rows every one is listed; at 11 or more only the count is
                // shown.
                if (invalidCount > _excessiveInvalidRecordLimit)
                {
                    // Log when we get a large number of invalid records because they could be symptom of integration issues with our feature.
                    Publisher.Publish(new Exception(errorMessage));

                    errorMessage = string.Format(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ImportedMiscTransactionFileExcessivelyInvalidRecordCount), invalidCount.ToString());
                }

                var cancelMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ImportedMiscTransactionFileOkToCancelImport);

                // OK goes on with the valid rows; Cancel drops the whole import.
                var userChoice = this.ShowMessageBox(this.Owner, string.Join($"{Environment.NewLine}{Environment.NewLine}", errorMessage, cancelMessage), Name, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                if (userChoice == DialogResult.Cancel)
                    return null;
            }

            // This returns the rows with no failed column. If the invalid rows were accepted with
            // OK, they are dropped silently.
            return validationResults.Where(r => !r.invalidColNames.Any(v => v.isInvalid)).Select(r => r.ImportedRecord);
        }

        /// <summary>
        /// Validates <see cref="MiscellaneousTransaction"/> records against the following criteria, returning each field that has invalid data:
        /// (No data) empty account number
        /// (No data) empty location number
        /// (Data) zero or negative amount
        /// (Data) TransactionDate outside the range supported by <see cref="SqlDateTime"/>
        /// (No data) empty service
        /// (No data) empty misc. code
        /// 
        /// Note: We're purposefully avoiding using data annotations here for a few reasons:
        /// - We need a way to include the user friendly display name of the data item in this file being displayed to the user. Data Annotations would need to be customized to retrieve this. 
        /// - We need to do so without using reflection. Reflection would need to be depended upon heavily if we were to implement this custom data annotation.
        /// - The validation we're performing is customized to this file, thus it shouldn't be used to validate our Misc transaction import in the same way we would validate another portion of the client.
        /// </summary>
        /// <param name="record"></param>
        /// <returns>
        /// Validated column names paired with a boolean indicating whether each name was determined to be invalid based on the column criteria.
        /// The user friendly names of each column from <see cref="_importFileCsvColumns"/> are returned.
        /// </returns>
        private IEnumerable<(string colName, bool isInvalid)> ValidateImportedMiscTranRecord(MiscellaneousTransaction? record)
        {
            // The date bounds are the range SQL Server datetime can hold, so a default
            // DateTime.MinValue fails this check.
            var minDate = SqlDateTime.MinValue.Value;
            var maxDate = SqlDateTime.MaxValue.Value;

            // Every column is always returned, paired with whether it failed. Callers filter on
            // isInvalid. With a null record, the lifted comparisons give false, so only the
            // account, location, service and code checks fail.
            return new[]
            {
                (_importFileCsvColumns[nameof(MiscTranCsvFileEntry.AccountNo)], string.IsNullOrWhiteSpace(record?.AccountNo)),
                (_importFileCsvColumns[nameof(MiscTranCsvFileEntry.LocationNo)], string.IsNullOrWhiteSpace(record?.LocationNo)),
                (_importFileCsvColumns[nameof(MiscTranCsvFileEntry.Amount)], record?.Amount <= 0),
                (_importFileCsvColumns[nameof(MiscTranCsvFileEntry.TransactionDate)], (record?.TransactionDate < minDate || record?.TransactionDate > maxDate)),
                (_importFileCsvColumns[nameof(MiscTranCsvFileEntry.Service)], record?.Service == null),
                (_importFileCsvColumns[nameof(MiscTranCsvFileEntry.MiscCode)], record?.MiscCode == null)
            };
        }

        private string GetValidationErrorString(int rowNum, IEnumerable<string> invalidColNames)
            => string.Join(": ", rowNum, string.Join(", ", invalidColNames));

        /// <summary>
        /// Event handler that displays the dialog for choosing the import file
        /// </summary>
        private void DoFileCommand()
        {
            //Guard
            if (!CanDoFileCommand())
                return;

            // The dialog starts in the user's Documents folder until a file has been chosen; after
            // that it reopens in that file's folder with the file name filled in.
            string filePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string fileName = string.Empty;

            if (!string.IsNullOrEmpty(_selectedMiscTranFileName))
            {
                filePath = Path.GetDirectoryName(_selectedMiscTranFileName);
                fileName = Path.GetFileName(_selectedMiscTranFileName);

            }

            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Filter = ResourceHolder.GetFileDialogFilter(ControlEnumerations.FileDialogFilters.CommaSeparatedValueFilesPlus),
                InitialDirectory = filePath,
                FileName = fileName,
                Title = Name,
            };

            // Cancelling the dialog keeps the earlier selection.
            if (openFileDialog.ShowDialog(this.Owner) == DialogResult.OK)
                SelectedMiscTranFileName = openFileDialog.FileName;
        }

        /// <summary>
        /// Function used to determine the state of <see cref="_GetMiscTranFileCommand"/>
        /// </summary>
        /// <returns></returns>
        private bool CanDoFileCommand()
        {
            return true;
        }
    }
}
