using NORDABEX.UMS.Common.OwnersToLocationContactsCommon;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.OwnersToLocationContacts.Controllers;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;

namespace NORDABEX.UMS.Client.OwnersToLocationContacts.ViewModels
{
    /// <summary>
    /// Class OwnersToLocationContactsErrorsEndViewModel.
    /// Implements the <see cref="WizardPageViewModel" />
    /// </summary>
    /// <seealso cref="WizardPageViewModel" />
    public class OwnersToLocationContactsErrorsEndViewModel : WizardPageViewModel
    {
        /// <summary>
        /// The print error report command
        /// </summary>
        private readonly DelegateCommand _printErrorReportCommand;
        /// <summary>
        /// The controller
        /// </summary>
        private ProcessController _controller;
        /// <summary>
        /// The status
        /// </summary>
        private ProcessStatus _status;
        /// <summary>
        /// The process identifier
        /// </summary>
        private Guid _processId;
        /// <summary>
        /// The empty list
        /// </summary>
        private ObservableCollection<OwnersToLocationContactsErrorRecord> _emptyList;
        /// <summary>
        /// The owners to copy
        /// </summary>
        private ObservableCollection<LocationOwner> _ownersToCopy;

        /// <summary>
        /// Gets the form view model.
        /// </summary>
        /// <value>The form view model.</value>
        public OwnersToLocationContactsFormViewModel FormViewModel
        {
            get
            {
                return FormModel as OwnersToLocationContactsFormViewModel;
            }
        }

        /// <summary>
        /// Gets the print error report command.
        /// </summary>
        /// <value>The print error report command.</value>
        public ICommand PrintErrorReportCommand
        {
            get
            {
                return _printErrorReportCommand;
            }
        }

        /// <summary>
        /// Gets the total records.
        /// </summary>
        /// <value>The total records.</value>
        public Int32 TotalRecords
        {
            get
            {
                // While the server has not yet reported a total, the local owner count is used.
                // When there is no list at all, 1 is used, so "Processed 0 of 1" shows rather than
                // "of 0".
                if ((_status?.TotalRecordsCount ?? 0) != 0)
                    return _status.TotalRecordsCount;
                return _ownersToCopy?.Count ?? 1;
            }
        }

