/*
 * Runs the wizard page where the user builds a list of report assignments, each a report type,
 * report list and company, that sits between the user-selection page and the error page. Add, Edit
 * and Delete commands work on the shared UserReports collection and the SelectedItem row. Add puts
 * a blank row in the list and opens the same editor dialog that Edit uses. The dialog's choices
 * are copied back into the row only when it closes with a true result and no other row already has
 * that report type and company. Next is enabled only while the list has at least one row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Forms.Wizards.AssignUserReportsWizard;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Views.Reports;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Common;
using Keys = System.Windows.Forms.Keys;


namespace NORDABEX.UMS.Client.ViewModels.Wizards.AssignUserReportsWizard
{
    public class AssignUserReportsWizardSelectReportMappingsPageViewModel : WizardPageViewModel
    {
        #region Fields


        /// <summary>
        /// Shared by every command: rows are added, edited in place and removed here, and its count
        /// decides whether Next is enabled.
        /// </summary>
        private ObservableCollection<UserReportViewModel> _UserReports;

        private UserReportViewModel _selectedItem;

        /// <summary>
        /// False until the user first presses Next, so the page does not show validation state
        /// before then.
        /// </summary>
        private bool _isValidated;

        private readonly DelegateCommand _AddCommand;
        private readonly DelegateCommand _EditCommand;
        private readonly DelegateCommand _DeleteCommand;

        #endregion Fields

        #region Properties

        public ObservableCollection<UserReportViewModel> UserReports
        {
            get
            {
                return _UserReports;
            }
            set
            {

                if (!ReferenceEquals(_UserReports, value))
                {
                    _UserReports = value;
                    OnPropertyChanged(() => UserReports);
                    // A new collection can have a different row count, so the Next button is
                    // checked again.
                    RaiseCanMoveNextChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets SelectedItem.
        /// </summary>
        public UserReportViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                if (!ReferenceEquals(_selectedItem, value))
                {
                    _selectedItem = value;
                    OnPropertyChanged(() => SelectedItem);
                }
            }
        }

        public ICommand AddCommand
        {
            get { return _AddCommand; }
        }

        public ICommand EditCommand
        {
            get { return _EditCommand; }
        }

        public ICommand DeleteCommand
        {
            get { return _DeleteCommand; }
        }

        #endregion Properties

        #region Construction / Destruction / Deserialization / Factory

        public bool IsValidated
        {
            get { return _isValidated; }
            set
            {
                if (_isValidated != value)
                {
                    _isValidated = value;
                    // Every binding is refreshed, not just this one, so any display that depends
                    // on the validated state is redrawn in one step.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        public AssignUserReportsWizardSelectReportMappingsPageViewModel()
            : base()
        {
            Name = ResourceHolder.GetString("AssignUserReportsWizard_SelectReportsTitle");
            Description = ResourceHolder.GetString("AssignUserReportsWizard_SelectReport");

            // The page starts with no rows, so Next is disabled until one assignment is saved.
            _UserReports = new ObservableCollection<UserReportViewModel>();

            // initialize the commands
            _AddCommand = new DelegateCommand(DoAddCommand, CanDoAddCommand);
            _EditCommand = new DelegateCommand(DoEditCommand, CanDoEditCommand);
            _DeleteCommand = new DelegateCommand(DoDeleteCommand, CanDoDeleteCommand);

            _isValidated = false;


        }

        #endregion

        #region Command Methods
        private void DoAddCommand()
        {
            // Kept so the guard still applies if CanDoAddCommand later gets a rule; it returns
            // true today.
            if (!CanDoAddCommand())
                return;

            AddNewUserReportAsignment();
            OnPropertyChanged(() => UserReports);
        }

        private bool CanDoAddCommand()
        {
            //no logic to disable add for now. keep it available no matter what.
            return true;
        }

        private bool CanDoEditCommand()
        {
            // Called here so that each time Edit's state is checked, Next is checked again against
            // the current row count, including rows added or removed by Add and Delete.
            RaiseCanMoveNextChanged();

            // Edit is allowed when the list has rows and one of them is selected.
            return _UserReports.Count > 0
                && SelectedItem != null;
        }

        private void DoEditCommand()
        {
            if (!CanDoEditCommand())
                return;

            EditUserReportAsignment();
            OnPropertyChanged(() => UserReports);
        }

        /// <summary>
        /// Delete follows the same rule as Edit: there must be rows and one of them must be
        /// selected.
        /// </summary>
        private bool CanDoDeleteCommand()
        {
            return _UserReports.Count > 0
                && SelectedItem != null
                ;
        }

        private void DoDeleteCommand()
        {
            if (!CanDoDeleteCommand())
                return;

            UserReports.Remove(SelectedItem);
            OnPropertyChanged(() => UserReports);
        }
        #endregion //      Command Methods

        #region Overrides
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            // Finish stays disabled because this page always hands on to the error page.
            return false;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanMoveNextCore()
        {
            // For example, with 0 rows Next is disabled; with 1 or more it is enabled.
            return _UserReports.Count > 0;
        }
        protected override void OnActivated(MoveDirection Direction)
        {
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
        }
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
        protected override bool ValidateMoveNextCore()
        {
            // Set before the check so the page's errors become visible from the first attempt to
            // move on, whether or not it then succeeds.
            IsValidated = true;
            //if the page has an error, stop processing the Next Requst
            if (!IsValid)
                return false;

            return true;        
        }

        protected override Type GetNextPageModelCore()
        {
            return typeof(AssignUserReportsWizardShowErrorsPageViewModel);
        }

        protected override Type GetBackPageModelCore()
        {
            return typeof(AssignUserReportsWizardSelectUsersPageViewModel);
        }
        #endregion //      Overrides

        #region Helper Methods
        private void AddNewUserReportAsignment()
        {
            // The new row is selected before it is added, because EditUserReportAsignment always
            // works on SelectedItem.
            SelectedItem = new UserReportViewModel();
            UserReports.Add(SelectedItem);

            EditUserReportAsignment();

            // ReportList is set only when the dialog saves, so a null value here means the dialog
            // was cancelled or the entry was rejected, and the empty row is dropped.
            if (SelectedItem.ReportList == null)
            {
                UserReports.Remove(SelectedItem);
            }
        }

        private void EditUserReportAsignment()
        {
            var view = new UserReportWindow();
            // These values are saved before the dialog opens, so a rejected duplicate can put an
            // existing row back as it was.
            var originalReportTypeID = SelectedItem.ReportTypeID;
            var originalReportListID = SelectedItem.ReportListID;
            var originalCompanyID = SelectedItem.CompanyID;
            var controller = new AssignUserReportWizardSelectReportMappingController(view.View, new UmsMessageService(view), new UmsErrorService((Form)null), SelectedItem);
            // Makes the dialog belong to the wizard's owner window.
            view.OwnerForm = Owner;
            controller.UserReport = SelectedItem;
            controller.Initialize();

            // A null dialog result is treated the same as a cancel, and the row is left unchanged.
            if (view.ShowDialog().GetValueOrDefault())
            {
                //if the user already exists in the User Report Asignment, remove it and show a messagebox
                if (UserReports.Where(x => x.ReportTypeID == controller.ViewModel.ReportTypeID && x.CompanyID == controller.ViewModel.CompanyID).Count() > 1)
                {
                    MessageBoxEx.Show(ResourceHolder.GetString("AssignUserReportsWizard_Dupe"), ResourceHolder.GetString("AssignUserReportsWizardTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information, 30000);

                    // A new row is removed; an existing row keeps its earlier values.
                    if (SelectedItem.ReportList == null)
                    {
                        UserReports.Remove(SelectedItem);
                    }
                    else
                    {
                        SelectedItem.ReportTypeID = originalReportTypeID;
                        SelectedItem.ReportListID = originalReportListID;
                        SelectedItem.CompanyID = originalCompanyID;
                    }
                }
                else
                {
                    // Each ID is stored together with its display text, looked up from the
                    // dialog's lists, so the grid shows names that match the chosen IDs.
                    SelectedItem.ReportTypeID = controller.ViewModel.ReportTypeID;
                    SelectedItem.ReportType = controller.ViewModel.ReportLists
                                        .Where(x => x.ReportType.ReportTypeID == controller.ViewModel.ReportTypeID)
                                        .ToList()
                                        .First().ReportType.Description;
                    SelectedItem.ReportListID = controller.ViewModel.ReportListID;
                    // The report list name comes from the entry whose ReportListID matches, not
                    // from the entry used above for the report type.
                    SelectedItem.ReportList = controller.ViewModel.ReportLists
                                        .Where(x => x.ReportListID == controller.ViewModel.ReportListID)
                                        .ToList()
                                        .First().ReportListDesc;
                    SelectedItem.CompanyID = controller.ViewModel.CompanyID;

                    SelectedItem.Company = controller.ViewModel.CompanyList
                                       .Where(x => x.CompanyID == controller.ViewModel.CompanyID)
                                       .ToList()
                                       .First().CompanyName;
                }
            }

            // Raised on every path, including cancel, so the list binding always redraws after the
            // dialog closes.
            OnPropertyChanged(() => UserReports);
        }
        #endregion //      Helper Methods
    }
}
