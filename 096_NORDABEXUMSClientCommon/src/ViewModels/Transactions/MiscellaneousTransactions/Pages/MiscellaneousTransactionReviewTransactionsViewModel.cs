using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Transactions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using TransactionType = NORDABEX.UMS.Shared.Models.Transactions.TransactionType;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions.Pages
{
    public class MiscellaneousTransactionReviewTransactionsViewModel : WizardPageViewModel<MiscellaneousTransactionWizard>
    {
        /// <summary>
        /// Set by any background failure; it latches HasErrors on, which turns on Cancel and blocks
        /// Next.
        /// </summary>
        private bool _errorDuringProcessing;
        /// <summary>
        /// A counter instead of a bool so nested or overlapping set calls balance; IsPopulating is
        /// true while it is above zero.
        /// </summary>
        private int _isPopulating;
        private string _ProcessStatement;
        private int _ProcessCount;
        private Guid _ProcessID;
        private string _DisplayMessage;
        private ModelCollection<MiscellaneousTransactionErrorRecord> ErrorRecords;
        /// <summary>
        /// Wait between status polls of the server job.
        /// </summary>
        private TimeSpan _timeout = TimeSpan.FromSeconds(1.0);

        public MiscellaneousTransactionReviewTransactionsViewModel()
            : base()
        {
            this.Name = "Miscellaneous Transactions";
            this.Description = string.Empty;
            _ProcessCount = 0;
            _ProcessStatement = "Processing...";
            this.ErrorRecords = new ModelCollection<MiscellaneousTransactionErrorRecord>();
        }

        /// <summary>
        /// Gets a value indicating whether there are errors with the FormModel data.  This block of code is used to ensure that the user 
        /// isnt able to process any further until they either return to the previous page or cancel the wizard.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                // Combines background failures with the base validation errors, so the user must
                // cancel after a failure.
                return _errorDuringProcessing || base.HasErrors;
            }
        }

        public bool HasTransactionWarnings
        {
            get
            {
                if (this.ErrorRecords == null) return false;
                foreach (MiscellaneousTransactionErrorRecord errorRecord in this.ErrorRecords)
                {
                    // Warnings and errors share the same records; any one record with a warning is
                    // enough.
                    if (errorRecord.HasWarnings) return true;
                }

                return false;
            }
        }

        private void DoPrintWarningReport()
        {
            if (!CanDoPrintWarningReport())
            {
                return;
            }
            ShowWarningRecordsMessage();
        }

        #region ShowWarningRecords

        public void ShowWarningRecordsMessage()
        {
            // Lists every record, not just those with warnings, in account, location, name,
            // message order to match the column labels below.
            IEnumerable<FourStrings> fsList = ErrorRecords.Select(t => new FourStrings(t.MiscellaneousRecord.AccountNo, t.MiscellaneousRecord.LocationNo, t.MiscellaneousRecord.Name, t.ErrorMessage));

            ReportingUtils.ShowGenericFourColumnReport(
                          ResourceHolder.GetReportColumns("lblMiscTranWarningReportTitle"),
                          ResourceHolder.GetReportColumns("lblAccountNo"),
                          ResourceHolder.GetReportColumns("lblLocationNo"),
                          ResourceHolder.GetReportColumns("lblCustomerName"),
                          ResourceHolder.GetReportColumns("lblWarningMessage"),
                          fsList,
                          this.Owner);
        }

        #endregion

        private bool CanDoPrintWarningReport()
        {
            return (HasTransactionWarnings);
        }

        /// <summary>
        /// Gets/sets IsPopulating state
        /// </summary>
        public bool IsPopulating
        {
            get
            { return _isPopulating > 0; }
            set
            {
                if (value)
                {
                    // Interlocked is used because both the background thread and the UI thread set
                    // this.
                    Interlocked.Increment(ref _isPopulating);
                }
                else
                {
                    Interlocked.Decrement(ref _isPopulating);
                }

                OnPropertyChanged(() => IsPopulating);
            }
        }

        /// <summary>
        /// Gets/sets ProcessStatement message
        /// </summary>
        public string ProcessStatement
        {
            get
            {
                return _ProcessStatement;
            }
            set
            {
                if (_ProcessStatement != value)
                {
                    _ProcessStatement = value;
                    OnPropertyChanged(() => ProcessStatement);
                }
            }
        }

        /// <summary>
        /// Gets/sets ProcessPercentage
        /// </summary>
        public int ProcessPercentage
        {
            get
            {
                return _ProcessCount;
            }
            set
            {
                if (_ProcessCount != value)
                {
                    _ProcessCount = value;
                    OnPropertyChanged(() => ProcessPercentage);
                }
            }
        }

        /// <summary>
        /// Gets/sets process ID from the background job
        /// </summary>
        public Guid ProcessID
        {
            get { return _ProcessID; }
            set
            {
                if (_ProcessID != value)
                {
                    _ProcessID = value;
                    OnPropertyChanged(() => ProcessID);
                }
            }
        }

        /// <summary>
        /// Get/Sets DisplayMessage
        /// </summary>
        public string DisplayMessage
        {
            get { return _DisplayMessage; }
            private set
            {
                if (_DisplayMessage != value)
                {
                    // Interlocked.Exchange keeps the reference write atomic when set from the
                    // worker thread.
                    Interlocked.Exchange(ref _DisplayMessage, value);
                    OnPropertyChanged(() => DisplayMessage);
                }
            }
        }

        /// <summary>
        /// Determines whether or not moving to the next wizard page is allowed
        /// </summary>
        /// <returns>Boolean determining whether or not the next wizard page can be viewed.</returns>
        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        /// <summary>
        /// Determines whether or not moving backwards in the wizard is allowed
        /// </summary>
        /// <returns>Boolean determining is backwards movement is allowed within the wizard</returns>
        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// Determines whether or not the wizard can be finished withouth finishing.
        /// </summary>
        /// <returns>A boolean indicating whether or not the wizard can be finished without moving to the next page.</returns>
        protected override bool GetCanFinishCore()
        {
            return false;
        }

        /// <summary>
        /// Determines if the user is able to cancel the wizard process
        /// </summary>
        /// <returns>True if an error occurred; otherwise false.</returns>
        protected override bool GetCanCancelCore()
        {
            // Cancel is offered only after a failure; during normal posting the user must wait.
            return HasErrors;
        }

        /// <summary>
        /// Called after the page is the current page of its <see cref="P:NORDABEX.UMS.Client.ViewModels.Wizards.WizardPageViewModel`1.Wizard" />.
        /// </summary>
        /// <param name="direction">The direction to search from</param>
        protected override void OnActivated(MoveDirection direction)
        {
            switch (direction)
            {
                case MoveDirection.Next:
                    break;

                case MoveDirection.Back:
                case MoveDirection.Unknown:
                default:
                    // Posting starts only when the page is reached forward; returning here does
                    // not post again.
                    return;
            }

            // use background process.

            BackgroundWorker bgProcessMisc = new BackgroundWorker();
            // Progress is reported so ProgressChanged can update the bar on the UI thread.
            bgProcessMisc.WorkerReportsProgress = true;
            bgProcessMisc.DoWork += bg_DoWork;
            bgProcessMisc.ProgressChanged += bg_ProgressChanged;
            bgProcessMisc.RunWorkerCompleted += bg_RunWorkerCompleted;
            bgProcessMisc.RunWorkerAsync(direction);
        }

        private void bg_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressedChanged(e);
        }

        private void ProgressedChanged(ProgressChangedEventArgs e)
        {
            try
            {
                // Assumes UserState is a ProcessStatus; both callers pass one.
                ProcessStatus processStatus = e.UserState as ProcessStatus;
                /// Update the progress status
                //// call to update the progress bar so it displays more accurately.
                ProcessPercentage = e.ProgressPercentage;
                int ProcessedRecordCount = processStatus.ProcessedRecordCount;
                int TotalRecordscount = processStatus.TotalRecordsCount;
                // A total of zero keeps the generic text instead of showing "0 out of 0".
                if (TotalRecordscount == 0)
                {
                    ProcessStatement = "Processing...";
                }
                else
                {
                    ProcessStatement = "Processing " +
                       ProcessedRecordCount.ToString() + " out of "
                       + TotalRecordscount.ToString() + ".";
                }
            }
            catch (Exception ex)
            {
                this.HandleBackgroundProcessingException(ex);
            }
        }


        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Decrements the counter set in StartProcessMiscTransactions.
                IsPopulating = false;
                this.UseWaitCursor = false;
                // Result is null if the worker stopped before any status arrived.
                ErrorRecords = e.Cancelled ? null : e.Result as ModelCollection<MiscellaneousTransactionErrorRecord>;

                // One last query so the final counts show, since the loop stops before reporting
                // the last poll.
                ProcessStatus finalStatus = this.QueryStatus(ProcessID);

                if (finalStatus != null)
                {
                    this.ProgressedChanged(new ProgressChangedEventArgs(100, finalStatus));
                }

                // The page moves itself on, because its Next button is hidden.
                base.NextCommand.Execute(MoveDirection.Next);

                if (this.HasTransactionWarnings)
                {
                    // Warnings show after moving on, so the report opens over the result page.
                    this.ShowWarningRecordsMessage();
                }
            }
            catch (Exception ex)
            {
                this.HandleBackgroundProcessingException(ex);
            }
        }

        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker bgWorker = sender as BackgroundWorker;
                this.StartProcessMiscTransactions();

                do
                {
                    // Sleeps before the first query so the server has time to register the job.
                    System.Threading.Thread.Sleep(this.ProgressTimeout);
                    ProcessStatus processStatus = this.QueryStatus(ProcessID);
                    // A null status means the query failed or the job is unknown; polling stops.
                    if (bgWorker.CancellationPending || processStatus == null)
                    {
                        e.Cancel = true;
                    }

                    if (processStatus == null)
                    {
                        break;
                    }

                    // The latest result is kept on each poll, so the value from the last poll is
                    // what the completion handler gets.
                    e.Result = processStatus.Result;
                    if (!processStatus.IsProcessing)
                    {
                        break;
                    }

                    // Skipped while the total is unknown, to avoid dividing by zero.
                    if (processStatus.TotalRecordsCount > 0)
                    {
                        // The decimal cast avoids integer division; for example 37 of 150 records
                        // gives 24.67, rounded to 25 percent.
                        bgWorker.ReportProgress(Convert.ToInt32((decimal)processStatus.ProcessedRecordCount / processStatus.TotalRecordsCount * 100), processStatus);
                    }
                } 
                while (!e.Cancel);
            }
            catch (Exception ex)
            {
                this.HandleBackgroundProcessingException(ex);
            }
        }

        private void StartProcessMiscTransactions()
        {
            // Runs on the worker thread; both flags are cleared in RunWorkerCompleted.
            IsPopulating = true;
            this.UseWaitCursor = true;

            ModelCollection<MiscellaneousTransaction> miscTransactions = this.FormModel.MiscTransactions;
            // Only this option copies the shared options onto each transaction; others post their
            // own values.
            if (this.FormModel.SelectedActivityOption == ControlEnumerations.MiscTranWizardType.Greater_Than_One_Days)
            {
                //GreaterThanOneOption requires the transaction information before processing
                miscTransactions = PrepareMiscTransactionsForProcessing(this.FormModel.MiscTransactions);
            }

            MiscellaneousTransactionProcessDetail miscTranDetail = new MiscellaneousTransactionProcessDetail
            {
                Items = miscTransactions,
                CompanyID = this.FormModel.CompanyID,
                UserAltered = this.FormModel.UserID,
                MiscTranOption = this.FormModel.SelectedFilterOption,
                AdjReasonCode = this.FormModel.MiscellaneousTransactionOptions?.AdjReasonCode,
                TransactionType = TransactionType.MiscellaneousTransaction
            };

            // call the WCF service
            ProcessID = WcfFactoryController.Invoke<IProcess, Guid>(p =>
               p.ProcessMiscellaneousTransactions(miscTranDetail));
        }

        private ModelCollection<MiscellaneousTransaction> PrepareMiscTransactionsForProcessing(ModelCollection<MiscellaneousTransaction> miscTransacitons)
        {
            // Changes the given transactions in place and returns them in a new collection.
            return miscTransacitons.Select(PopulateMiscTransactionDataFromOptions).ToModelCollection();
        }

        private MiscellaneousTransaction PopulateMiscTransactionDataFromOptions(MiscellaneousTransaction miscTransaction)
        {
            miscTransaction.TransactionDate = FormModel.MiscellaneousTransactionOptions.TransactionDate;
            miscTransaction.Comment = FormModel.MiscellaneousTransactionOptions.Comment;
            miscTransaction.Amount = FormModel.MiscellaneousTransactionOptions.Amount;
            miscTransaction.MiscCode = FormModel.MiscellaneousTransactionOptions.Code;
            miscTransaction.Service = FormModel.MiscellaneousTransactionOptions.Service;

            return miscTransaction;
        }

        /// <summary>
        /// Handles an exception raised during background processing.
        /// </summary>
        /// <param name="ex">The exception that occurred.</param>
        private void HandleBackgroundProcessingException(Exception ex)
        {
            // Set before anything else so HasErrors is already true when Cancel is requeried.
            _errorDuringProcessing = true;

            RaiseCanCancelChanged();

            Publisher.Publish(ex);

            this.ShowMessageBox(
                this.Owner,
                CustomMessage.Get(ex, ErrorType.InfraStructureFault),
                this.Name,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Called when the page stops being the current page of its <see cref="P:NORDABEX.UMS.Client.ViewModels.Wizards.WizardPageViewModel`1.Wizard" />.
        /// </summary>
        /// <param name="direction">The direction to search from</param>
        protected override void OnDeactivated(MoveDirection direction)
        {
            if(direction == MoveDirection.Next)
            {
                // Error records are handed over only when moving forward, for the result page to
                // read.
                this.FormModelTempStorage();
            }
        }

        /// <summary>
        /// handles the storage temp storage between pages.
        /// </summary>
        private void FormModelTempStorage()
        {
            this.FormModel.ErrorRecords = this.ErrorRecords;
        }

        /// <summary>
        /// Verifies that all data set within the UserControl is correct prior to the ability to process.  
        /// </summary>
        /// <returns>Will return false if errors are found.  Returns true if no errors are found.</returns>
        protected override bool ValidateMoveNextCore()
        {
            return !HasErrors;
        }

        /// <summary>
        /// Determines if the user is able to move to the previous page in the multi-wizard paging control.
        /// </summary>
        /// <returns>Always true.</returns>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Get the Progress Timeout value
        /// </summary>
        public TimeSpan ProgressTimeout
        {
            get { return _timeout; }
        }

        /// <summary>
        /// Query the service status
        /// </summary>
        protected ProcessStatus QueryStatus(Guid processGuid)
        {
            try
            {
                // Any failure shows a message and returns null, which ends the polling loop.
                return WcfFactoryController.Invoke<IProcess, ProcessStatus>(c => ((IProcessBase)c).QueryStatusEx(processGuid, null));
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(
                    this.Owner,
                    CustomMessage.Get(ex, ErrorType.InfraStructureFault),
                    this.Name,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            return null;
        }

        /// <summary>
        /// Returns whether or not the process wizardpages shows the finish or next button
        /// </summary>
        /// <returns>Collapsed.</returns>
        protected override PageVisibilityOverride GetShowNextButtonOverride()
        {
            // Both buttons are hidden; the page advances itself once posting ends.
            return PageVisibilityOverride.Collapsed;
        }

        protected override PageVisibilityOverride GetShowFinishButtonOverride()
        {
            return PageVisibilityOverride.Collapsed;
        }

        protected override bool GetShowBackButton()
        {
            return false;
        }

        protected override bool GetShowCancelButton()
        {
            // Read once when the page is shown, before any failure; Cancel stays visible and
            // is enabled by GetCanCancelCore once posting fails.
            return true;
        }
    }
}
