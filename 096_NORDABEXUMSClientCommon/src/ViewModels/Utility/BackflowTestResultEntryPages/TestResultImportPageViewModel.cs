/*
 * Runs the file-import page of the backflow test result wizard: the user picks a CSV file, and
 * moving Next parses, validates and converts its rows. ValidateMoveNextCore calls
 * ImportAndValidateMiscTransactions, which chains ImportCsv, ValidateImportedTestRecords and
 * BuildGenericTestResultFromTest and stores the results in FormModel.GenericTestResults for the
 * review page. The constructor loads what the later steps need: column labels taken from
 * Description attributes on TestResultImportWizardCsvFile, inventory item types, and the list of
 * allowed test results. Tester, testing company, certificate and test kit come from the wizard's
 * earlier pages through FormModel.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.SDK.Common.Utils.FileFormatMappers;

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages
{
    /// <summary>
    /// This class represents the import data page in the process of adding Backflow Test Results.
    /// </summary>
    public class TestResultImportPageViewModel : WizardPageViewModel
    {
        private string _FilePath = null;
        /// <summary>
        /// Set by the user; when true, ImportCsv skips the first line of the file.
        /// </summary>
        private bool _FileHasHeaders;
        private DelegateCommand _BrowseCommand;
        /// <summary>
        /// Maps CSV model property names to their Description text. It labels validation errors,
        /// builds the format outline, and ValidateImportedTestRecord indexes it by name.
        /// </summary>
        private readonly IDictionary<string, string> _importFileCsvColumns;
        private ModelCollection<InventoryItemType> _ItemTypes;
        private GenericTestResultViewModel _ActiveTestResult;
        /// <summary>
        /// Fetched once in the constructor. Its TestResults list decides which test result texts
        /// are accepted and which result object each row maps to.
        /// </summary>
        private DeviceTestingScheduleReportPrepopulate _DeviceTestingHistoryReportPrepopulate;


        #region Properties
        /// <summary>
        /// Cast with "as", so this is null when the wizard's form model is some other type.
        /// </summary>
        public BackflowTestResultEntryWizardViewModel FormModel
        {
            get { return base.FormModel as BackflowTestResultEntryWizardViewModel; }
        }

        /// <summary>
        /// These selection properties read straight through FormModel, so they show whatever the
        /// earlier wizard pages hold at the moment of the call.
        /// </summary>
        public TesterViewModel SelectedTester
        {
            get { return FormModel.SelectedTester; }
        }
        public TestingCompanyViewModel SelectedTestingCompany
        {
            get { return FormModel.SelectedTestingCompany; }
        }
        public CertificateViewModel SelectedCertificate
        {
            get { return FormModel.SelectedCertificate; }
        }
        public TestKitViewModel SelectedTestKit
        {
            get { return FormModel.SelectedTestKit; }
        }
        public BackflowTestResultViewModel ActiveBackflowTestResult
        {
            get { return FormModel.ActiveBackflowTestResult; }
        }

        public ICommand BrowseCommand
        {
            get
            {
                return this._BrowseCommand;
            }
        }

        /// <summary>
        /// Loaded once in the constructor for the current company. Nothing on this page reads it
        /// again.
        /// </summary>
        public ModelCollection<InventoryItemType> InventoryItemTypes
        {
            get { return _ItemTypes; }
        }

        /// <summary>
        /// Setting a new value also raises HasActiveTestResult, because that property is derived
        /// from this one.
        /// </summary>
        public GenericTestResultViewModel ActiveTestResult
        {
            get { return _ActiveTestResult; }
            set
            {
                if (_ActiveTestResult == value) return;
                _ActiveTestResult = value;
                OnPropertyChanged(() => ActiveTestResult);
                OnPropertyChanged(() => HasActiveTestResult);
            }
        }

        public bool HasActiveTestResult
        {
            get { return ActiveTestResult != null; }
        }

        /// <summary>
        /// Builds a one-line sample header for the user from the described CSV columns, in
        /// dictionary order.
        /// </summary>
        public string ImportFileCsvFormatOutline
        {
            get
            {
                const string delimiter = ",";
                // With no described columns the outline is empty, and the suffix below is left
                // off.
                var fileFormatDescription = _importFileCsvColumns?.Select(c => c.Value) ?? Enumerable.Empty<string>();
                var outline = string.Join(delimiter, fileFormatDescription);
                // For descriptions "A" and "B" this gives "A,B,Test GroupN,Test FieldN,Test
                // ValueN". The suffix stands for the repeating group/field/value triples that
                // ImportCsv reads after the fixed columns.
                return string.IsNullOrEmpty(outline) ? outline : $"{outline},Test GroupN,Test FieldN,Test ValueN";
            }
        }

        /// <summary>
        /// A change to the path makes the wizard re-check whether Next is allowed.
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
                    CheckIfFilePathEmpty();
                    OnPropertyChanged(() => FilePath);
                }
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
                if(_FileHasHeaders != value)
                {
                    _FileHasHeaders = value;
                    OnPropertyChanged(() => FileHasHeaders);
                }
            }
        }
        #endregion

        /// <summary>
        /// The remote calls here run while the page is being built, so a failing service stops the
        /// page from being created.
        /// </summary>
        public TestResultImportPageViewModel()
        {
            Name = ResourceHolder.GetString("DeviceTestResultEntryWizard_ImportPage_Title");
            Description = ResourceHolder.GetString("DeviceTestResultEntryWizard_ImportPage_Description");

            _BrowseCommand = new DelegateCommand(Browse);

            // Only properties whose Description attribute has non-blank text get an entry. A
            // property that ValidateImportedTestRecord looks up by name must carry one, or the
            // indexer throws KeyNotFoundException.
            _importFileCsvColumns = typeof(TestResultImportWizardCsvFile).GetProperties()
                .Select(p => (propName: p.Name, colDesc: p.GetCustomAttribute<DescriptionAttribute>()))
                .Where(t => !string.IsNullOrWhiteSpace(t.colDesc?.Description))
                .ToDictionary(t => t.propName, t => t.colDesc.Description);

            // Wraps the remote list of item types for the logged-in company.
            _ItemTypes = new ModelCollection<InventoryItemType>(RemoteObjects.Invoke<IInventory, ModelCollection<InventoryItemType>>(r => r.ListInventoryItemTypes(AccessManager.CompanyID)));

            // Called with the current company and user.
            _DeviceTestingHistoryReportPrepopulate = WcfFactoryController.Invoke<IReport, DeviceTestingScheduleReportPrepopulate>(report => report.DeviceTestingSchedulePrepopulate(AccessManager.CompanyID, AccessManager.UserIDNo));
        }

        /// <summary>
        /// Only tells the wizard to re-run GetCanMoveNextCore; it does not look at the path itself.
        /// </summary>
        private void CheckIfFilePathEmpty()
        {
            RaiseCanMoveNextChanged();
        }

        /// <summary>
        /// Opens a WinForms file dialog that lists CSV files by default.
        /// </summary>
        private void Browse()
        {
            var fd = new System.Windows.Forms.OpenFileDialog
            {
                Filter = @"CSV File|*.csv|All File|*.*",
                FilterIndex = 1,
                Title = @"Choose a text File",
                AddExtension = true
            };

            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePath = fd.FileName;
            }
            else
            {
                // Cancelling clears the path to an empty string. That still passes the null check
                // in GetCanMoveNextCore, so the empty path only fails later, inside ImportCsv.
                FilePath = string.Empty;
            }
        }

        /// <summary>
        /// Next is enabled as soon as any path has been set; the file itself is checked only when
        /// Next is pressed.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return FilePath != null;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return true;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Runs the whole import. Returning false keeps the wizard on this page.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            try
            {
                return ImportAndValidateMiscTransactions();
            }
            catch (FacadeException fe)
            {
                // Facade errors use their own message text; any other exception is shown with the
                // default error type.
                this.ShowMessageBox(Owner, CustomMessage.Get(fe), Name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex, default(Enumerations.ErrorType)), Name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Resets only when arriving forward from the test kit page. Coming back from the review
        /// page keeps the current state.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Forward)
            {
                InitializeTestResult();
                RaiseEntryEvents();
            }
        }

        /// <summary>
        /// Replaces the active test result with a fresh one for the current company, carrying over
        /// the certificate and testing company chosen earlier.
        /// </summary>
        private void InitializeTestResult()
        {
            try
            {
                ActiveTestResult = null;
                // Clears the wizard-level copy too, so no result from an earlier pass stays
                // behind.
                FormModel.ActiveTestResult = null;

                var newResult = new GenericTestResult { Result = new TestingResult() };
                newResult.Result.Company = new NORDABEX.UMS.Shared.Models.Company { CompanyID = AccessManager.CompanyID };
                var result = new GenericTestResultViewModel(newResult);
                // The two assignments are made inside one DeferUpdate scope, which the using block
                // closes.
                using (result.DeferUpdate())
                {
                    result.Result.Certification = SelectedCertificate;
                    result.Result.TestingCompany = SelectedTestingCompany;
                }

                ActiveTestResult = result;
            }
            finally
            {
                // Runs even if building the result throws, so the Next button state is still
                // refreshed.
                RaiseCanMoveNextChanged();
            }
        }

        /// <summary>
        /// Raises FilePath again so the bound path text is refreshed when the page is shown.
        /// </summary>
        private void RaiseEntryEvents()
        {
            OnPropertyChanged(() => FilePath);
            RaiseCanMoveNextChanged();
        }

        /// <summary>
        /// Nothing is saved or cleared when leaving this page.
        /// </summary>
        protected override void OnDeactivated(MoveDirection Direction)
        {
           
        }

        /// <summary>
        /// Back returns to the test kit page and Next leads to the import review page.
        /// </summary>
        protected override Type GetBackPageModelCore()
        {
            return typeof(BackflowTestResultEntryTestKitPageViewModel);
        }

        protected override Type GetNextPageModelCore()
        {
            return typeof(TestResultImportReviewPageViewModel);
        }

        /// <summary>
        /// Returns true only when at least one valid record was converted and stored on FormModel.
        /// Every failure shows a message and returns false.
        /// </summary>
        private bool ImportAndValidateMiscTransactions()
        {
            try
            {
                var allTransactions = ImportCsv(FilePath);

                // A null from ImportCsv means it has already shown its own error.
                if (FormModel == null || allTransactions == null) return false;

                var validTransactions = ValidateImportedTestRecords(allTransactions);

                // A null here means the user chose Cancel on the invalid-records prompt.
                if (validTransactions == null)
                {
                    return false;
                }

                // This case is reached when every record failed validation and the user still
                // chose OK.
                if (!validTransactions.Any())
                {
                    this.ShowMessageBox(Owner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MiscInvImport_AllRecordsInvalid), Name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return false;
                }

                var genericTestResults = new List<GenericTestResult>();

                foreach (var testRecord in validTransactions)
                {
                    genericTestResults.Add(BuildGenericTestResultFromTest(testRecord));
                }

                // Only set after every record converted; if one conversion throws,
                // GenericTestResults keeps its previous value.
                FormModel.GenericTestResults = genericTestResults.ToModelCollection();

                return true;
            }
            catch (Exception ex)
            {
                // Catches errors rethrown by BuildGenericTestResultFromTest, among others.
                Publisher.Publish(ex);
                this.ShowMessageBox(Owner, CustomMessage.Get(ex, default(Enumerations.ErrorType)), Name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Parses every data row into an ImportTestRecord and looks up each row's inventory item by
        /// serial number. Any error anywhere, such as a short row or a bad date, aborts the whole
        /// file: the error is published, a message is shown and null is returned.
        /// </summary>
        public IEnumerable<ImportTestRecord> ImportCsv(string filePath)
        {
            try
            {
                var importedMiscTransactions = new List<ImportTestRecord>();
                // Counts all public properties of the CSV model, not only the described ones. That
                // count is the minimum field count per row and the index where the triples begin.
                var numberOfFileColumns = typeof(TestResultImportWizardCsvFile).GetProperties().Length;
                var importedMiscTransactionLines = File.ReadAllLines(filePath);

                for (var rowCount = FileHasHeaders ? 1 : 0; rowCount < importedMiscTransactionLines.Length; rowCount++) //hasHeaders is set by user on import box - helps skip headers
                {
                    // The split honours double quotes, so a comma inside a quoted note stays in
                    // that field. A trailing comma adds an empty field.
                    var values = SplitCsvLine(importedMiscTransactionLines[rowCount]);

                    // A blank line splits into one empty field, so it fails this check too and
                    // stops the import.
                    if (values.Length < numberOfFileColumns)
                    {
                        throw new Exception("Not enough fields found in the file to perform an import.");
                    }

                    // The first four fields are mapped by position and trimmed. DateTime.Parse
                    // uses the current culture, and an unparsable date throws.
                    var transaction = new TestResultImportWizardCsvFile
                    {
                        TestDate = DateTime.Parse(values[0].Trim()),
                        SerialNo = values[1].Trim(),
                        TestResult = values[2].Trim(),
                        Note = values[3].Trim()
                    };

                    var record = new ImportTestRecord
                                 {
                                     TestDate = transaction.TestDate,
                                     SerialNo = transaction.SerialNo,
                                     TestResult = transaction.TestResult,
                                     Note = transaction.Note,
                                     TestingGroups = new List<TestingGroup>()
                                 };

                    // One remote lookup per row. A row whose serial matches no item is only marked
                    // invalid later, by the validation step.
                    record.ItemTested = RemoteObjects.Invoke<IInventory, InventoryItem>(r => r.GetInventoryItemBySerial(record.SerialNo, AccessManager.CompanyID));

                    // Reads trailing group/field/value triples. With a four-property CSV model and
                    // 11 fields, triples start at 4 and 7; at 10, 12 is past the end, so the last
                    // field is dropped.
                    for (var columnCount = numberOfFileColumns; columnCount < values.Length; columnCount += 3)  //GroupNo,FieldNo,ValueNo
                    {
                        // An incomplete trailing triple is skipped, not reported.
                        if (columnCount + 2 >= values.Length) continue;

                        var group = values[columnCount];
                        var field = values[columnCount + 1];
                        var value = values[columnCount + 2];

                        // A triple with any empty part is dropped. Triple fields are not trimmed,
                        // so whitespace-only parts are kept.
                        if (string.IsNullOrEmpty(group) || string.IsNullOrEmpty(field) || string.IsNullOrEmpty(value)) continue;
                        record.TestingGroups.Add(new TestingGroup
                        {
                            Group = group,
                            Field = field,
                            Value = value
                        });
                    }

                    importedMiscTransactions.Add(record);
                }

                return importedMiscTransactions;
            }
            catch (Exception ex)
            {
                // The shown message is a fixed import error, not the exception text.
                Publisher.Publish(ex);
                this.ShowMessageBox(Owner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.CSVImportFinalize_Exception), Name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }            
        }

        /// <summary>
        /// Splits one line on commas outside quotes. For example, a,"b,c",d gives a, b,c and d.
        /// </summary>
        private static string[] SplitCsvLine(string line)
        {
            var fields = new List<string>();
            var current = new System.Text.StringBuilder();
            var inQuotes = false;
            for (var i = 0; i < line.Length; i++)
            {
                var c = line[i];
                // Inside quotes, a doubled quote becomes one literal quote, and a single quote
                // ends quoting. Text after the closing quote is added to the same field, so "ab"cd
                // gives abcd.
                if (c == '"' && inQuotes)
                {
                    if (i + 1 < line.Length && line[i + 1] == '"')
                    {
                        current.Append('"');
                        i++;
                    }
                    else
                    {
                        inQuotes = false;
                    }
                }
                else if (c == '"' && current.Length == 0)
                {
                    // Only a quote that opens a field starts quoting; one inside a field, such
                    // as 3/4" in a note, is kept as it is.
                    inQuotes = true;
                }
                else if (c == ',' && !inQuotes)
                {
                    fields.Add(current.ToString());
                    current.Clear();
                }
                else
                {
                    current.Append(c);
                }
            }
            // The last field is added after the loop, so an empty line gives one empty field. An
            // unclosed quote puts the rest of the line, commas included, into the last field.
            fields.Add(current.ToString());
            return fields.ToArray();
        }

        /// <summary>
        /// Above this many invalid records, the user sees only the count, not the full list.
        /// </summary>
        private static readonly int _excessiveInvalidRecordLimit = 10;
        /// <summary>
        /// Validate the imported test records and present a list of validation errors to the user so they know what to update.
        /// </summary>
        /// <param name="importedRecords">The records to validate</param>
        /// <returns>All the records that are considered valid by the validation check</returns>
        private IEnumerable<ImportTestRecord> ValidateImportedTestRecords(IEnumerable<ImportTestRecord> importedRecords)
        {
            // Validate each record and put it in context with its record number and validation results
            var validatedRecords = importedRecords.Zip(Enumerable.Range(1, importedRecords.Count()), (mt, i) => (i, mt))
                .Select(r => (r.i, mt: r.mt, dataValidation: ValidateImportedTestRecord(r.mt)));

            // Only keep invalid records for some reporting.
            var invalidRecords = validatedRecords.Where(r => r.dataValidation.Any(v => v.isInvalid));

            // The record query is lazy, so each use below repeats the per-record validation,
            // though not the remote lookups done in ImportCsv. Records are numbered from 1 in data
            // order, so with headers record 1 is the file's second line.
            if (invalidRecords.Any())
            {
                var invalidlines = invalidRecords
                    .Select(r => GetValidationErrorString(r.i, r.dataValidation.Where(v => v.isInvalid).Select(v => v.propName)));
                // Each entry reads like "3: <column label>, <column label>", one per invalid
                // record, separated by a comma and a new line.
                var errorList = string.Join($",{Environment.NewLine}", invalidlines);
                var fileErrorWarning = string.Format(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.TestResultImportInvalidRecords), errorList);
                var invalidCount = invalidRecords.Count();

                // The full list is published as an exception for logging, then replaced on screen
                // by the count message.
                if (invalidCount > _excessiveInvalidRecordLimit)
                {
                    Publisher.Publish(new Exception(fileErrorWarning));
                    fileErrorWarning = string.Format(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.TestResultImportExcessiveInvalidRecords), invalidCount.ToString());
                }

                var importMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.TestResultImportInvalidRecordsContinue);

                var message = string.Join($"{Environment.NewLine}{Environment.NewLine}", new[] { fileErrorWarning, importMessage });
                var result = this.ShowMessageBox(Owner, message, Name, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information);

                // OK goes on with the valid records only; Cancel returns null and stops the
                // import.
                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return null;
                }
            }

            // Return only valid transactions
            var validTransations = validatedRecords.Where(r => !r.dataValidation.Any(v => v.isInvalid)).Select(r => r.mt);

            // Still a lazy query; the caller's Any and foreach each evaluate it again.
            return validTransations;
        }

        /// <summary>
        /// Returns four (column label, isInvalid) pairs for a record.
        /// </summary>
        private IEnumerable<(string propName, bool isInvalid)> ValidateImportedTestRecord(ImportTestRecord record)
        {
            // SqlDateTime allows dates from 1753-01-01 through 9999-12-31.
            var(dataTimeMinDate, dataTimeMaxDate) = (SqlDateTime.MinValue.Value, SqlDateTime.MaxValue.Value);
            // A date outside the SQL range is invalid. So is a blank serial or one with no matched
            // item, a test result that does not exactly equal a known description, or a blank
            // note.
            return new[]
            {
                (_importFileCsvColumns[nameof(record.TestDate)], (record?.TestDate < dataTimeMinDate || record?.TestDate > dataTimeMaxDate)),
                (_importFileCsvColumns[nameof(record.SerialNo)], string.IsNullOrWhiteSpace(record?.SerialNo)  || record?.ItemTested?.SerialNo == null),
                (_importFileCsvColumns[nameof(record.TestResult)], (string.IsNullOrWhiteSpace(record?.TestResult) || !_DeviceTestingHistoryReportPrepopulate.TestResults.Any(t => t.Description == record.TestResult))),
                (_importFileCsvColumns[nameof(record.Note)], string.IsNullOrWhiteSpace(record?.Note)),
            };
        }

        /// <summary>
        /// For row 5 with columns "X" and "Y", this returns "5: X, Y".
        /// </summary>
        private string GetValidationErrorString(int rowNum, IEnumerable<string> invalidColNames)
        {
            return string.Join(": ", rowNum.ToString(), string.Join(", ", invalidColNames));
        }

        /// <summary>
        /// Do not use this until all the data is filled in as this function depends on everything being completed in the list.
        /// </summary>
        public GenericTestResult BuildGenericTestResultFromTest(ImportTestRecord record)
        {
            try
            {
                // Builds a test result for the current company, with the tested item, the
                // selections from earlier pages, and the row's date, note and result.
                var newGenericTestResult = new GenericTestResult
                {
                    Result = new TestingResult
                    {
                        Company = new NORDABEX.UMS.Shared.Models.Company {CompanyID = AccessManager.CompanyID},
                        Calibration = new Calibration {TestKit = new TestKit()},
                    },
                    CustomFields = new ModelCollection<CustomFieldLink>()
                };

                newGenericTestResult.ItemTested = record.ItemTested;
                newGenericTestResult.Result.Certification = SelectedCertificate.Model;
                newGenericTestResult.Result.TestingCompany = SelectedTestingCompany.Model;
                // Replaces the placeholder calibration with the selected test kit's last
                // calibration, then sets the selected tester on that calibration's test kit.
                newGenericTestResult.Result.Calibration = SelectedTestKit.LastCalibration.Model;
                newGenericTestResult.Result.Calibration.TestKit.Tester = SelectedTester.Model;

                newGenericTestResult.Result.TestDate = record.TestDate;
                newGenericTestResult.Result.TestNote = record.Note;
                // Validation has already required an exact description match, so valid records
                // find a result here.
                newGenericTestResult.Result.Result = _DeviceTestingHistoryReportPrepopulate.TestResults.FirstOrDefault(tr => tr.Description == record.TestResult);

                // Custom fields are listed by the tested item's inventory item type and replace
                // the empty collection made above.
                newGenericTestResult.CustomFields = RemoteObjects.Invoke<IAdministration, ModelCollection<CustomFieldLink>>(r => r.ListCustomFieldLinksForInventoryItemType(null, CustomFieldTableType.InventoryItem, newGenericTestResult.ItemTested.InventoryItemType.InventoryItemTypeID));

                foreach (var testingGroup in record.TestingGroups)
                {
                    // A triple applies only when a custom field's group label equals the group and
                    // one of its details has the field label. Triples that match nothing are
                    // ignored.
                    var matchingCustomField = newGenericTestResult.CustomFields.FirstOrDefault(cf => cf.CustomFieldMaster.CustomFieldGroupLabel == testingGroup.Group && cf.CustomFieldMaster.CustomFieldDetailsCollection.Any(detail => detail.CustomFieldLabel == testingGroup.Field));
                    if (matchingCustomField != null)
                    {
                        var matchingDetail = matchingCustomField.CustomFieldMaster.CustomFieldDetailsCollection.FirstOrDefault(detail => detail.CustomFieldLabel == testingGroup.Field);

                        if (matchingDetail != null)
                        {
                            // Only sets an existing value entry with the same master and detail
                            // IDs; no new value is created when none matches.
                            var valueToUpdate = matchingCustomField.CustomFieldValues.FirstOrDefault(cfValue => cfValue.CustomFieldLink.CustomFieldMaster.CustomFieldMasterID == matchingCustomField.CustomFieldMaster.CustomFieldMasterID
                            && cfValue.CustomFieldDetails.CustomFieldDetailID == matchingDetail.CustomFieldDetailID);

                            if (valueToUpdate != null) valueToUpdate.Value = testingGroup.Value;
                        }
                    }
                }

                return newGenericTestResult;
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                // Rethrown after publishing, so ImportAndValidateMiscTransactions shows the error
                // and stops the import.
                throw;
            }
        }
    }
}
