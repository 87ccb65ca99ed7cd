/*
 * Runs the reversal itself. On forward arrival it starts a server process for the chosen
 * transactions, then polls the process status on a background worker until the process stops, the
 * worker is cancelled or a status query fails. Progress reports feed ProcessPercentage and
 * ProcessStatement. On completion, the final result becomes ErrorRecords, a last status is shown
 * as 100 percent, the wizard is moved on automatically and any warnings are printed. OnDeactivated
 * copies ErrorRecords to the form model, which is how the result page receives them. All
 * navigation buttons are hidden or disabled, so leaving the page relies on that automatic move.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Transactions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal.Pages
{
    public class TransactionReversalReviewTransactionsViewModel : WizardPageViewModel<TransactionReversalWizard>
    {
        /// <summary>
        /// Starts as an empty collection and is replaced by the server result, or by null, when the
        /// worker finishes. Both the warning report and FormModelTempStorage read it.
        /// </summary>
        ModelCollection<ReversibleTransactionErrorRecord> ErrorRecords;

        #region Properties
        public bool HasTransactionWarnings
        {
            get
            {
                if (ErrorRecords == null)
                    return false;

                foreach(var ws in ErrorRecords)
                {
                    if(ws.HasWarnings)
                        return true;
                }
                return false;
            }
        }

        #region Print Warning Report
        void DoPrintWarningReport()
        {
            if (!CanDoPrintWarningReport())
                return;

            ShowWarningRecordsMessage();
        }


        public void ShowWarningRecordsMessage()
        {
            // Every record is listed, not only records with warnings. The fourth column joins the
            // date in yyyy-MM-dd form, the transaction type and the record's ErrorMessage.
            var fourStrings = ErrorRecords.Select(t => new FourStrings(t.ReversibleRecord.AccountNo,
                                                                       t.ReversibleRecord.LocationNo,
                                                                       t.ReversibleRecord.Name,
                                                                       string.Format("{0} {1} - {2}",
                                                                                     t.ReversibleRecord.TranDate.ToString("yyyy-MM-dd"),
                                                                                     t.ReversibleRecord.TransactionType,
                                                                                     t.ErrorMessage)));

            // Column titles come from the resource holder by key, so the report's wording is
            // changed there.
            ReportingUtils.ShowGenericFourColumnReport(ResourceHolder.GetReportColumns("lblTranReversalWarningReportTitle"),
                                                       ResourceHolder.GetReportColumns("lblAccountNo"),
                                                       ResourceHolder.GetReportColumns("lblLocationNo"),
                                                       ResourceHolder.GetReportColumns("lblCustomerName"),
                                                       ResourceHolder.GetReportColumns("lblWarningMessage"),
                                                       fourStrings,
                                                       Owner);
        }

        private bool CanDoPrintWarningReport()
        {
            return HasTransactionWarnings;
        }
        #endregion

        #region Process (Long-Running Worker)
        /// <summary>
        /// A counter rather than a flag: each true increments it and each false decrements it
        /// through Interlocked, and IsPopulating reads true while the count is above zero. For
        /// example, two trues and one false leave it at 1, which is still populating.
        /// </summary>
        private int _isPopulating;

        public bool IsPopulating
        {
            get { return _isPopulating > 0; }
            set
            {
                if (value)
                {
                    Interlocked.Increment(ref _isPopulating);
                }
                else
                {
                    Interlocked.Decrement(ref _isPopulating);
                }
                this.OnPropertyChanged(() => IsPopulating);
            }
        }

        private string _ProcessStatement;

        public string ProcessStatement
        {
            get { return _ProcessStatement; }
            set
            {
                if (_ProcessStatement == value)
                    return;
                _ProcessStatement = value;
                this.OnPropertyChanged(() => ProcessStatement);
            }
        }

        int _ProcessCount;

        public int ProcessPercentage
        {
            get { return _ProcessCount; }
            set
            {
                if (_ProcessCount == value)
                    return;
                _ProcessCount = value;
                this.OnPropertyChanged(() => ProcessPercentage);
            }
        }

        Guid _ProcessID;

        public Guid ProcessID
        {
            get { return _ProcessID; }
            set
            {
                if (_ProcessID == value)
                    return;
                _ProcessID = value;
                this.OnPropertyChanged(() => ProcessID);
            }
        }

        string _DisplayMessage;

        public string DisplayMessage
        {
            get { return _DisplayMessage; }
            private set
            {
                if (_DisplayMessage == value) return;
                Interlocked.Exchange(ref _DisplayMessage, value);
                this.OnPropertyChanged(() => DisplayMessage);
            }
        }
        #endregion

        #endregion

        #region Constructor & Destructor

        public TransactionReversalReviewTransactionsViewModel()
        {
            Name = "Reversal Transactions";
            Description = string.Empty;
            _ProcessCount = 0;
            _ProcessStatement = "Processing...";
            ErrorRecords = new ModelCollection<ReversibleTransactionErrorRecord>();
        }

        #endregion

        #region Navigation Overrides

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
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return false;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.First:
                case MoveDirection.Next:
                    //Start working on the user's behalf
                    var worker = new BackgroundWorker() { WorkerReportsProgress = true };
                    worker.DoWork += bg_DoWork;
                    worker.ProgressChanged += bg_ProgressChanged;
                    worker.RunWorkerCompleted += bg_RunWorkerCompleted;
                    worker.RunWorkerAsync(Direction);
                    break;
                case MoveDirection.Back:
                    break;
            }
        }

        void bg_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressedChanged(e);
        }

        private void ProgressedChanged(ProgressChangedEventArgs e)
        {
            // UserState is the ProcessStatus passed by ReportProgress or built in
            // bg_RunWorkerCompleted, and both callers pass a non-null status.
            ProcessStatus progress = e.UserState as ProcessStatus;
            ProcessPercentage = e.ProgressPercentage;
            var con = progress.ProcessedRecordCount;
            var tot = progress.TotalRecordsCount;


            // A zero total gives the generic text. Otherwise, for example, 30 processed out of 120
            // reads "Processing 30 out of 120.".
            if (tot == 0)
            {
                ProcessStatement = "Processing...";
                return;
            }


            ProcessStatement = "Processing " + con + " out of " + tot + ".";
        }

        void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Both values are reset here to undo StartProcessTransactionReversals, even when the
            // worker failed.
            IsPopulating = false;
            UseWaitCursor = false;

            // Null when the worker was cancelled, failed or stopped before any status came back,
            // which makes HasTransactionWarnings false.
            ErrorRecords = (e.Cancelled || e.Error != null)
                               ? null
                               : e.Result as ModelCollection<ReversibleTransactionErrorRecord>;

            // A final status query, so the display ends at 100 percent with the last counts. The
            // polling loop breaks before reporting the status in which processing has stopped.
            var p = QueryStatus(ProcessID);
            if (p != null)
            {
                ProgressedChanged(new ProgressChangedEventArgs(100, p));
            }
            // ErrorRecords is assigned above before this move, because OnDeactivated copies it to
            // the form model on First and Next moves.
            NextCommand.Execute(MoveDirection.First);
            // Warnings are shown after the wizard has been asked to move on, using the same
            // records.
            if (HasTransactionWarnings)
                ShowWarningRecordsMessage();
        }

        void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
         
            // An exception here ends DoWork and reaches bg_RunWorkerCompleted through e.Error,
            // which leaves ErrorRecords null.
            StartProcessTransactionReversals();

            do
            {
                // Waits ProgressTimeout, which is one second, before each query, so the first
                // status is read one second after the start.
                System.Threading.Thread.Sleep(ProgressTimeout);
                ProcessStatus p = QueryStatus(ProcessID);

                // A failed status query counts as cancellation, so bg_RunWorkerCompleted sees
                // Cancelled and discards any result.
                if (bw.CancellationPending || p == null)
                {
                    e.Cancel = true;
                }

                if (p == null)
                    break;

                
                // The result is taken from every status, so the last successful status before the
                // loop ends supplies the worker's result.
                e.Result = p.Result;

                if (!p.IsProcessing) break;
                // The percentage is processed divided by total, times 100, rounded to the nearest
                // integer: 37 of 120 gives 30.83 and is reported as 31. A zero total is skipped,
                // because decimal division by zero would throw.
                if (p.TotalRecordsCount > 0)
                    bw.ReportProgress(Convert.ToInt32((decimal) p.ProcessedRecordCount/p.TotalRecordsCount*100), p);

            } while (!e.Cancel);

        }

        private void StartProcessTransactionReversals()
        {
            IsPopulating = true;
            UseWaitCursor = true;
            
            // Sends the selected transactions, the date and comment stored by the details page,
            // and AccessManager.UserIDNo, with PostTransaction set to false. Every later
            // QueryStatus call uses the returned id.
            ProcessID = WcfFactoryController.Invoke<IProcess, Guid>(p => p.ProcessTransactionReversals(new TransactionReversalProcessDetail()
                                                      {
                                                          Items = FormModel.TransactionsForReversal,
                                                          ReversalDate = FormModel.ReversalTransactionOptions.TranDate,
                                                          Comment = FormModel.ReversalTransactionOptions.Comment,
                                                          UserAltered = AccessManager.UserIDNo,
                                                          PostTransaction = false

                                                      }
                                                      ));
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            //Save form data and return
            if (Direction == MoveDirection.First || Direction == MoveDirection.Next)
            {
                FormModelTempStorage();
            }
        }

        private void FormModelTempStorage()
        {
            FormModel.ErrorRecords = ErrorRecords;
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }


        #endregion


        public TimeSpan ProgressTimeout
        {
            get { return _timeout; }
        }

        readonly TimeSpan _timeout = TimeSpan.FromSeconds(1);

        protected ProcessStatus QueryStatus(Guid processGuid)
        {
            try
            {
                return WcfFactoryController.Invoke<IProcess, ProcessStatus>(c => c.QueryStatusEx(processGuid, null));
            }
            catch (Exception ex)
            {
                // A failed query is shown in a message box and turned into null, which the polling
                // loop treats as cancellation.
                this.ShowMessageBox(Owner, CustomMessage.Get(ex, ErrorType.Error), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            return null;
        }

        protected override PageVisibilityOverride GetShowNextButtonOverride()
        {
            // Next and Finish are hidden because the page advances itself when processing
            // completes.
            return PageVisibilityOverride.Hide;
        }

        protected override PageVisibilityOverride GetShowFinishButtonOverride()
        {
            return PageVisibilityOverride.Hide;
        }

        protected override bool GetShowBackButton()
        {
            return false;
        }

        protected override bool GetShowCancelButton()
        {
            return false;
        }


        
    }
}
