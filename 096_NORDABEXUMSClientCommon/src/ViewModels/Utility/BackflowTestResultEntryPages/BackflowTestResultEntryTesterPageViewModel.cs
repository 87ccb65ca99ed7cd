/*
 * First page of the backflow test result entry wizard, where a tester and one of that tester's
 * testing companies are chosen. Testers come from the form model. Picking a tester refills a
 * sorted list of that tester's testing-company links and makes the first one current. Next is
 * enabled only when the company is set up and both a tester and a link with a testing company are
 * selected; Back and Finish stay disabled. Moving forward copies both choices into the form model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.SDK.Common.Utils.Extensions.ILists;

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages
{
    public class BackflowTestResultEntryTesterPageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// Typed view of the base form model; it is null when the page sits in a form model of
        /// another type.
        /// </summary>
        public new BackflowTestResultEntryWizardViewModel FormModel
        {
            get { return base.FormModel as BackflowTestResultEntryWizardViewModel; }
        }

        public IEnumerable<TesterViewModel> AllTesters { get { return FormModel.AllTesters; } }

        public bool IsCompanySetUp
        {
            get { return FormModel.IsCompanySetUp; }
        }

        private TesterViewModel _SelectedTester;
        public TesterViewModel SelectedTester
        {
            get { return _SelectedTester; }
            set
            {
                if (_SelectedTester == value)
                    return;

                _SelectedTester = value;
                OnPropertyChanged(() => SelectedTester);
                // Next depends on the tester, so it is re-evaluated here; ApplyFilter then changes
                // the current link, which re-evaluates it again through CurrentChanged.
                RaiseCanMoveNextChanged();

                // Refilling the list is what makes the new tester's companies selectable.
                ApplyFilter();
            }
        }

        /// <summary>
        /// Guards the clear-and-refill in ApplyFilter so two refills cannot interleave their items.
        /// </summary>
        private readonly object DisplayLock = new object();
        private readonly SyncObservableCollection<TesterTestingCompanyViewModel> _DisplayTesterTestingCompanies;
        public IEnumerable<TesterTestingCompanyViewModel> DisplayTesterTestingCompanies
        {
            get { return _DisplayTesterTestingCompanies; }
        }
        private readonly SyncListCollectionView _DisplayTesterTestingCompaniesView;
        public ICollectionView DisplayTesterTestingCompaniesView
        {
            get { return _DisplayTesterTestingCompaniesView; }
        }
        public TesterTestingCompanyViewModel SelectedTesterTestingCompany
        {
            // The selected link is the view's current item rather than a stored field, so it
            // follows MoveCurrentTo and the sort order.
            get { return DisplayTesterTestingCompaniesView.CurrentItem as TesterTestingCompanyViewModel; }
            set
            {
                DisplayTesterTestingCompaniesView.MoveCurrentTo(value);
            }
        }

        public BackflowTestResultEntryTesterPageViewModel()
        {
            Name = ResourceHolder.GetString("BackflowTestResultEntryWizard_TesterPage_Title");
            Description = ResourceHolder.GetString("BackflowTestResultEntryWizard_TesterPage_Description");

            _DisplayTesterTestingCompanies = new SyncObservableCollection<TesterTestingCompanyViewModel>();
            _DisplayTesterTestingCompaniesView = new SyncListCollectionView(_DisplayTesterTestingCompanies);

            // Descending on IsPrimary puts primary links first, and ties sort by
            // TestingCompanyName A to Z; a primary "Zeta" comes before a non-primary "Alpha".
            _DisplayTesterTestingCompaniesView.SortDescriptions.Add(new SortDescription("IsPrimary", ListSortDirection.Descending));
            _DisplayTesterTestingCompaniesView.SortDescriptions.Add(new SortDescription("TestingCompanyName", ListSortDirection.Ascending));
            // Each change of the current link re-checks whether Next is allowed.
            _DisplayTesterTestingCompaniesView.CurrentChanged += DisplayTesterTestingCompaniesView_CurrentChanged;
        }

        void DisplayTesterTestingCompaniesView_CurrentChanged(object sender, EventArgs e)
        {
            RaiseCanMoveNextChanged();
        }

        protected override bool GetCanMoveNextCore()
        {
            return IsCompanySetUp && SelectedTester != null && SelectedTesterTestingCompany != null && SelectedTesterTestingCompany.TestingCompany != null;
        }

        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Foward)
            {
                // Entering forward selects the first tester, or null when there are none, and the
                // setter refills the company list.
                SelectedTester = AllTesters.FirstOrDefault();
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Foward)
            {
                FormModel.SelectedTester = SelectedTester;
                // This dereference depends on Next being enabled only while
                // SelectedTesterTestingCompany is not null.
                FormModel.SelectedTestingCompany = SelectedTesterTestingCompany.TestingCompany;
            }
        }

        private void ApplyFilter()
        {
            lock (DisplayLock)
            {
                // Clearing the current item first keeps a link of the previous tester from staying
                // selected.
                SelectedTesterTestingCompany = null;
                _DisplayTesterTestingCompanies.Clear();

                TesterViewModel SelectedTest = SelectedTester;
                // With no tester the list stays empty and nothing is current, so Next stays
                // disabled.
                if (SelectedTest == null)
                    return;

                _DisplayTesterTestingCompanies.AddRange(SelectedTest.TesterTestingCompanies);

                // The first item in sorted order becomes current, so a primary link is chosen when
                // one exists.
                if (_DisplayTesterTestingCompaniesView.IsEmpty == false)
                    _DisplayTesterTestingCompaniesView.MoveCurrentToFirst();
            }
        }

        /// <summary>
        /// Validation always passes; whether the page may move forward is decided by
        /// GetCanMoveNextCore.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
    }
}
