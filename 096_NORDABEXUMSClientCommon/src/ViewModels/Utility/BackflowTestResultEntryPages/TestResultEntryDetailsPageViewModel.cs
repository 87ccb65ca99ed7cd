/*
 * Builds the test result being entered and checks its test date. Each forward arrival creates a
 * new GenericTestResultViewModel filled from earlier wizard choices: the certificate, the testing
 * company, the kit's last calibration and the installation's inventory item with any transmitter.
 * Its default result is the first entry of a list loaded from the server when the page is
 * constructed. TestDate is checked by attributes against kit calibration and certificate expiry,
 * but errors are hidden until IsValidating is switched on by pressing Next. On a forward exit,
 * ActiveTestResult is handed to FormModel, where the review page reads it.
 */
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Attributes;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.SDK.Common.Utils.Extensions.ILists;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages
{
    public class TestResultEntryDetailsPageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// Controls whether the indexer reports validation errors or returns an empty string.
        /// </summary>
        private bool _IsValidating;
        private GenericTestResultViewModel _ActiveTestResult;
        private DateTime _TestDate;
        /// <summary>
        /// Filled once in the constructor and never reloaded while this page instance lives.
        /// </summary>
        private readonly SyncObservableCollection<TestResultViewModel> _AllTestResults;

        public BackflowTestResultEntryWizardViewModel FormModel => base.FormModel as BackflowTestResultEntryWizardViewModel;

        public TesterViewModel SelectedTester => FormModel.SelectedTester;
        public CertificateViewModel SelectedCertificate => FormModel.SelectedCertificate;
        /// <summary>
        /// When TestWithoutKit is set this is null even if FormModel holds a kit, so
        /// HasSelectedTestKit is false and no calibration is attached to the result.
        /// </summary>
        public TestKitViewModel SelectedTestKit => TestWithoutKit ? null : FormModel.SelectedTestKit;
        public bool HasSelectedTestKit => SelectedTestKit != null;
        public InstallationViewModel SelectedInstallation => FormModel.SelectedInstallation;
        public TestingCompanyViewModel SelectedTestingCompany => FormModel.SelectedTestingCompany;

        public bool IsTestKitRequired => FormModel.IsTestKitRequired;
        public bool IsActiveCertRequired => FormModel.IsActiveCertRequired;
        public int TestKitRecalibrationMonths => FormModel.TestKitRecalibrationMonths;
        public bool TestWithoutKit => FormModel.TestWithoutKit;
        /// <summary>
        /// Always true without a kit, and false when no kit is selected. Otherwise it takes the
        /// latest calibration on or before TestDate, and is false if there is none. It is true if
        /// TestKitRecalibrationMonths is zero or less. Otherwise it is true while the calibration
        /// date plus that many months is at or after TestDate: with 12 months, a test 11 months
        /// after calibration passes and one 13 months after fails.
        /// </summary>
        public bool IsTestDateCalibrated =>
            TestWithoutKit ? true :
            HasSelectedTestKit ?
                SelectedTestKit.Calibrations.Where(o => o.CalibrationDate <= TestDate)
                .OrderByDescending(o => o.CalibrationDate).FirstOrDefault() is CalibrationViewModel calibration
                    ? TestKitRecalibrationMonths <= 0 ? true :
                        calibration.CalibrationDate.AddMonths(TestKitRecalibrationMonths) >= TestDate
                    : false
                : false;

        /// <summary>
        /// MaxValue when no active certificate is required or none is selected, so the maximum-date
        /// attribute on TestDate cannot fail in those cases.
        /// </summary>
        public DateTime SelectedCertificateExpirationDate => !IsActiveCertRequired || SelectedCertificate == null ? DateTime.MaxValue : SelectedCertificate.ExpirationDate;

        public IEnumerable<TestResultViewModel> AllTestResults => _AllTestResults;

        /// <summary>
        /// Hides the base member with the specific type. The setter also raises
        /// HasActiveTestResult, which is derived from it.
        /// </summary>
        public new GenericTestResultViewModel ActiveTestResult
        {
            get { return _ActiveTestResult; }
            set
            {
                if (_ActiveTestResult == value) return;
                _ActiveTestResult = value;
                OnPropertyChanged(() => ActiveTestResult);
                OnPropertyChanged(() => HasActiveTestResult);
            }
        }
        public bool HasActiveTestResult => ActiveTestResult != null;

        /// <summary>
        /// TestDate is valid only when IsTestDateCalibrated is true and the date does not exceed
        /// SelectedCertificateExpirationDate; nameof keeps the attribute targets tied to these
        /// properties.
        /// </summary>
        [NordabexIsTrueProperty(nameof(IsTestDateCalibrated), ClientExceptionName.TesterTestDateNotCalibrated)]
        [NordabexDateMaximumProperty(nameof(SelectedCertificateExpirationDate), ClientExceptionName.TesterActiveCertificateExpired)]
        public DateTime TestDate
        {
            get { return _TestDate; }
            set
            {
                if (_TestDate == value) return;
                _TestDate = value;
                // Keeps the result's own date in step with the page; skipped while no result
                // exists.
                if (ActiveTestResult != null)
                    ActiveTestResult.Result.TestDate = value;
                OnPropertyChanged(() => TestDate);
                // IsTestDateCalibrated is computed from TestDate and has no field of its own, so
                // it is notified here.
                OnPropertyChanged(() => IsTestDateCalibrated);
            }
        }

        public bool IsValidating
        {
            get { return _IsValidating; }
            set
            {
                if (_IsValidating == value) return;
                _IsValidating = value;
                // Every property is re-announced so bound views query the indexer again and show
                // or hide errors at once.
                NotifyAllPropertiesChanged();
            }
        }

        /// <summary>
        /// An empty string means no error, so nothing is flagged until validation is switched on.
        /// </summary>
        public override string this[string columnName]
            => IsValidating ? base[columnName] : string.Empty;

        /// <summary>
        /// The page is valid only if its own rules pass and an active result exists and reports
        /// itself valid.
        /// </summary>
        public override bool IsValid => base.IsValid && HasActiveTestResult && ActiveTestResult.IsValid;

        public TestResultEntryDetailsPageViewModel()
        {
            Name = ResourceHolder.GetString("InventoryItemTestResultEntryWizard_DetailsPage_Title");
            Description = ResourceHolder.GetString("InventoryItemTestResultEntryWizard_DetailsPage_Description");

            _AllTestResults = new SyncObservableCollection<TestResultViewModel>();

            // Synchronous remote call during construction; an exception from it propagates out of
            // the constructor.
            var testResults = RemoteObjects.Invoke((IDeviceUtils r) => r.ListTestResults());
            _AllTestResults.AddRange(
                testResults.Select(o => new TestResultViewModel(o))
                );
        }

        protected override bool GetCanMoveNextCore()
        {
            return ActiveTestResult != null;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return true;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override bool ValidateMoveNextCore()
        {
            // Turns on error display for both the page and the result before checking, so the
            // first Next press reveals every problem. ActiveTestResult must be set here, the same
            // condition GetCanMoveNextCore checks.
            IsValidating = true;
            ActiveTestResult.IsValidating = true;
            if (!IsValid) return false;
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Only forward arrivals start a new result; returning from the review page keeps what was
        /// entered.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Next)
            {
                InitializeTestResult();
                // The pass-through properties read FormModel directly and raise no events of their
                // own, so the view is told about them here.
                RaisePreviousVMEvents();
            }
        }

        private void InitializeTestResult()
        {
            try
            {
                // The old result is kept only for its test date, so returning through an earlier
                // page keeps the date the user entered instead of resetting it to today.
                var previousTestResultVM = ActiveTestResult;
                ActiveTestResult = null;
                FormModel.ActiveTestResult = null;

                var testResult = new GenericTestResult();
                testResult.Result = new TestingResult();
                testResult.Result.Company = new NORDABEX.UMS.Shared.Models.Company() { CompanyID = AccessManager.CompanyID };

                if (previousTestResultVM != null)
                    testResult.Result.TestDate = previousTestResultVM.Result.TestDate;
                else
                    testResult.Result.TestDate = DateTime.Today;

                var newTestResultVM = new GenericTestResultViewModel(testResult);
                using (newTestResultVM.DeferUpdate())
                {
                    // The first listed result is the default; null if the server returned none.
                    newTestResultVM.Result.Result = AllTestResults.FirstOrDefault();
                    newTestResultVM.Result.Certification = SelectedCertificate;
                    newTestResultVM.Result.TestingCompany = SelectedTestingCompany;
                    if (HasSelectedTestKit)
                        newTestResultVM.Result.Calibration = SelectedTestKit.LastCalibration;
                    if (SelectedInstallation != null)
                    {
                        // This branch changes the shared installation's inventory item: after it
                        // the item no longer holds its transmitter, so a later pass through this
                        // method takes the else branch.
                        if (SelectedInstallation.IsTransmitter && SelectedInstallation.InventoryItem.InventoryItemTransmitter != null)
                        {
                            var transmitterVM = new InventoryItemTransmitterViewModel(SelectedInstallation.InventoryItem.InventoryItemTransmitter);
                            // Detach the transmitter from the inventory item

                            SelectedInstallation.InventoryItem.InventoryItemTransmitter = null;
                            newTestResultVM.ItemTested = new InventoryItemViewModel(SelectedInstallation.InventoryItem);
                            newTestResultVM.ItemTested.InventoryItemTransmitter = transmitterVM;
                        }
                        else
                        {
                            newTestResultVM.ItemTested = new InventoryItemViewModel(SelectedInstallation.InventoryItem);
                        }
                    }
                    // Custom fields are loaded only when an installation is selected.
                    if (SelectedInstallation != null)
                        newTestResultVM.CustomFields = RemoteObjects.Invoke((IAdministration r) => r.ListCustomFieldLinksForInventoryItemType(null, CustomFieldTableType.InventoryItem, FormModel.SelectedInstallation.InventoryItem.InventoryItemType.InventoryItemTypeID));
                }

                // Set while ActiveTestResult is still null, so the setter does not write into a
                // result; the new one already carries this date.
                TestDate = newTestResultVM.Result.TestDate;
                ActiveTestResult = newTestResultVM;
            }
            finally
            {
                // Runs even if building the result throws, so Next is re-evaluated and errors are
                // hidden again for the fresh result.
                RaiseCanMoveNextChanged();
                IsValidating = false;
            }
        }

        /// <summary>
        /// The review page reads the result from FormModel, so it is published only when moving
        /// forward.
        /// </summary>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Next)
                FormModel.ActiveTestResult = ActiveTestResult;
        }

        private void RaisePreviousVMEvents()
        {
            OnPropertyChanged(() => SelectedTester);
            OnPropertyChanged(() => SelectedCertificate);
            OnPropertyChanged(() => SelectedCertificateExpirationDate);
            OnPropertyChanged(() => TestWithoutKit);
            OnPropertyChanged(() => SelectedTestKit);
            OnPropertyChanged(() => HasSelectedTestKit);
        }

        /// <summary>
        /// Back leads to the device page and Next to the review page, whatever was entered.
        /// </summary>
        protected override Type GetBackPageModelCore()
        {
            return typeof(BackflowTestResultEntryDevicePageViewModel);
        }

        protected override Type GetNextPageModelCore()
        {
            return typeof(TestResultEntryReviewPageViewModel);
        }
    }
}
