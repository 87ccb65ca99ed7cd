/*
 * Final wizard page: it shows whether the reversal run produced errors and offers a printable
 * error report. On each forward arrival it takes the error records that the processing page left
 * on the form model. It then raises a change for HasTransactionErrors, which also drives whether
 * the print command is available. Back and Cancel are disabled, and only Next and Finish are
 * allowed.
 */
using System.Linq;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.Shared.Reports;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal.Pages
{
    public class TransactionReversalResultViewModel: WizardPageViewModel<TransactionReversalWizard>
    {
        public TransactionReversalResultViewModel()
        {
            // CanDoPrintErrorReport is the command's can-execute check, so printing depends on
            // some record having errors.
            _PrintErrorReportCommand = new DelegateCommand(DoPrintErrorReport, CanDoPrintErrorReport);
        }

        DelegateCommand _PrintErrorReportCommand;
        ModelCollection<ReversibleTransactionErrorRecord> errorRecords;

        #region Properties
        public ICommand PrintErrorReportCommand
        {
            get { return _PrintErrorReportCommand; }
        }

        public bool HasTransactionErrors
        {
            get
            {
                // Null before the first activation, or when the processing run was cancelled or
                // failed.
                if (errorRecords == null)
                    return false;

                foreach (var ws in errorRecords)
                {
                    if (ws.HasErrors)
                        return true;
                }
                return false;
            }
        }

        #endregion


        #region Wizard Navigation Overrides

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
        protected override void OnActivated(MoveDirection Direction)
        {
            //Initialize view model data when navigating forward
            if (Direction == MoveDirection.First || Direction == MoveDirection.Next)
            {
                InitialViewModelData();
            }
        }

        private void InitialViewModelData()
        {
            errorRecords = FormModel.ErrorRecords;
            // Raised here because HasTransactionErrors is computed rather than stored, and the
            // records have just been replaced.
            this.OnPropertyChanged(() => HasTransactionErrors);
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
            return false;
        }

        #endregion

        #region Commands for Print Error Report
        private void DoPrintErrorReport()
        {
            // Checked again at run time, so invoking the command with no erroneous records does
            // nothing.
            if (!CanDoPrintErrorReport())
                return;

            ShowErrorRecordsMessage();
        }

        private bool CanDoPrintErrorReport()
        {
            return HasTransactionErrors;
        }


        public void ShowErrorRecordsMessage()
        {
            var transErrorCollection = errorRecords;
            // Skip if there are no items to show as reports
            if (transErrorCollection.Count == 0) return;


            // Every record becomes a row, including records whose HasErrors is false. The message
            // column joins the transaction date in yyyy-MM-dd form, the transaction type and the
            // error text. Blank is always an empty string.
            var reportRows = transErrorCollection.Select(t => new
                                                         {
                                                             Blank = string.Empty,
                                                             t.ReversibleRecord.Name,
                                                             t.ReversibleRecord.AccountNo,
                                                             t.ReversibleRecord.LocationNo,
                                                             ErrorMessage = $"{t.ReversibleRecord.TranDate.ToString("yyyy-MM-dd")} {t.ReversibleRecord.TransactionType} - {t.ErrorMessage}"
                                                         }).ToList();


            var reportData = new ReportDataSource("Command", reportRows);

            // Opened as a print preview owned by the page's Owner window, using the rows already
            // built rather than a new query.
            ReportingUtils.ShowReportNoQuery(ReportTypeEnum.TransactionReversalResultErrorReport,
                                             ReportView.PrintPreview,
                                             reportData,
                                             Owner);
        }
        #endregion
    }
}
