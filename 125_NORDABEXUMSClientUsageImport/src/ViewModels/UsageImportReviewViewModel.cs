using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.UsageImport.Models;
using Microsoft.Win32;
using System.IO;

namespace NORDABEX.UMS.Client.UsageImport.ViewModels
{
    /// <summary>
    /// Wizard page for reviewing the usage import results.
    /// </summary>
    public class UsageImportReviewViewModel : WizardPageViewModel
    {
        /// <summary>
        /// These five lists are loaded from the form model when the page is activated and written
        /// back to it when the page is deactivated.
        /// </summary>
        private List<UsageAverageInfo> normalRecords;
        private List<UsageAverageInfo> warningRecords;
        private List<UsageAverageInfo> exceptionRecords;
        private List<UsageAverageInfo> notInFilesRecords;
        private List<UsageAverageInfo> metersWithNewCustomersRecords;

        /// <summary>
        /// Initializes a new instance of the UsageImportReviewViewModel class.
        /// </summary>
        public UsageImportReviewViewModel()
        {
            Name = "Review, Edit, and Save";
            Description = "Review and edit the pending changes. When finished, click 'Next' to save your changes.";
            // CanDoExport always returns true, so the Export button is always enabled, even when
            // the selected list is empty.
            export = new DelegateCommand(DoExport, CanDoExport);
        }

        private DelegateCommand export;

        /// <summary>
        /// Exports
        /// </summary>
        public ICommand Export
        {
            get { return export; }
        }

        /// <summary>
        /// Gets the model for this view.
        /// </summary>
        public UsageImportViewModel FormModel
        {
            get { return base.FormModel as UsageImportViewModel; }
        }

        /// <summary>
        /// The index follows the tab order in the review control: 0 Exceptions, 1 Warnings, 2
        /// Normal, 3 Not In Files, 4 New Customers. DoExport switches on the same numbers, so the
        /// tabs and this mapping must be kept in step. The setter raises no change notification, so
        /// code that sets it must notify, as OnActivated does.
        /// </summary>
        public int SelectedTabIndex { get; set; }

        /// <summary>
        /// Normal Records list.
        /// </summary>
        public List<UsageAverageInfo> NormalRecords
        {
            get
            {
                return normalRecords;
            }
            set
            {
                // The setter raises no PropertyChanged, and the count and has-records properties
                // depend on this list. Anyone replacing the list must notify those properties as
                // well.
                normalRecords = value;
            }
        }

        /// <summary>
        /// Warning Records list.
        /// </summary>
        public List<UsageAverageInfo> WarningRecords
        {
            get
            {
                return warningRecords;
            }
            set
            {
                warningRecords = value;
            }
        }

        /// <summary>
        /// Exception Records list.
        /// </summary>
        public List<UsageAverageInfo> ExceptionRecords
        {
            get
            {
                return exceptionRecords;
            }
            set
            {
                exceptionRecords = value;
            }
        }

        /// <summary>
        /// Not In Files Records list.
        /// </summary>
        public List<UsageAverageInfo> NotInFilesRecords
        {
            get
            {
                return notInFilesRecords;
            }
            set
            {
                notInFilesRecords = value;
            }
        }



        /// <summary>
        /// Meters With New Customers Records list.
        /// </summary>
        public List<UsageAverageInfo> MetersWithNewCustomersRecords
        {
            get
            {
                return metersWithNewCustomersRecords;
            }
            set
            {
                metersWithNewCustomersRecords = value;
            }
        }

        /// <summary>
        /// Has Normal Record.
        /// </summary>
        public bool NormalRecordsHasRecords
        {
            get
            {
                // A null list and an empty list both count as having no records.
                return normalRecords != null && normalRecords.Count > 0;
            }
        }

        /// <summary>
        /// Has Waring Record.
        /// </summary>
        public bool WarningRecordsHasRecords
        {
            get
            {
                return warningRecords != null && warningRecords.Count > 0;
            }
        }

        /// <summary>
        /// Has Exception Record.
        /// </summary>
        public bool ExceptionRecordsHasRecords
        {
            get
            {
                return exceptionRecords != null && exceptionRecords.Count > 0;
            }
        }



        /// <summary>
        /// Has Not In Files Record.
        /// </summary>
        public bool NotInFilesRecordsHasRecords
        {
            get
            {
                return notInFilesRecords != null && notInFilesRecords.Count > 0;
            }
        }


        public bool MetersWithNewCustomersRecordsHasRecords
        {
            get
            {
                return metersWithNewCustomersRecords != null && metersWithNewCustomersRecords.Count > 0;
            }
        }

