/*
 * Final review page that shows the tester, company, certificate, kit and result gathered by the
 * earlier pages, all read live from FormModel. Pressing Next sends the result to the server
 * through IDevice.PersistTestResult. On any exception it shows a message box and returns false, so
 * the user stays on this page. Otherwise the wizard moves to the end page.
 */
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using System;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages
{
    public class TestResultEntryReviewPageViewModel : WizardPageViewModel
    {
        public BackflowTestResultEntryWizardViewModel FormModel => base.FormModel as BackflowTestResultEntryWizardViewModel;
        /// <summary>
        /// These properties store nothing, so their change events are raised by RaiseEntryEvents
        /// when the page opens.
        /// </summary>
        public TesterViewModel SelectedTester => FormModel.SelectedTester;
        public TestingCompanyViewModel SelectedTestingCompany => FormModel.SelectedTestingCompany;
        public CertificateViewModel SelectedCertificate => FormModel.SelectedCertificate;
        public TestKitViewModel SelectedTestKit => FormModel.SelectedTestKit;
        /// <summary>
        /// Hides the base member; its value is whatever the details page stored in FormModel when
        /// leaving forward.
        /// </summary>
        public new GenericTestResultViewModel ActiveTestResult => FormModel.ActiveTestResult;

        public TestResultEntryReviewPageViewModel()
        {
            Name = ResourceHolder.GetString("BackflowTestResultEntryWizard_ReviewPage_Title");
            Description = ResourceHolder.GetString("BackflowTestResultEntryWizard_ReviewPage_Description");
        }

        // Can move next as long as there's loaded data in the form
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

        /// <summary>
        /// Saving happens here, before navigation, so the end page is reached only after a
        /// successful save. A FacadeException gets a message built from it directly; any other
        /// exception is reported as critical. Both use the page Name as the title.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            try
            {
                RemoteObjects.Invoke((IDevice r) =>
                    r.PersistTestResult(ActiveTestResult.Model)
                );
            }
            catch (ExceptionManager.FacadeException ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex, ErrorType.Critical), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Only forward arrivals refresh the bindings; coming back from the end page does not.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Next)
                RaiseEntryEvents();
        }

        private void RaiseEntryEvents()
        {
            OnPropertyChanged(() => SelectedTester);
            OnPropertyChanged(() => SelectedTestingCompany);
            OnPropertyChanged(() => SelectedCertificate);
            OnPropertyChanged(() => SelectedTestKit);
            OnPropertyChanged(() => ActiveTestResult);
            // Next depends on ActiveTestResult, which may have changed since the page last showed,
            // so it is re-evaluated too.
            RaiseCanMoveNextChanged();
        }

        /// <summary>
        /// Nothing is written back to FormModel; this page only reads and saves.
        /// </summary>
        protected override void OnDeactivated(MoveDirection Direction)
        {
        }

        protected override Type GetBackPageModelCore()
        {
            return typeof(TestResultEntryDetailsPageViewModel);
        }

        /// <summary>
        /// Back returns to the details page; Next leads to the end page.
        /// </summary>
        protected override Type GetNextPageModelCore()
        {
            return typeof(BackflowTestResultEntryEndPageViewModel);
        }
    }
}
