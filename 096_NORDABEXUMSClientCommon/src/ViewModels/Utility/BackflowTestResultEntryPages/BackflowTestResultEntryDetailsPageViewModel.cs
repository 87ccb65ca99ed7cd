/*
 * Wizard page that builds a backflow test result from the choices made on earlier wizard pages and
 * lets the user edit it. Entering the page going forward throws away any earlier result and builds
 * a new one from the wizard's certificate, testing company, test kit and installation, keeping the
 * test date already chosen. Leaving forward hands the result to the wizard's
 * ActiveBackflowTestResult. Next is enabled once a result exists, but the move is accepted only
 * when both the page and the result are valid. Validation messages stay hidden until the first
 * Next attempt.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages
{
    #region Details Page
    /// <summary>
    /// BackflowTestResultEntryWizard Details Page: edits the backflow result for the selected device.
    /// </summary>
    public class BackflowTestResultEntryDetailsPageViewModel : WizardPageViewModel
    {
        private bool _IsValidating;
        private BackflowTestResultViewModel _ActiveBackflowTestResult;
        /// <summary>
        /// Loaded once in the constructor and kept for the page's lifetime; its first entry becomes
        /// the default outcome of every new result.
        /// </summary>
        private readonly List<TestResultViewModel> _AllTestResults;

        /// <summary>
        /// Local copy of the FormModel
        /// </summary>
        public new BackflowTestResultEntryWizardViewModel FormModel
        {
            get { return base.FormModel as BackflowTestResultEntryWizardViewModel; }
        }

        /// <summary>
        /// The possible test outcomes.
        /// </summary>
        public IEnumerable<TestResultViewModel> AllTestResults
        {
            get { return _AllTestResults; }
        }

        /// <summary>
        /// Gets or sets the result being edited.
        /// </summary>
        public BackflowTestResultViewModel ActiveBackflowTestResult
        {
            get { return _ActiveBackflowTestResult; }
            set
            {
                // Setting the same instance raises nothing; a real change re-raises CanMoveNext,
                // because Next depends on a result being present.
                if (_ActiveBackflowTestResult == value)
                    return;

                _ActiveBackflowTestResult = value;
                OnPropertyChanged(() => ActiveBackflowTestResult);
                RaiseCanMoveNextChanged();
            }
        }

        /// <summary>
        /// Validation messages stay hidden until the user first tries to move next.
        /// </summary>
        public bool IsValidating
        {
            get { return _IsValidating; }
            set
            {
                if (_IsValidating == value)
                    return;

                _IsValidating = value;
                // Only the result held at the moment of the change receives the flag, so its own
                // field messages show or hide together with the page's.
                if (ActiveBackflowTestResult != null)
                    ActiveBackflowTestResult.IsValidating = value;
                OnPropertyChanged(() => IsValidating);
            }
        }

        /// <summary>
        /// A null result makes the page invalid even when the base checks pass.
        /// </summary>
        public override bool IsValid => base.IsValid && ActiveBackflowTestResult != null && ActiveBackflowTestResult.IsValid;

        /// <summary>
        /// Constructor.
        /// </summary>
        public BackflowTestResultEntryDetailsPageViewModel()
        {
            Name = ResourceHolder.GetString("BackflowTestResultEntryWizard_DetailsPage_Title");
            Description = ResourceHolder.GetString("BackflowTestResultEntryWizard_DetailsPage_Description");

            // One remote call during construction; each returned outcome is wrapped in a view
            // model.
            var testResults = RemoteObjects.Invoke((IDeviceUtils r) => r.ListTestResults());
            _AllTestResults = testResults.Select(o => new TestResultViewModel(o)).ToList();
        }

        /// <summary>
        /// Next is enabled as soon as a result exists; whether it is valid is checked only when the
        /// move is attempted, in ValidateMoveNextCore.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return ActiveBackflowTestResult != null;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            // This page never offers Finish.
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            // Entering backward keeps the result exactly as the user left it.
            if (Direction == MoveDirection.Next)
                InitializeTestResult();
        }

        /// <summary>
        /// Builds a new result from the wizard's selections each time the page is entered going
        /// forward, keeping the test date chosen before.
        /// </summary>
        private void InitializeTestResult()
        {
            try
            {
                // The old result is kept only to read its test date, so going back to pick another
                // device and coming forward again keeps the date entered; a first visit gets
                // today.
                var previous = ActiveBackflowTestResult;
                // Both the page and the wizard drop the old result before the new one is built, so
                // if building throws, neither still holds a result tied to the earlier choices.
                ActiveBackflowTestResult = null;
                FormModel.ActiveBackflowTestResult = null;

                var testResult = new BackflowTestResult();
                testResult.Result = new TestingResult();
                // The new result is stamped with the signed-in company from AccessManager.
                testResult.Result.Company = new NORDABEX.UMS.Shared.Models.Company() { CompanyID = AccessManager.CompanyID };
                testResult.Result.TestDate = previous != null ? previous.Result.TestDate : DateTime.Today;

                var newVM = new BackflowTestResultViewModel(testResult);
                // FirstOrDefault gives null when the outcome list is empty.
                newVM.Result.Result = AllTestResults.FirstOrDefault();
                newVM.Result.Certification = FormModel.SelectedCertificate;
                newVM.Result.TestingCompany = FormModel.SelectedTestingCompany;
                // A calibration is set only when testing with a kit and a kit was chosen;
                // otherwise it is left unset.
                if (!FormModel.TestWithoutKit && FormModel.SelectedTestKit != null)
                    newVM.Result.Calibration = FormModel.SelectedTestKit.LastCalibration;
                // The tested device's backflow details are attached only when each link of this
                // chain is present.
                if (FormModel.SelectedInstallation?.InventoryItem?.InventoryItemBackflow != null)
                    newVM.BackflowTested = InventoryItemBackflowViewModel.FromModel(FormModel.SelectedInstallation.InventoryItem.InventoryItemBackflow);

                ActiveBackflowTestResult = newVM;
            }
            finally
            {
                // Runs even if building failed, so Next reflects whether a result now exists; then
                // validation messages are hidden for the new result.
                RaiseCanMoveNextChanged();
                IsValidating = false;
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            // The result is handed to the wizard only on a forward move.
            if (Direction == MoveDirection.Next)
                FormModel.ActiveBackflowTestResult = ActiveBackflowTestResult;
        }

        protected override bool ValidateMoveNextCore()
        {
            // Validation display is turned on before the check, so a failed first attempt reveals
            // the messages.
            IsValidating = true;
            return IsValid;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        protected override Type GetBackPageModelCore()
        {
            return typeof(BackflowTestResultEntryDevicePageViewModel);
        }

        protected override Type GetNextPageModelCore()
        {
            return typeof(BackflowTestResultEntryReviewPageViewModel);
        }
    }
    #endregion
}
