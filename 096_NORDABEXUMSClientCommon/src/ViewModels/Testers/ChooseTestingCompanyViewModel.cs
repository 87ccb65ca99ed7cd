/*
 * Backs a dialog for picking one testing company from the full list, which the constructor fetches
 * once through the remote ICommonUtils service. The companies sit in a synchronized collection
 * behind a collection view. The view's filter hides any company whose ID appears in
 * FilteredTestingCompanies, and setting that property refreshes the view. The view's current item
 * is the selection, so OK is enabled only while an item is current. OK and Close both end by
 * raising RequestClose with a dialog result of true or false, after which a listener can read
 * SelectedTestingCompany or SelectedTestingCompanyID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System.Linq.Expressions;
using System.Windows;

namespace NORDABEX.UMS.Client.Common.ViewModels.Testers
{
    public class ChooseTestingCompanyViewModel : ViewModelBase
    {
        #region Private Member Variables

        /// <summary>
        /// Only stored and announced to bindings; nothing in this class reads IsPrimary or
        /// LockIsPrimary.
        /// </summary>
        private Boolean _IsPrimary;
        private Boolean _LockIsPrimary;

        /// <summary>
        /// Companies to hide from the view; null or an empty sequence means every company is shown.
        /// </summary>
        private IEnumerable<TestingCompany> _FilteredTestingCompanies;

        private readonly SyncObservableCollection<TestingCompanyViewModel> _AllTestingCompanies;
        private readonly SyncListCollectionView _AllTestingCompaniesView;

        /// <summary>
        /// A counter rather than a flag, so nested true/false pairs keep the wait cursor on until
        /// the last false: two sets to true and one to false leave 1, which still reads as true.
        /// </summary>
        private Int32 _UseWaitCursor;

        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;

        #endregion

        #region Public Properties

        public IEnumerable<TestingCompanyViewModel> AllTestingCompanies
        {
            get { return _AllTestingCompanies; }
        }
        public ICollectionView AllTestingCompaniesView
        {
            get { return _AllTestingCompaniesView; }
        }

        public TestingCompanyViewModel SelectedTestingCompany
        {
            // The selection lives in the view's current item, so an empty view gives null here.
            get { return AllTestingCompaniesView.CurrentItem as TestingCompanyViewModel; }
            set { AllTestingCompaniesView.MoveCurrentTo(value); }
        }
        public Int32 SelectedTestingCompanyID
        {
            // 0 stands for no selection.
            get { return SelectedTestingCompany != null ? SelectedTestingCompany.TestingCompanyID : 0; }
        }

        public Boolean IsPrimary
        {
            get { return _IsPrimary; }
            set
            {
                if (_IsPrimary == value)
                    return;
                
                _IsPrimary = value;

                OnPropertyChanged(() => IsPrimary);
            }
        }
        public Boolean LockIsPrimary
        {
            get { return _LockIsPrimary; }
            set
            {
                if (_LockIsPrimary == value)
                    return;

                _LockIsPrimary = value;

                OnPropertyChanged(() => LockIsPrimary);
            }
        }

        public IEnumerable<TestingCompany> FilteredTestingCompanies
        {
            get { return _FilteredTestingCompanies; }
            set
            {
                // Reference comparison, so assigning the same instance again does not refresh the
                // view even if its contents changed; pass a new sequence to re-filter.
                if (_FilteredTestingCompanies == value)
                    return;

                _FilteredTestingCompanies = value;
                OnPropertyChanged(() => FilteredTestingCompanies);

                // Refresh reruns AllTestingCompaniesView_Filter over every item, so the new
                // exclusions show at once.
                AllTestingCompaniesView.Refresh();
            }
        }

        public String FormText
        {
            get { return GetFormText(); }
        }

        public Window OwnerWindow { get; set; }
        public Boolean UseWaitCursor
        {
            get { return _UseWaitCursor > 0; }
            set
            {
                // Interlocked keeps the count correct when the property is set from more than one
                // thread.
                if (value)
                    System.Threading.Interlocked.Increment(ref _UseWaitCursor);
                else
                    System.Threading.Interlocked.Decrement(ref _UseWaitCursor);

                OnPropertyChanged(() => UseWaitCursor);
            }
        }

        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        #endregion

        #region Events

        public event EventHandler<RequestCloseEventArgs> RequestClose;

        #endregion

        #region Constructors

        public ChooseTestingCompanyViewModel()
        {
            // Each command gets a CanExecute delegate, so OK stays disabled while nothing is
            // selected.
            _OKCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

            _AllTestingCompanies = new SyncObservableCollection<TestingCompanyViewModel>();
            _AllTestingCompaniesView = new SyncListCollectionView(_AllTestingCompanies);

            // Synchronous remote call with no catch here, so a failure propagates out of the
            // constructor.
            var Data = RemoteObjects.Invoke<ICommonUtils, ModelCollection<TestingCompany>>(r => r.ListTestingCompanies());
            _AllTestingCompanies.AddRange(Data.Select(o => new TestingCompanyViewModel(o)));

            // At this point FilteredTestingCompanies is still null, so every loaded company passes
            // the filter.
            _AllTestingCompaniesView.Filter = AllTestingCompaniesView_Filter;

            // Preselects the first visible company so OK is usable at once; with an empty list
            // nothing is current and SelectedTestingCompany stays null.
            if (!AllTestingCompaniesView.IsEmpty)
                _AllTestingCompaniesView.MoveCurrentToFirst();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Items that are not TestingCompanyViewModel are rejected. With a filter list holding IDs
        /// 3 and 7, company 7 is hidden and company 5 is shown.
        /// </summary>
        private Boolean AllTestingCompaniesView_Filter(Object Item)
        {
            var TestingCompany = Item as TestingCompanyViewModel;
            if (TestingCompany == null)
                return false;

            if (this.FilteredTestingCompanies == null || this.FilteredTestingCompanies.Count() == 0)
                return true;

            return this.FilteredTestingCompanies.Where(o => o.TestingCompanyID == TestingCompany.TestingCompanyID).Count() == 0;
        }

        private void DoSaveCommand()
        {
            // Repeats the CanExecute check because the command can be executed without it being
            // consulted first.
            if (!CanDoSaveCommand())
                return;

            RaiseRequestClose(true);
        }
        private Boolean CanDoSaveCommand()
        {
            return SelectedTestingCompany != null;
        }

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;

            RaiseRequestClose(false);
        }
        private Boolean CanDoCloseCommand()
        {
            return true;
        }

        private String GetFormText()
        {
            return AccessManager.GetFormText("ChooseTestingCompany", FormMode.ViewMode);
        }

        protected void RaiseRequestClose(Boolean DialogResult)
        {
            // Copying the delegate to a local means a handler that unsubscribes between the null
            // check and the call cannot cause a null reference.
            var RequestClose = this.RequestClose;
            if (RequestClose != null)
                RequestClose(this, new RequestCloseEventArgs(DialogResult));
        }

        #endregion
    }
}
