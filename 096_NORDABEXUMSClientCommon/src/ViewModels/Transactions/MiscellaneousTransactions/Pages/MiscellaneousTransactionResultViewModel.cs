/*
 * Final page of the miscellaneous transaction wizard, showing the outcome and offering an error
 * report. When reached by moving forward, it takes the error records gathered in the wizard's form
 * model and announces HasTransactionErrors, which also decides whether the print command is
 * available. Printing turns each record into a report row and opens the miscellaneous transaction
 * error report on screen. Back and Cancel are disabled here, while Next and Finish are allowed.
 */
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.Shared.Reports;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions.Pages
{
    public class MiscellaneousTransactionResultViewModel : WizardPageViewModel<MiscellaneousTransactionWizard>
    {
        private DelegateCommand _PrintErrorReportCommand;
        /// <summary>
        /// Stays null until the page is activated by a forward move, and again if the form model
        /// holds no collection; HasTransactionErrors reads null as no errors.
        /// </summary>
        private ModelCollection<MiscellaneousTransactionErrorRecord> errorRecords;

        public MiscellaneousTransactionResultViewModel()
        {
            // The can-execute delegate makes printing available only while HasTransactionErrors is
            // true.
            _PrintErrorReportCommand = new DelegateCommand(DoPrintErrorReport, CanDoPrintErrorReport);
        }

        public ICommand PrintErrorReportCommand
        {
            get { return _PrintErrorReportCommand; }
        }

        public bool HasTransactionErrors
        {
            get
            {
                // Stops at the first record whose HasErrors is true; a null or empty collection
                // yields false.
                if (errorRecords == null) return false;
                foreach (MiscellaneousTransactionErrorRecord errorRecord in errorRecords)
                {
                    if (errorRecord.HasErrors) return true;
                }

                return false;
            }
        }

        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            return true;
        }

        protected override bool GetCanCancelCore()
        {
            return false;
        }

        protected override void OnActivated(MoveDirection direction)
        {
            switch (direction)
            {
                case MoveDirection.Next:
                    // Only a forward move reloads the records; Back or Unknown keeps whatever was
                    // loaded before.
                    this.InitialViewModelData();
                     break;
            }
        }

        private void InitialViewModelData()
        {
            errorRecords = this.FormModel.ErrorRecords;
            // Raised by hand because errorRecords is a plain field, so bindings on
            // HasTransactionErrors would not refresh otherwise.
            OnPropertyChanged(() => HasTransactionErrors);
        }

        protected override void OnDeactivated(MoveDirection direction)
        {
            
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return false;
        }

        private void DoPrintErrorReport()
        {
            // Repeats the can-execute check so a direct call still does nothing when no record has
            // errors.
            if (!CanDoPrintErrorReport())
            {
                return;
            }

            ShowErrorRecordsMessage();
        }

        private bool CanDoPrintErrorReport()
        {
            return (HasTransactionErrors);
        }

        #region ShowErrorRecords

        public void ShowErrorRecordsMessage()
        {
            ModelCollection<MiscellaneousTransactionErrorRecord> errorstoShow = errorRecords;
            if (errorstoShow.Count == 0)
            {
                return;
            }

            // Gives one row per record: an empty first column, then name, account number, location
            // number and error message, so three records give three rows.
            List<System.Tuple<string, string, string, string, string>> reportData = errorstoShow
            .Select(t => new System.Tuple<string, string, string, string, string>(string.Empty, t.MiscellaneousRecord.Name, t.MiscellaneousRecord.AccountNo, t.MiscellaneousRecord.LocationNo, t.ErrorMessage))
            .ToList();

            // The rows are handed to the report under the data source name "Command".
            ReportDataSource reportDataSourceWithReportingData = new ReportDataSource("Command", reportData);

            ReportingUtils.ShowReportNoQuery(ReportTypeEnum.MiscTransactionErrorReport, ReportView.Screen, reportDataSourceWithReportingData, this.Owner);
        }

        #endregion
    }
}
