/*
 * Drives a dialog that re-runs a scheduled ACH export for a chosen file exchange and date.
 * ReExportCommand is enabled through CanDoReExport. DoReExport asks for confirmation, sets
 * IsProcessing and starts a server-side reprocess whose completion is delivered to
 * HandleProcessCompleted. That handler clears IsProcessing, reports any error message, offers an
 * error-record report, then shows a completion notice and closes the owner window. Both the start
 * step and the completion step run inside HandleErrors, so failures appear as message boxes titled
 * with _text instead of propagating.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ACH;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    public class ReExportScheduledPaymentsViewModel : FormViewModelBase
    {
        public DelegateCommand ReExportCommand { get; private set; }

        /// <summary>
        /// Shared caption for every message box this dialog shows.
        /// </summary>
        private string _text = "Recreate export file";

        public ReExportScheduledPaymentsViewModel()
        {
            // CanDoReExport is the command's enable condition, so the button follows IsProcessing
            // and the current selection.
            ReExportCommand = new DelegateCommand(DoReExport, CanDoReExport);
        }

        private List<FileExchange> _scheduledExports;
        public List<FileExchange> ScheduledExports
        {
            get { return _scheduledExports; }
            set
            {
                _scheduledExports = value;
                OnPropertyChanged(() => ScheduledExports);
            }
        }

        private FileExchange _selectedScheduledExport;
        public FileExchange SelectedScheduledExport
        {
            get { return _selectedScheduledExport; }
            set
            {
                _selectedScheduledExport = value;
                OnPropertyChanged(() => SelectedScheduledExport);
            }
        }

        private List<DateTime> _exportDates;
        public List<DateTime> ExportDates
        {
            get { return _exportDates; }
            set
            {
                _exportDates = value;
                OnPropertyChanged(() => ExportDates);
            }
        }

        private DateTime _selectedExportDate;
        public DateTime SelectedExportDate
        {
            get { return _selectedExportDate; }
            set
            {
                _selectedExportDate = value;
                OnPropertyChanged(() => SelectedExportDate);
            }
        }

        private bool _isProcessing;
        public bool IsProcessing
        {
            get { return _isProcessing; }
            set
            {
                _isProcessing = value;
                OnPropertyChanged(() => IsProcessing);
            }
        }


        public bool CanDoReExport()
        {
            // IsProcessing blocks a second run while a reprocess is outstanding; a missing
            // selected export also disables the command.
            var retVal = !IsProcessing && (SelectedScheduledExport != null && SelectedExportDate != null);
            return retVal;
        }

        private void DoReExport()
        {
            HandleErrors(() =>
            {
                // The user must answer Yes before anything is sent to the server; any other answer
                // leaves the dialog as it was.
                var resultQuest = this.ShowMessageBox("Are you sure you want to process these payments again?  Any previously processed payments will not be removed.", _text, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (resultQuest == MessageBoxResult.Yes)
                {
                    IsProcessing = true;
                    // The Invoke call asks the IProcess service to reprocess the selected export
                    // for the selected date and yields a Guid. ServerProcessWrangler is handed
                    // that Guid and HandleProcessCompleted, which receives the final
                    // ProcessStatus.
                    var processWrangler = new ServerProcessWrangler(WcfFactoryController.Invoke<IProcess, Guid>(p => p.ReprocessScheduledAch(SelectedScheduledExport, SelectedExportDate)), null, HandleProcessCompleted);

                }
            });
        }

        private void HandleProcessCompleted(ProcessStatus status)
        {
            HandleErrors(() =>
            {
                // This is cleared first so the command can be used again whatever the outcome.
                // When the status is null or its Result is not an ACHExportResult, nothing else
                // happens and the window stays open.
                IsProcessing = false;
                if (status != null && status.Result is ACHExportResult)
                {
                    var result = (status.Result as ACHExportResult);
                    // Errors come in two forms, a single message and a list of per-record
                    // failures, and either or both may be present.
                    if (!string.IsNullOrEmpty(result.ErrorMessage) || result.ACHErrorRecords?.Any() == true)
                    {
                        
                        if (!string.IsNullOrEmpty(result.ErrorMessage))
                        {
                            var sb = new StringBuilder();
                            sb.AppendLine("There was an error while processing your payments:")
                              .AppendLine()
                              .AppendLine(result.ErrorMessage);

                            ThreadingHelper.SyncInvoke(() =>
                            {
                                this.ShowMessageBox(OwnerForm, sb.ToString(), _text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            });
                        }
                        if (result.ACHErrorRecords?.Any() == true)
                        {
                            ThreadingHelper.SyncInvoke(() =>
                            {
                                var dialogResult = this.ShowMessageBox(OwnerForm, "Would you like to view a report of error records?", _text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                if(dialogResult == System.Windows.Forms.DialogResult.Yes)
                                {
                                    // Each error record becomes one report row of account number,
                                    // location number and error text.
                                    var data = result.ACHErrorRecords.Select(e => new Client.Common.Utils.ThreeStrings(e.AccountNo, e.LocationNo, e.ErrorMessage));
                                    Client.Common.Utils.ReportingUtils.ShowGenericThreeColumnReport("Scheduled Payments Errors - Recreate Export File", ResourceHolder.GetReportColumns("lblAccountNo"), ResourceHolder.GetReportColumns("lblLocationNo"), ResourceHolder.GetReportColumns("lblErrorMsg"), data, OwnerForm);
                                };
                            });
                        }
                    }

                    // This is reached after any error dialogs too, so a run with errors still ends
                    // with the completion notice and the window closing.
                    ThreadingHelper.SyncInvoke(() =>
                    {
                        string message = $"Process completed. Check the email account(s) configured on your \"{SelectedScheduledExport.FileExchangeName}\" scheduled task for a full report.";
                        this.ShowMessageBox(OwnerForm, message, _text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        OwnerWindow.Close();
                    });
                }
            });
        }

        private void HandleErrors(Action action)
        {
            // FacadeException text is shown as it is, while any other exception is turned into
            // display text by CustomMessage.Get. Both paths show their dialog through
            // ThreadingHelper.SyncInvoke, as the rest of this class does.
            try
            {
                action();
            }
            catch (FacadeException fe)
            {
                ThreadingHelper.SyncInvoke(() =>
                {
                    this.ShowMessageBox(OwnerForm, fe.Message, _text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
            }
            catch (Exception e)
            {
                var errorMessage = CustomMessage.Get(e);

                ThreadingHelper.SyncInvoke(() =>
                {
                    this.ShowMessageBox(OwnerForm, errorMessage, _text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
            }
        }

    }
}