        /// <summary>
        /// Num Warinings
        /// </summary>
        public int WarningRecordsNumRecords
        {
            get
            {
                // A null list counts as zero records.
                if (warningRecords != null)
                {
                    return warningRecords.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Num Normals
        /// </summary>
        public int NormalRecordsNumRecords
        {
            get
            {
                if (normalRecords != null)
                {
                    return normalRecords.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Num Exceptions
        /// </summary>
        public int ExceptionRecordsNumRecords
        {
            get
            {
                if (exceptionRecords != null)
                {
                    return exceptionRecords.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Num Not In Files Warnings
        /// </summary>
        public int NotInFilesRecordsNumRecords
        {
            get
            {
                if (notInFilesRecords != null)
                {
                    return notInFilesRecords.Count;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Num Meters With New Customers
        /// </summary>
        public int MetersWithNewCustomersRecordsNumRecords
        {
            get
            {
                if (metersWithNewCustomersRecords != null)
                {
                    return metersWithNewCustomersRecords.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        #region Overrides of WizardPageViewModel

        /// <summary>
        /// Gets a value indicating whether the CanMoveNext property.
        /// </summary>
        /// <returns>A value indicating whether the CanMoveNext property.</returns>
        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether the CanMoveBack property.
        /// </summary>
        /// <returns>A value indicating whether the CanMoveBack property.</returns>
        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether the CanFinish property.
        /// </summary>
        /// <returns>A value indicating whether the CanFinish property.</returns>
        protected override bool GetCanFinishCore()
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether the CanCancel property.
        /// </summary>
        /// <returns>A value indicating whether the CanCancel property.</returns>
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Perfoms the actions related to a wizard page getting control (being activated).
        /// </summary>
        /// <param name="direction">The method by which the page had control provided.</param>
        protected override void OnActivated(MoveDirection direction)
        {
            // This takes the list instances held by the form model rather than copies, so changes
            // made here are seen through the form model too.
            warningRecords = FormModel.WarningCalculationRecords;
            normalRecords = FormModel.NormalCalculationRecords;
            exceptionRecords = FormModel.ExceptionCalculationRecords;
            notInFilesRecords = FormModel.NotInFilesRecords;
            metersWithNewCustomersRecords = FormModel.MetersWithNewCustomersRecords;
            // The count and has-records properties are computed from the fields, so they are
            // notified here, after all the fields have been assigned.
            OnPropertyChanged(() => WarningRecords);
            OnPropertyChanged(() => NormalRecords);
            OnPropertyChanged(() => ExceptionRecords);
            OnPropertyChanged(() => NotInFilesRecords);
            OnPropertyChanged(() => MetersWithNewCustomersRecords);
            OnPropertyChanged(() => NormalRecordsNumRecords);
            OnPropertyChanged(() => WarningRecordsNumRecords);
            OnPropertyChanged(() => ExceptionRecordsNumRecords);
            OnPropertyChanged(() => NotInFilesRecordsNumRecords);
            OnPropertyChanged(() => MetersWithNewCustomersRecordsNumRecords);
            OnPropertyChanged(() => ExceptionRecordsHasRecords);
            OnPropertyChanged(() => WarningRecordsHasRecords);
            OnPropertyChanged(() => NormalRecordsHasRecords);
            OnPropertyChanged(() => NotInFilesRecordsHasRecords);
            OnPropertyChanged(() => MetersWithNewCustomersRecordsHasRecords);
            // Exceptions take priority, then warnings. Otherwise the Normal tab is shown, even
            // when it is empty. The Not In Files and New Customers tabs are never selected
            // automatically.
            if (ExceptionRecordsHasRecords)
            {
                SelectedTabIndex = 0;
            }
            else if (WarningRecordsHasRecords)
            {
                SelectedTabIndex = 1;
            }
            else
            {
                SelectedTabIndex = 2;
            }
            // This notification is needed because the SelectedTabIndex setter does not raise one.
            OnPropertyChanged(() => SelectedTabIndex);
        }

        /// <summary>
        /// Perfoms the actions related to a wizard page losing control (being deactivated).
        /// </summary>
        /// <param name="direction">The method by which the page had control surrendered.</param>
        protected override void OnDeactivated(MoveDirection direction)
        {
            // Hands the lists back so the form model still holds them after the user moves to
            // another page.
            FormModel.WarningCalculationRecords = warningRecords;
            FormModel.NormalCalculationRecords = normalRecords;
            FormModel.ExceptionCalculationRecords = exceptionRecords;
            FormModel.NotInFilesRecords = notInFilesRecords;
            FormModel.MetersWithNewCustomersRecords = metersWithNewCustomersRecords;
        }

        /// <summary>
        /// Validate the move to the next page.
        /// </summary>
        /// <returns>
        /// A value indicating whether the move is validated.
        /// </returns>
        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        /// <summary>
        /// Validate the move to the previous page.
        /// </summary>
        /// <returns>
        /// A value indicating whether the move is validated.
        /// </returns>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Gets the type of the back page for the view model class.
        /// </summary>
        /// <returns>The type of the back page for the view model class.</returns>
        protected override Type GetBackPageModelCore()
        {
            // Back goes to the settings page, so the processing page is skipped when moving
            // backwards.
            return typeof(UsageImportSettingsViewModel);
        }

        #endregion

        private void DoExport()
        {
            List<UsageAverageInfo> dataToExport = null;
            string defaultName = null;
            // The case numbers must match the tab order listed on SelectedTabIndex.
            switch (SelectedTabIndex)
            {
                case 0:
                    dataToExport = ExceptionRecords;
                    defaultName = "Exceptions.csv";
                    break;
                case 1:
                    dataToExport = WarningRecords;
                    defaultName = "Warnings.csv";
                    break;
                case 2:
                    dataToExport = NormalRecords;
                    defaultName = "Normals.csv";
                    break;
                case 3:
                    dataToExport = NotInFilesRecords;
                    defaultName = "NotInFiles.csv";
                    break;
                case 4:
                    dataToExport = MetersWithNewCustomersRecords;
                    defaultName = "NewCustomers.csv";
                    break;
                default:
                    dataToExport = null;
                    defaultName = "Output.csv";
                    break;
            }


            // This is the Microsoft.Win32 dialog, whose ShowDialog returns bool?, so the result is
            // compared with true. When the user cancels or closes the dialog, no file is written.
            SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.Filter = "CSV File|*.csv";
            fileDlg.Title = "Save File";
            fileDlg.FileName = defaultName;

            // Show save file dialog box
            if (fileDlg.ShowDialog() == true)
            {
                ExportDataToCSV(dataToExport, fileDlg.FileName);
            }
        }

        private void ExportDataToCSV(List<UsageAverageInfo> data, string fileName)
        {
            if (fileName != null)
            {
                // The whole file is built in memory and then written at once. File.WriteAllText
                // replaces any existing file with the same name.
                using (StringWriter sw = new StringWriter())
                {
                    sw.Write("Meter Number");
                    sw.Write(",Account No.");
                    sw.Write(",Previous Service Address");
                    sw.Write(",New Service Address");
                    sw.Write(",Previous Average");
                    sw.Write(",New Average");
                    sw.Write(",Previous Read Date");
                    sw.Write(",New Read Date");
                    sw.Write(",Previous Reading");
                    sw.Write(",New Reading");
                    sw.Write(",Calculation Message");
                    sw.Write(Environment.NewLine);
                   
                    // Rows are written in the same order as the list, one line per record, under
                    // the eleven-column header above.
                    foreach (var record in data ?? new List<UsageAverageInfo>())
                    {
                        // The meter and account numbers are written with a backtick prefix and
                        // without going through MakeCSVSafe.
                        sw.Write("`" + record.MeterNumber);
                        sw.Write(',');
                        sw.Write("`" + record.AccountNo);
                        sw.Write(',');
                        sw.Write(MakeCSVSafe(record.PreviousServiceAddress));
                        sw.Write(',');
                        sw.Write(MakeCSVSafe(record.NewServiceAddress));
                        sw.Write(',');
                        // The numbers and ToShortDateString output are formatted with the current
                        // culture, so the text in the file depends on the user's regional
                        // settings.
                        sw.Write(record.PreviousAverage);
                        sw.Write(',');
                        sw.Write(record.NewAverage);
                        sw.Write(',');
                        sw.Write(record.PreviousReadDate.ToShortDateString());
                        sw.Write(',');
                        sw.Write(record.NewReadDate.ToShortDateString());
                        sw.Write(',');
                        sw.Write(record.PreviousReading);
                        sw.Write(',');
                        sw.Write(record.NewReading);
                        sw.Write(',');
                        sw.Write(MakeCSVSafe(record.CalculationMessage));
                        sw.Write(Environment.NewLine);
                    }
                    File.WriteAllText(fileName, sw.GetStringBuilder().ToString());
                }
            }
        }

        /// <summary>
        /// Doubles any embedded quotes and wraps the value in quotes. For example, He said "hi"
        /// becomes "He said ""hi""". A null or empty value is returned unchanged and writes an
        /// empty cell.
        /// </summary>
        private string MakeCSVSafe(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                text = text.Replace("\"", "\"\"");
                return "\"" + text + "\"";
            }
            else
            {
                return text;
            }
        }

        private bool CanDoExport()
        {
            return true;
        }
    }
}
