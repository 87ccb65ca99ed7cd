/*
 * Reads mass adjustments from a comma-separated file chosen through a file dialog and sends them
 * as one batch to a remote save process. Browse stores the chosen path on the view model. When a
 * process starts, each line of that file becomes an adjustment item, with columns in the order
 * account, location, rate code, amount, transaction date, consumption adjustment, reason code. The
 * whole batch is then invoked remotely with the current user's ID. The outcome arrives in
 * OnProcessCompleted, and any error collection in it is copied into ErrorRecords for the view.
 * Initialize must run first, because it creates the view model and the browse command that the
 * rest relies on.
 */
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Input;

namespace MassAdjustmentImportModuleClient
{
    public class MassAdjustmentImportController : UmsProcessController<MassAdjustmentImportViewModel, IProcess>
    {
        private DelegateCommand _BrowseCommand;
        private List<AdjustmentItemError> _ErrorRecords;
        private string _Status;

        public ICommand BrowseCommand
        {
            get { return _BrowseCommand; }
        }

        /// <summary>
        /// True only for a non-null, non-empty list; it is false while a run is in progress,
        /// because OnProcessStart sets the list to null.
        /// </summary>
        public bool HasError
        {
            get { return (_ErrorRecords != null && _ErrorRecords.Count > 0); }
        }

        public List<AdjustmentItemError> ErrorRecords
        {
            get
            {
                return _ErrorRecords;
            }
            private set
            {
                // The check compares references, so assigning a new list always notifies, even
                // when its contents match; HasError is notified as well because it derives from
                // this list.
                if (!ReferenceEquals(_ErrorRecords, value))
                {
                    _ErrorRecords = value;
                    OnPropertyChanged(() => ErrorRecords);
                    OnPropertyChanged(() => HasError);
                }
            }
        }


        public string Status
        {
            get { return _Status; }
            private set
            {
                if (_Status != value)
                {
                    _Status = value;
                    OnPropertyChanged(() => Status);
                }
            }
        }

        public MassAdjustmentImportController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
        }

        #region ProcessController Implemntation
        /// <summary>
        /// Any failure while reading the file, parsing a line or starting the remote call lands in
        /// the catch, which shows a fixed message and returns Guid.Empty in place of a process ID.
        /// </summary>
        protected override Guid OnProcessStart()
        {
            try
            {
                ErrorRecords = null;

                ModelCollection<AdjustmentItem> items = GetAdjustmentItems();

                Status = "Saving Adjustments to database...";
                // The lambda captures the parsed items, so nothing is sent unless every line of
                // the file parsed.
                return RemoteObjects.Invoke((IProcess x) => x.SaveAdjustmentItemsAsync(items, AccessManager.UserIDNo));
            }
            catch
            {
                MessageService.ShowError("Error processing file");
                Status = "Error processing file";
                return Guid.Empty;
            }
        }

        /// <summary>
        /// A null status, or a result that is not an error collection, skips straight to Finished
        /// and leaves ErrorRecords null. An empty error collection shows Import Complete.
        /// </summary>
        protected override void OnProcessCompleted(ProcessStatus status)
        {
            if (status != null)
            {
                if (status.Result is ModelCollection<AdjustmentItemError>)
                {
                    ModelCollection<AdjustmentItemError> errors = status.Result as ModelCollection<AdjustmentItemError>;
                    // Copying into a new list gives a fresh reference, so the setter always raises
                    // its change notices.
                    ErrorRecords = new List<AdjustmentItemError>(errors);

                    if (!HasError)
                        MessageService.ShowInformation("Import Complete");
                }
            }

            Status = "Finished.";
        }
        #endregion

        public override bool Initialize()
        {
            ViewModel = new MassAdjustmentImportViewModel();

            View.DataContext = this;

            // The command is enabled only while no process is running, through CanBrowse.
            _BrowseCommand = new DelegateCommand(Browse, CanBrowse);
            // Made after the view took this controller as its data context, so the view is told of it.
            OnPropertyChanged(() => BrowseCommand);

            return true;
        }

