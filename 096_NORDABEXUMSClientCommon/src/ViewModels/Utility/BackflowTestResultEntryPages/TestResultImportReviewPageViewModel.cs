/*
 * Wizard page where imported generic test results are reviewed before the end page. When entered
 * going forward, it takes the parent wizard's result collection and raises change notifications so
 * bound views pick up the tester, company, certificate, test kit and results. It then re-checks
 * whether Next is allowed. The selection properties read straight through to the parent wizard, so
 * they assume the page is hosted by a BackflowTestResultEntryWizardViewModel. Back leads to the
 * import page and Next to the end page.
 */
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.ObjectModel;
using System.Text;

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages
{
    public class TestResultImportReviewPageViewModel : WizardPageViewModel
    {
        #region ---------- Fields ----------
        /// <summary>
        /// Starts as an empty collection rather than null, so Next is already allowed before the
        /// first forward activation.
        /// </summary>
        private ObservableCollection<GenericTestResult> _genericTestResults = new ObservableCollection<GenericTestResult>();
        #endregion

        #region ---------- Properties ----------
        /// <summary>
		/// Returns the parent wizard
		/// </summary>
		public BackflowTestResultEntryWizardViewModel FormModel => base.FormModel as BackflowTestResultEntryWizardViewModel;

        /// <summary>
		/// Returns the tester selected on the device entry page
		/// </summary>
		public TesterViewModel SelectedTester => FormModel.SelectedTester;

        /// <summary>
        /// Returns the Testing Company selected on the device entry page
        /// </summary>
        public TestingCompanyViewModel SelectedTestingCompany => FormModel.SelectedTestingCompany;

        /// <summary>
        /// Returns the certificate selected on the data entry page
        /// </summary>
        public CertificateViewModel SelectedCertificate => FormModel.SelectedCertificate;

        /// <summary>
        /// Returns the test kit selected on the data entry page
        /// </summary>
        public TestKitViewModel SelectedTestKit => FormModel.SelectedTestKit;

        public ObservableCollection<GenericTestResult> GenericTestResults
        {
            get
            {
                return _genericTestResults;
            }

            set
            {
                _genericTestResults = value;
                // Only a new collection reference raises this; adding or removing items is
                // reported by the ObservableCollection itself.
                OnPropertyChanged(nameof(GenericTestResults));
            }
        }
        #endregion

        #region ---------- Construction ----------
        /// <summary>
        /// Creates a new instance of this class
        /// </summary>
        public TestResultImportReviewPageViewModel()
        {
            Name = ResourceHolder.GetString("BackflowTestResultEntryWizard_ReviewPage_Title");
            Description = ResourceHolder.GetString("BackflowTestResultEntryWizard_ReviewPage_Description");
        }
        #endregion

        #region ---------- Validation ----------
        /// <summary>
        /// An empty collection still allows Next; only a null collection from the wizard blocks it.
        /// </summary>
        protected override bool GetCanMoveNextCore() => GenericTestResults != null;
        protected override bool GetCanMoveBackCore() => true;
        protected override bool GetCanFinishCore() => true;
        protected override bool GetCanCancelCore() => true;
        protected override bool ValidateMoveNextCore() => true;
        protected override bool ValidateMoveBackCore() => true;
        #endregion

        #region ---------- Entering/Exiting Methods ----------
        protected override void OnActivated(MoveDirection Direction)
        {
            // Only forward entry reloads data; returning from the end page keeps whatever
            // collection the page already holds.
            if (Direction == MoveDirection.Forward)
            {
                // Stores the wizard's own collection object, so both the wizard and this page see
                // the same items.
                GenericTestResults = FormModel.GenericTestResults;

                RaiseEntryEvents();
            }
        }

        /// <summary>
        /// Raises events required when a device loads/reloads
        /// </summary>
        void RaiseEntryEvents()
        {
            OnPropertyChanged(() => SelectedTester);
            OnPropertyChanged(() => SelectedTestingCompany);
            OnPropertyChanged(() => SelectedCertificate);
            OnPropertyChanged(() => SelectedTestKit);
            OnPropertyChanged(() => GenericTestResults);
            // Required because GetCanMoveNextCore depends on GenericTestResults, which may have
            // just changed to or from null.
            RaiseCanMoveNextChanged();
        }

        /// <summary>
        /// Leaving the page in either direction needs no cleanup.
        /// </summary>
        protected override void OnDeactivated(MoveDirection Direction)
        {
        }
        #endregion

        #region ---------- Navigation ----------
        protected override Type GetBackPageModelCore()
        {
            return typeof(TestResultImportPageViewModel);
        }

        protected override Type GetNextPageModelCore()
        {
            return typeof(BackflowTestResultEntryEndPageViewModel);
        }

        /// <summary>
        /// Builds a fresh collection on each call, wrapping results in their enumeration order, so
        /// three results yield three view models; a null source yields an empty collection rather
        /// than null.
        /// </summary>
        public ModelCollection<GenericTestResultViewModel> GetGenericTestResultViewModels()
        {
            var genericTestResultViewModels = new ModelCollection<GenericTestResultViewModel>();
            if (GenericTestResults != null)
            {
                foreach (var gk in GenericTestResults)
                    genericTestResultViewModels.Add(new GenericTestResultViewModel(gk));
            }
            return genericTestResultViewModels;
        }
        #endregion
    }
}