        /// <summary>
        /// Gets the processed records.
        /// </summary>
        /// <value>The processed records.</value>
        public Int32 ProcessedRecords
        {
            get
            {
                return _status?.ProcessedRecordCount ?? 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has processing errors.
        /// </summary>
        /// <value><c>true</c> if this instance has processing errors; otherwise, <c>false</c>.</value>
        public bool HasProcessingErrors
        {
            get
            {
                // Errors count only once processing is finished, so partial error lists do not
                // enable printing.
                return ProcessCompleted && CreationErrors.Any();
            }
        }

        /// <summary>
        /// Gets the processing message.
        /// </summary>
        /// <value>The processing message.</value>
        public String ProcessingMessage
        {
            get
            {
                return "Processed " + ProcessedRecords + " of " + TotalRecords + " records";
            }
        }

        /// <summary>
        /// Gets the results message.
        /// </summary>
        /// <value>The results message.</value>
        public String ResultsMessage
        {
            get
            {
                if (!ProcessCompleted)
                    return string.Empty;
                // Success count = processed − failures, e.g. 10 processed with 3 errors gives "7
                // Location Contacts Created, 3 failed."
                return string.Format("{0} Location Contacts Created, {1} failed.", ProcessedRecords - CreationErrors.Count, CreationErrors.Count);
            }
        }

        /// <summary>
        /// Gets the creation errors.
        /// </summary>
        /// <value>The creation errors.</value>
        public ObservableCollection<OwnersToLocationContactsErrorRecord> CreationErrors
        {
            get
            {
                // The status result is expected to be the error list. Any other type, or no
                // status, gives the shared empty list, so callers never see null.
                return this._status?.Result as ObservableCollection<OwnersToLocationContactsErrorRecord> ?? _emptyList;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [process completed].
        /// </summary>
        /// <value><c>true</c> if [process completed]; otherwise, <c>false</c>.</value>
        public bool ProcessCompleted
        {
            get
            {
                // Completion needs both: the server stopped processing and every record is
                // counted. A null status is never complete.
                return _status?.IsProcessing == false && TotalRecords == ProcessedRecords;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [process completed successfully].
        /// </summary>
        /// <value><c>true</c> if [process completed successfully]; otherwise, <c>false</c>.</value>
        public bool ProcessCompletedSuccessfully
        {
            get
            {
                return ProcessCompleted && !CreationErrors.Any();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is loading.
        /// </summary>
        /// <value><c>true</c> if this instance is loading; otherwise, <c>false</c>.</value>
        public bool IsLoading
        {
            get
            {
                return _status?.IsProcessing ?? false;
            }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public ProcessStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                // Every derived property reads _status, so each one must be raised here. Add any
                // new status-based property to this list.
                _status = value;
                OnPropertyChanged("IsLoading");
                OnPropertyChanged("TotalRecords");
                OnPropertyChanged("ProcessedRecords");
                OnPropertyChanged("ProcessingMessage");
                OnPropertyChanged("ResultsMessage");
                OnPropertyChanged("CreationErrors");
                OnPropertyChanged("HasProcessingErrors");
                OnPropertyChanged("ProcessCompleted");
                OnPropertyChanged("ProcessCompletedSuccessfully");
                // Finish depends on ProcessCompleted, so the wizard must re-query it on every
                // status change.
                RaiseCanFinishChanged();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OwnersToLocationContactsErrorsEndViewModel"/> class.
        /// </summary>
        public OwnersToLocationContactsErrorsEndViewModel()
        {
            Name = OwnersToLocationContactsConstants.Title;
            Description = OwnersToLocationContactsConstants.ReviewErrorResults;
            _emptyList = new ObservableCollection<OwnersToLocationContactsErrorRecord>();
            _printErrorReportCommand = new DelegateCommand(DoPrintErrorReport, CanDoPrintErrorReport);

            // The controller receives this page and calls back into OnProcessStart and the Status
            // setter.
            _controller = new ProcessController(this);

        }

        /// <summary>
        /// Called when [process start].
        /// </summary>
        /// <returns>Guid.</returns>
        public Guid OnProcessStart()
        {
            try
            {
                // The server returns a process ID at once, and progress then arrives through
                // Status. GetContactTypeId returns 0 when no type is selected.
                _processId = RemoteObjects.Invoke<IOwnerstoLocationContacts, Guid>(
                    o => o.CopyOwnersToLocationContacts(_ownersToCopy.ToModelCollection(), 
                        FormViewModel.GetContactTypeId(),  
                        AccessManager.UserIDNo));
                return _processId;
            }
            catch (Exception ex)
            {
                ex.Publish();
                ViewModelExtensions.ShowMessageBox(this, Owner, 
                    NORDABEX.UMS.Client.Common.CustomMessage.Get(ex),
					Name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // On failure an empty GUID is returned after the message is shown. What the
                // controller does with it is up to the controller.
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Gets the can move next core.
        /// </summary>
        /// <returns><c>true</c> if this instance can move next; otherwise, <c>false</c>.</returns>
        protected override bool GetCanMoveNextCore()
        {
            return false;
        }

        /// <summary>
        /// Gets the can move back core.
        /// </summary>
        /// <returns><c>true</c> if this instance can move back; otherwise, <c>false</c>.</returns>
        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// Gets the show back button.
        /// </summary>
        /// <returns><c>true</c> if [show back button]; otherwise, <c>false</c>.</returns>
        protected override bool GetShowBackButton()
        {
            return false;
        }

        /// <summary>
        /// Gets the show cancel button.
        /// </summary>
        /// <returns><c>true</c> if [show cancel button]; otherwise, <c>false</c>.</returns>
        protected override bool GetShowCancelButton()
        {
            return false;
        }

        /// <summary>
        /// Gets the can finish core.
        /// </summary>
        /// <returns><c>true</c> if this instance can finish; otherwise, <c>false</c>.</returns>
        protected override bool GetCanFinishCore()
        {
            return ProcessCompleted;
        }

        /// <summary>
        /// Gets the can cancel core.
        /// </summary>
        /// <returns><c>true</c> if this instance can cancel; otherwise, <c>false</c>.</returns>
        protected override bool GetCanCancelCore()
        {
            return false;
        }

        /// <summary>
        /// Called when [activated].
        /// </summary>
        /// <param name="Direction">The direction.</param>
        protected override void OnActivated(MoveDirection Direction)
        {
            // Processing starts only when arriving forward, and Back is disabled on this page, so
            // each visit runs exactly one copy.
            if (Direction != MoveDirection.Next)
                return;
            // The status is cleared first, so results from an earlier run do not show while the
            // new one starts.
            this.Status = null;
            _ownersToCopy = FormViewModel.GetOwnersToCopy();
            // The total falls back to the owner count until the server reports, so it is refreshed
            // right after loading that list.
            OnPropertyChanged("TotalRecords");
            OnPropertyChanged("ProcessingMessage");
            _controller.StartProcess();
        }

        /// <summary>
        /// Called when [deactivated].
        /// </summary>
        /// <param name="Direction">The direction.</param>
        protected override void OnDeactivated(MoveDirection Direction)
        {
        }

        /// <summary>
        /// Validates the move next core.
        /// </summary>
        /// <returns><c>true</c> if this instance validate move next core; otherwise, <c>false</c>.</returns>
        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        /// <summary>
        /// Validates the move back core.
        /// </summary>
        /// <returns><c>true</c> if this instance validate move back core; otherwise, <c>false</c>.</returns>
        protected override bool ValidateMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// Does the print error report.
        /// </summary>
        private void DoPrintErrorReport()
        {
            // The command can run even when its CanExecute state is stale, so the condition is
            // checked again here.
            if (!CanDoPrintErrorReport())
            {
                return;
            }
            PrintReport();
        }

        /// <summary>
        /// Determines whether this instance [can do print error report].
        /// </summary>
        /// <returns><c>true</c> if this instance [can do print error report]; otherwise, <c>false</c>.</returns>
        private bool CanDoPrintErrorReport()
        {
            return HasProcessingErrors;
        }

        /// <summary>
        /// Prints the report.
        /// </summary>
        private void PrintReport()
        {
            // Each error record must carry its owner, location and address. A null anywhere in
            // that chain throws while the report is built.
            var data = CreationErrors.Select(o => 
                    new Client.Common.Utils.FiveStrings(
                        o.OwnerViewRecord.Owner.AccountNo, 
                        o.OwnerViewRecord.Owner.CustomerName,
                        o.OwnerViewRecord.Location.LocationNo, 
                        o.OwnerViewRecord.Location.Address.Address1, 
                        o.ErrorMessage));
            NORDABEX.UMS.Client.Common.Utils.ReportingUtils.ShowGenericFiveColumnReport(
                OwnersToLocationContactsConstants.ErrorReport,
                OwnersToLocationContactsConstants.ColumnHeaderAccountNumber,
                OwnersToLocationContactsConstants.ColumnHeaderOwnersName,
                OwnersToLocationContactsConstants.ColumnHeaderLocationNumber,
                OwnersToLocationContactsConstants.ColumnHeaderLocationAddress,
                OwnersToLocationContactsConstants.ColumnHeaderErrorMessage,
                data, Owner);
        }
    }
}
