/*
 * Shows the outcome as the last page of the mass-add wizard. On activation it reads
 * FormModel.ProcessErrors: a null or empty list counts as success, and anything else starts a
 * background job that turns each error into a five-column row. While that job runs,
 * IsProcessingReport keeps Finish unavailable until OnReportGenerated stores the rows and clears
 * the flag. Back, Cancel and Next are all disabled or hidden, so the page is left through Finish
 * or, after a failed run, through the retry command that jumps to the review page.
 */
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Models;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;
using NORDABEX.UMS.SDK.Common.Utils;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels
{
    internal class MassAddCompletePageViewModel : WizardPageViewModel<MassAddFormViewModel>
    {
        #region "Private Members"

        private bool _processSucceeded;
        private bool _isProcessingReport;
        private bool _isLoaded;
        private ObservableCollection<FiveStrings> _errors;

        #endregion

        #region "Commands"

        public DelegateCommand PrintErrorReportCommand { get; private set; }
        public DelegateCommand RetryProcessCommand { get; private set; }

        #endregion

        #region "Public properties"

        /// <summary>
        /// The setter also raises CanFinish because GetCanFinishCore reads this flag.
        /// </summary>
        public bool IsLoaded
        {
            get { return _isLoaded; }
            set
            {
                if (_isLoaded == value)
                {
                    return;
                }
                _isLoaded = value;
                OnPropertyChanged("IsLoaded");
                OnPropertyChanged("CanFinish");
            }
        }

        public string PreviewErrorReportString => MassAddDocumentsNotesContactsResources.PreviewErrorReport;
        public string GeneratingErrorReportString => MassAddDocumentsNotesContactsResources.GeneratingErrorReport;
        public string RetryProcessString => MassAddDocumentsNotesContactsResources.RetryProcess;

        public ObservableCollection<FiveStrings> Errors
        {
            get { return _errors; }
            set
            {
                if (_errors == value)
                {
                    return;
                }
                _errors = value;
                OnPropertyChanged("Errors");
            }
        }

        public bool ProcessSucceeded
        {
            get { return _processSucceeded; }
            set
            {
                if (_processSucceeded == value)
                {
                    return;
                }
                _processSucceeded = value;
                OnPropertyChanged("ProcessSucceeded");
            }
        }

        /// <summary>
        /// The setter also raises CanFinish because a running report blocks finishing.
        /// </summary>
        public bool IsProcessingReport
        {
            get { return _isProcessingReport; }
            set
            {
                if (_isProcessingReport == value)
                {
                    return;
                }
                _isProcessingReport = value;
                OnPropertyChanged("IsProcessingReport");
                OnPropertyChanged("CanFinish");
            }
        }
        #endregion


        public MassAddCompletePageViewModel()
        {
            Name = MassAddDocumentsNotesContactsResources.CompletedPageTitle;
            // Both commands can execute only after a failed run, because a true ProcessSucceeded
            // disables them.
            PrintErrorReportCommand = new DelegateCommand(DoPrintErrorReport, () => !ProcessSucceeded);
            // Retry goes straight to the review page through FormModel, since this page disables
            // ordinary back navigation.
            RetryProcessCommand = new DelegateCommand(() => { FormModel.MoveToPage(typeof(MassAddReviewPageViewModel)); }, () => !ProcessSucceeded);
        }

        #region "WizardPageViewModel overrides"

        protected override bool GetCanCancelCore()
        {
            return false;
        }
        protected override bool GetCanFinishCore()
        {
            // For example, after a failed run Finish stays unavailable until the report worker
            // completes, even though IsLoaded is already true.
            return _isLoaded && !_isProcessingReport;
        }

        protected override bool GetCanMoveBackCore()
        {
            return false;
        }
        protected override bool GetCanMoveNextCore()
        {
            return false;
        }
        protected override bool GetShowBackButton()
        {
            return false;
        }
        protected override bool GetShowCancelButton()
        {
            return false;
        }
        protected override PageVisibilityOverride GetShowNextButtonOverride()
        {
            return PageVisibilityOverride.Hidden;
        }

        protected override void OnActivated(MoveDirection direction)
        {
            List<MassAddDocumentsNotesContactsProcessErrorDto> processErrors = FormModel.ProcessErrors;
            // Suppose the run left three errors: the error description is shown, success is set to
            // false, and the report flag is raised before the worker starts, so Finish is blocked
            // from the first moment.
            if (processErrors != null && processErrors.Any())
            {
                Description = MassAddDocumentsNotesContactsResources.CompletedPageErrorDescription;
                ProcessSucceeded = false;
                IsProcessingReport = true;
                FormModel.DoBackgroundWork(GenerateReport, OnReportGenerated, null);
            }
            else
            {
                Description = MassAddDocumentsNotesContactsResources.CompletedPageSuccessDescription;
                ProcessSucceeded = true;
            }
            // IsLoaded is set last, after the outcome and report state are in place.
            IsLoaded = true;
        }

        protected override void OnDeactivated(MoveDirection direction)
        {
            // Clearing the flag makes both finishing and moving next fail until the page is
            // activated again.
            IsLoaded = false;
        }

        protected override bool ValidateMoveBackCore()
        {
            return false;
        }
        protected override bool ValidateMoveNextCore()
        {
            // Moving next is accepted only on a loaded page after a failed run whose report has
            // finished.
            return _isLoaded && !_processSucceeded && !_isProcessingReport;
        }
        #endregion


        private void GenerateReport(DoWorkEventArgs e)
        {
            // This runs in the background work and hands its rows back through e.Result. Each row
            // holds account number, location number, the type's entry from DescriptiveEnum, item
            // description and message, in that order.
            e.Result = FormModel.ProcessErrors
                .Select(error => new FiveStrings(error.CustomerLocation.AccountNo, error.CustomerLocation.LocationNo, DescriptiveEnum<MassAddDocumentsNotesContactsType>.Entries[error.ErrorType], error.ItemDescription, error.ErrorMessage))
                .ToObservableCollection();
        }

        private void OnReportGenerated(RunWorkerCompletedEventArgs e)
        {
            // The `as` cast leaves Errors null if the result is not this collection type. The
            // report flag is cleared either way, so Finish becomes available again.
            Errors = e.Result as ObservableCollection<FiveStrings>;
            IsProcessingReport = false;
        }

        private void DoPrintErrorReport()
        {
            // Nothing is printed while the list is null or empty.
            if (Errors == null || !Errors.Any())
            {
                return;
            }
            // The five column headers are given in the same order as the FiveStrings values built
            // in GenerateReport.
            ReportingUtils.ShowGenericFiveColumnReport(MassAddDocumentsNotesContactsResources.ErrorReportTitle, MassAddDocumentsNotesContactsResources.AccountNo, MassAddDocumentsNotesContactsResources.LocationNo, MassAddDocumentsNotesContactsResources.ProcessType, MassAddDocumentsNotesContactsResources.ItemDescription, MassAddDocumentsNotesContactsResources.ErrorMessage, Errors, Owner);
        }
    }
}
