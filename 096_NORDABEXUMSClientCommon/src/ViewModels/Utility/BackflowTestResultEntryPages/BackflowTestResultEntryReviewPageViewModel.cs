using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Client;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;
namespace NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages
{
    #region Review Page
    /// <summary>
    /// View Model for the Review Page of the testResult Entry Wizard
    /// </summary>
    public class BackflowTestResultEntryReviewPageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// Wizard model
        /// Local Host Page property
        /// </summary>
        public new BackflowTestResultEntryWizardViewModel FormModel
        {
            get { return base.FormModel as BackflowTestResultEntryWizardViewModel; }
        }

        /// <summary>
        /// Local Wizard Review page Tester ViewModel property
        /// </summary>
        public TesterViewModel SelectedTester
        {
            get { return FormModel.SelectedTester; }
        }

        /// <summary>
        /// Local Wizard Review page Testing Company ViewModel property
        /// </summary>
        public TestingCompanyViewModel SelectedTestingCompany
        {
            get { return FormModel.SelectedTestingCompany; }
        }

        /// <summary>
        /// Local Wizard review page certificate view model property
        /// </summary>
        public CertificateViewModel SelectedCertificate
        {
            get { return FormModel.SelectedCertificate; }
        }

        /// <summary>
        /// Local Wizard review page TestKit View Model Property
        /// </summary>
        public TestKitViewModel SelectedTestKit
        {
            get { return FormModel.SelectedTestKit; }
        }

        /// <summary>
        /// Local Wizard review page BackflowTestResultViewModel Property
        /// </summary>
        public BackflowTestResultViewModel ActiveBackflowTestResult
        {
            get { return FormModel.ActiveBackflowTestResult; }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public BackflowTestResultEntryReviewPageViewModel()
        {
            Name = ResourceHolder.GetString("BackflowTestResultEntryWizard_ReviewPage_Title");
            Description = ResourceHolder.GetString("BackflowTestResultEntryWizard_ReviewPage_Description");
        }

        /// <summary>
        /// Whether the wizard can move to the next page.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            // Moving next persists this result in ValidateMoveNextCore, so there must be one to
            // save.
            return ActiveBackflowTestResult != null;
        }

        /// <summary>
        /// Whether the wizard can move to the back page.
        /// </summary>
        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Whether this page can finish the wizard.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            return true;
        }

        /// <summary>
        /// Whether this page can be canceled.
        /// </summary>
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Validates the next command, returns true if it can move next.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateMoveNextCore()
        {
            try
            {
                // Saving happens here, so the end page is reached only after a successful persist;
                // any failure shows a message and keeps the user on this page.
                RemoteObjects.Invoke<IDevice>(r => r.PersistBackflowTestResult(ActiveBackflowTestResult.Model));
            }
            catch (FacadeException e)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(e), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception e)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(e), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates the back command, returns true if it can move back.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Handles this page being activated.
        /// </summary>
        /// <param name="Direction">The direction the page is being activated.</param>
        protected override void OnActivated(MoveDirection Direction)
        {
            // Values come from the wizard model set on earlier pages, so they are re-announced
            // only when arriving forward; returning from later pages leaves them as they were.
            if (Direction == MoveDirection.Next)
                RaiseEntryEvents();
        }

        /// <summary>
        /// Raises the events for the testResult entry that represent data.
        /// </summary>
        private void RaiseEntryEvents()
        {
            OnPropertyChanged(() => SelectedTester);
            OnPropertyChanged(() => SelectedTestingCompany);
            OnPropertyChanged(() => SelectedCertificate);

            OnPropertyChanged(() => SelectedTestKit);
            OnPropertyChanged(() => ActiveBackflowTestResult);

            
            // Next depends on ActiveBackflowTestResult, which may have changed since the page was
            // last shown.
            RaiseCanMoveNextChanged();
        }

        /// <summary>
        /// Handles this page being deactivated.
        /// </summary>
        /// <param name="Direction">The direction the page is being deactivated.</param>
        protected override void OnDeactivated(MoveDirection Direction)
        {

        }

        /// <summary>
        /// Handles requesting the current page's back page.
        /// </summary>
        protected override Type GetBackPageModelCore()
        {
            return typeof(BackflowTestResultEntryDetailsPageViewModel);
        }

        /// <summary>
        /// Handles requesting the current page's next page.
        /// </summary>
        protected override Type GetNextPageModelCore()
        {
            return typeof(BackflowTestResultEntryEndPageViewModel);
        }
    }
    #endregion
}
