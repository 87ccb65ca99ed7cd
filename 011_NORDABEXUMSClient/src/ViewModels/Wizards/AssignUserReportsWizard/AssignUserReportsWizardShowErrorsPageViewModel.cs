/*
 * Final page of a wizard that assigns reports to users. When reached moving forward, it saves one
 * user-report record for each selected user and each report mapping from the two preceding pages.
 * It collects the failures for each record and lets the user print them as a five-column report.
 * The busy state is set while saving, and the finish and back states are refreshed both before and
 * after. The page allows only Finish: cancel, back and next are hidden or refused.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.AssignUserReportsWizard
{
    internal class AssignUserReportsWizardShowErrorsPageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// A counter rather than a flag: IsProcessing is true while it is above zero, so each true
        /// must be matched by a false.
        /// </summary>
        private int _isProcessing;
        private readonly ObservableCollection<AssignUserReportsWizardErrorRecord> _errorRecords;
        private bool _isValidated;
        private readonly DelegateCommand _PrintErrorReportCommand;
        private string _resultsMessage;

        public ICommand PrintErrorReportCommand => _PrintErrorReportCommand;

        public bool IsValidated
        {
            get => _isValidated;
            set
            {
                if (_isValidated == value)
                    return;
                _isValidated = value;
                // Notifies every property, not only IsValidated.
                NotifyAllPropertiesChanged();
            }
        }

        public bool HasAssignmentErrors
        {
            get
            {
                // ReSharper disable once SimplifyConditionalTernaryExpression
                return ErrorRecords != null && ErrorRecords.Count > 0 ? true : false;
            }
        }

        public ObservableCollection<AssignUserReportsWizardErrorRecord> ErrorRecords => _errorRecords;

        public string ResultsMessage
        {
            get => _resultsMessage;
            set
            {
                if (_resultsMessage == value)
                    return;

                _resultsMessage = value;
                OnPropertyChanged(() => ResultsMessage);
            }
        }

        public bool IsProcessing
        {
            get => _isProcessing > 0;
            set
            {
                // Interlocked keeps the counter consistent if several threads set this at the same
                // time.
                if (value)
                    System.Threading.Interlocked.Increment(ref _isProcessing);
                else
                    System.Threading.Interlocked.Decrement(ref _isProcessing);

                OnPropertyChanged(() => IsProcessing);
            }
        }

        public AssignUserReportsWizardShowErrorsPageViewModel()
        {
            Name = ResourceHolder.GetString("AssignUserReportsWizard_ShowErrorsTitle");
            Description = ResourceHolder.GetString("AssignUserReportsWizard_ShowErrors");
            // The print command is enabled only while there are error records.
            _PrintErrorReportCommand = new DelegateCommand(DoPrintErrorReport, CanDoPrintErrorReport);
            _errorRecords = new ObservableCollection<AssignUserReportsWizardErrorRecord>();
            _isValidated = false;
        }

        /// <summary>
        /// Cancel and back buttons are hidden on this results page.
        /// </summary>
        protected override bool GetShowCancelButton()
        {
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            return true;
        }

        protected override bool GetShowBackButton()
        {
            return false;
        }

        private void DoPrintErrorReport()
        {
            // Repeats the check because the command may be executed without consulting CanExecute.
            if (!CanDoPrintErrorReport())
                return;

            ShowErrorRecordsMessage();
        }

        private bool CanDoPrintErrorReport()
        {
            return HasAssignmentErrors;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Forward:
                    // Saving starts on forward arrival, so each forward move onto this page saves
                    // the assignments again. Backward or finish activation does nothing.
                    SaveAssignments();
                    break;
                case MoveDirection.Backward:
                case MoveDirection.Finish:
                    break;
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Forward:
                    break;
                case MoveDirection.Backward:
                    break;
                case MoveDirection.Finish:
                    break;
            }
        }

        protected override Type GetBackPageModelCore()
        {
            return typeof(AssignUserReportsWizardSelectReportMappingsPageViewModel);
        }

        private void SaveAssignments()
        {
            // Clears earlier results so that a repeat run lists only its own failures.
            ErrorRecords.Clear();
            ResultsMessage = string.Empty;
            IsProcessing = true;
            RaiseCanFinishChanged();
            RaiseCanMoveBackChanged();

            try
            {
                // The page two steps back is cast to the user selection page, and the page just
                // before this one to the report mappings page. Any other page order makes the cast
                // throw, which lands in the outer catch.
                foreach (Common.SelectableUserViewModel user in ((AssignUserReportsWizardSelectUsersPageViewModel)PreviousViewModel.PreviousViewModel).SelectedUsers)
                {
                    foreach (Common.Information.UserReportViewModel report in ((AssignUserReportsWizardSelectReportMappingsPageViewModel)PreviousViewModel).UserReports)
                    {
                        // Example: three users and two reports give six save calls, each for a
                        // separate record.
                        UserReport userAssignment = new UserReport { UserIdNo = user.UserIDNo, ReportListID = report.ReportListID, CompanyID = report.CompanyID };

                        try
                        {
                            userAssignment.UserReportID = RemoteObjects.Invoke<ICommonUtils, int>(objCommonUtils => objCommonUtils.SaveUserReport(userAssignment));
                        }
                        catch (ExceptionManager.FacadeException ex)
                        {
                            // A FacadeException fails only this pair. It is recorded with the
                            // user, report type, company and message, and the loop goes on.
                            _errorRecords.Add(new AssignUserReportsWizardErrorRecord(user, report.ReportType, report.Company, ex.Message));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception stops the remaining pairs. Pairs already processed are not
                // undone here, and the error is shown in a message box.
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs whether or not saving failed, clearing the busy state and refreshing
                // finish, back and the properties that depend on the errors.
                ResultsMessage = string.Empty;
                IsProcessing = false;
                RaiseCanFinishChanged();
                RaiseCanMoveBackChanged();
                OnPropertyChanged(() => ErrorRecords);
                OnPropertyChanged(() => HasAssignmentErrors);
            }
        }

        public void ShowErrorRecordsMessage()
        {
            ObservableCollection<AssignUserReportsWizardErrorRecord> errorRecords = ErrorRecords;

            // Nothing is shown when there were no failures.
            if (errorRecords.Count == 0)
                return;

            ReportingUtils.ShowGenericFiveColumnReport(
                ResourceHolder.GetString("AssignUserReportErrors"),
                ResourceHolder.GetString("UserFirstName"),
                ResourceHolder.GetString("UserLastName"),
                ResourceHolder.GetString("cboReportType"),
                ResourceHolder.GetString("CompanyName"),
                ResourceHolder.GetString("ErrorMessage"),
                errorRecords.Select(t => new FiveStrings(t.AssignedUser.FirstName, t.AssignedUser.LastName, t.ReportType, t.Company, t.ErrorMessage)),
                Owner);
        }


        /// <summary>
        /// Next, back and cancel are all refused, and both validation hooks return false, so Finish
        /// is the only way out.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return false;
        }

        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return false;
        }

        protected override bool ValidateMoveNextCore()
        {
            return false;
        }

        protected override bool ValidateMoveBackCore()
        {

            return false;
        }
    }
}
