using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.Shared.Models;
using System.Linq.Expressions;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Collections;
using System.ComponentModel;
using System.Windows.Threading;
namespace NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages
{
    #region TestKit Page
    /// <summary>
    /// BackflowTestResultEntryWizard TestKit Page
    /// </summary>
    public class BackflowTestResultEntryTestKitPageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// Serialises rebuilds of the kit list so the clear and refill are not interleaved.
        /// </summary>
        private readonly object DisplayLock = new object();

        private readonly SyncSortableBindingList<TestKitViewModel> _DisplayTestKits;
        private TestKitViewModel _SelectedTestKit;
        private bool _TestWithoutKit;

        /// <summary>
        /// Local copy of the FormModel
        /// </summary>
        public new BackflowTestResultEntryWizardViewModel FormModel
        {
            get { return base.FormModel as BackflowTestResultEntryWizardViewModel; }
        }

        /// <summary>
        /// Whether a test kit is required to create test results/reports.
        /// </summary>
        public bool IsTestKitRequired
        {
            get { return FormModel.IsTestKitRequired; }
        }

        /// <summary>
        /// Get the list of test kits to display for the selected tester.
        /// </summary>
        public IEnumerable<TestKitViewModel> DisplayTestKits
        {
            get { return _DisplayTestKits; }
        }

        /// <summary>
        /// Gets or sets the selected test kit.
        /// </summary>
        public TestKitViewModel SelectedTestKit
        {
            get { return _SelectedTestKit; }
            set
            {
                if (_SelectedTestKit == value)
                    return;

                _SelectedTestKit = value;
                OnPropertyChanged(() => SelectedTestKit);
                RaiseCanMoveNextChanged();
            }
        }

        /// <summary>
        /// Flag to indicate whether to "test without a kit"
        /// </summary>
        public bool TestWithoutKit
        {
            get { return _TestWithoutKit; }
            set
            {
                if (_TestWithoutKit == value)
                    return;

                _TestWithoutKit = value;
                OnPropertyChanged(() => TestWithoutKit);
                RaiseCanMoveNextChanged();
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public BackflowTestResultEntryTestKitPageViewModel()
        {
            Name = ResourceHolder.GetString("BackflowTestResultEntryWizard_TestKitPage_Title");
            Description = ResourceHolder.GetString("BackflowTestResultEntryWizard_TestKitPage_Description");
            _DisplayTestKits = new SyncSortableBindingList<TestKitViewModel>();
        }

        /// <summary>
        /// Whether the wizard can move to the next page.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return TestWithoutKit || SelectedTestKit != null;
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
            return false;
        }

        /// <summary>
        /// Whether this page can be canceled.
        /// </summary>
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Handles this page being activated.
        /// </summary>
        /// <param name="Direction">The direction the page is being activated.</param>
        protected override void OnActivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Next)
                ApplyFilter();
        }

        /// <summary>
        /// Rebuilds the kit list for the current tester and keeps the earlier pick when that kit is
        /// still offered.
        /// </summary>
        private void ApplyFilter()
        {
            lock (DisplayLock)
            {
                TesterViewModel tester = FormModel.SelectedTester;

                TestKitViewModel previousSelected = SelectedTestKit;
                // 0 stands for no previous selection.
                int SelectedTestKitID = previousSelected?.TestKitID ?? 0;

                // Cleared before the list is emptied so the selection never points at a kit that
                // has been removed from the list.
                SelectedTestKit = null;
                _DisplayTestKits.Clear();
                if (tester != null)
                    _DisplayTestKits.AddRange(tester.TestKits);

                // Match by ID, because the tester's kit objects may not be the ones previously
                // held.
                previousSelected = DisplayTestKits.Where(o => o.TestKitID == SelectedTestKitID).FirstOrDefault();

                // Falls back to the first kit; with no kits the selection stays null and Next
                // needs TestWithoutKit.
                if (previousSelected != null)
                    SelectedTestKit = previousSelected;
                else if (DisplayTestKits.Count() > 0)
                    SelectedTestKit = DisplayTestKits.FirstOrDefault();
            }
        }

        /// <summary>
        /// Handles this page being deactivated.
        /// </summary>
        /// <param name="Direction">The direction the page is being deactivated.</param>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Next)
            {
                FormModel.TestWithoutKit = TestWithoutKit;
                // Testing without a kit always hands the wizard a null kit, even if one is still
                // highlighted on this page.
                FormModel.SelectedTestKit = TestWithoutKit ? null : SelectedTestKit;
            }
        }

        /// <summary>
        /// Validates the next command, returns true if it can move next.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateMoveNextCore()
        {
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


    }
    #endregion
}