        #region Private Methods
        private ModelCollection<AdjustmentItem> GetAdjustmentItems()
        {
            return GetModelsFromFile();
        }

        private ModelCollection<AdjustmentItem> GetModelsFromFile()
        {
            Status = "Processing file...";

            ModelCollection<AdjustmentItem> items = new ModelCollection<AdjustmentItem>();

            // Every line is parsed, including the first and any blank ones, and the first failing
            // line aborts the whole file. An empty FilePath makes File.OpenRead throw, which
            // OnProcessStart catches.
            using (StreamReader reader = new StreamReader(File.OpenRead(ViewModel.FilePath)))
            {
                while (!reader.EndOfStream)
                {
                    var line = reader.ReadLine();
                    var item = GetModelFromLine(line);
                    items.Add(item);
                }
            }
            return items;
        }

        private AdjustmentItem GetModelFromLine(string line)
        {
            try
            {
                // A plain comma split with no quote handling. Fewer than seven fields throws an
                // index error, which is wrapped below, and any fields past the seventh are
                // ignored.
                string[] values = line.Split(',');

                string accountNoValue = values[0];
                string locationNoValue = values[1];
                string rateCodeValue = values[2];
                string amountValue = values[3];
                string trDate = values[4];
                string trasnDate = values[5];

                string reasonCodeValue = values[6];
                return BuildAdjustmentItem(accountNoValue, locationNoValue, rateCodeValue, amountValue, trDate, reasonCodeValue, trasnDate);
            }
            catch (Exception e)
            {
                StringBuilder errorPrompt = new StringBuilder();
                errorPrompt.AppendLine("Error processing line:");
                errorPrompt.AppendLine(line);
                errorPrompt.AppendLine("Exception:");
                errorPrompt.AppendLine(e.Message);

                // The original exception is kept as the inner exception, and the message carries
                // the offending line.
                throw new Exception(errorPrompt.ToString(), e);
            }
        }

        private AdjustmentItem BuildAdjustmentItem(string accountNo, string locationNo, string rateCode, string amount, string transactionDate, string reasonCode, string consumptionAdj)
        {
            AdjustmentItem item = new AdjustmentItem();
            item.Customer = new Customer();
            item.Location = new Location();

            // PadLeft only lengthens a value and never cuts it. For example, with a length of 8, "
            // 123 " becomes "00000123", while a longer account number passes through unchanged.
            item.Customer.AccountNo = accountNo.Trim().PadLeft(CompanyOptions.Instance.AccountNoLength, '0');
            item.Location.LocationNo = locationNo.Trim().PadLeft(CompanyOptions.Instance.LocationNoLength, '0');

            item.RateCode = rateCode.Trim();


            // Parsed with the current culture; text that is not a number throws a format error,
            // which the caller wraps with the line.
            item.Amount = Convert.ToDecimal(amount.Trim());

            // The date is parsed and then written back as a string in the current culture's
            // default date and time format, so the stored text is normalised rather than copied
            // from the file.
            item.TransactionDate = Convert.ToDateTime(transactionDate).ToString().Trim();

            item.AdjReasonCode = reasonCode.Trim();
            item.CompanyID = AccessManager.CompanyID;
            // The same comment from the view model goes on every item in the batch.
            item.Comment = ViewModel.Comment;
            item.ConsumptionAdj = Convert.ToDecimal(consumptionAdj.Trim());

            return item;
        }
        #endregion

        #region Command Implementations
        private bool CanBrowse()
        {
            return !IsProcessing;
        }

        private void Browse()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".csv";
            openFileDialog.Filter = "CSV (.csv)|*.csv";

            // ShowDialog returns a nullable bool, so a cancelled or null result leaves the
            // previous path unchanged.
            if (openFileDialog.ShowDialog().GetValueOrDefault())
            {
                this.ViewModel.FilePath = openFileDialog.FileName;
            }
        }
        #endregion
    }
}
