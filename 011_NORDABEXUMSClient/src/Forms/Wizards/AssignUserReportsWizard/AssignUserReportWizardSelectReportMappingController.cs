/*
 * Loads the company, report and report-type lists from remote services and attaches them to a
 * user-report view model, so a user can pick a report mapping in a dialog. ShowUserReport builds
 * the window and this controller, calls Initialize before showing the dialog, and returns the view
 * model only when the dialog is accepted. Initialize either fills the view model passed to the
 * constructor or creates a new one, and UserReport always ends up pointing at that same view
 * model. The view binds to the controller itself, not to the view model.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Wizards.AssignUserReportsWizard
{
    using Company = NORDABEX.UMS.Shared.Models.Company;
    public class AssignUserReportWizardSelectReportMappingController : UmsPersistController<UserReportViewModel>
    {
        private ModelCollection<Company> _companyList;

        private ObservableCollection<Shared.Models.ReportList> _reportLists;

        private UserReportViewModel _UserReport;

        public UserReportViewModel UserReport
        {
            get { return _UserReport; }
            set { _UserReport = value; }
        }

        public System.Collections.Generic.IEnumerable<Shared.Models.UserReport> UserReports { get; private set; }

        private ObservableCollection<Shared.Models.Reports.ReportType>
                _reportTypes = new ObservableCollection<Shared.Models.Reports.ReportType>();

        private bool _canEditReportType = true;

        public AssignUserReportWizardSelectReportMappingController(IUmsView uView, IUmsMessageService uMsgSvc,
            IUmsErrorService uErrSvc, UserReportViewModel vm)
            : base(uView, uMsgSvc, uErrSvc)
        {
            ViewModel = vm;
        }


        protected override bool PersistCore()
        {
            return true;
        }

        /// <summary>
        /// Refreshes the data for the controller.
        /// </summary>
        protected override bool RefreshCore()
        {
            // Round-trips through the model to rebuild the view model, starting from an empty
            // UserReport model when there is no view model yet.
            var tsUserReport = ViewModel == null ? new UserReport() : UserReport.ToModel();
            ViewModel = UserReportViewModel.FromModel(tsUserReport);
            return true;
        }

        public ModelCollection<Company> CompanyList
        {
            get { return _companyList; }

            set
            {
                // Notification fires only when a different collection reference is assigned, so
                // changing the items of the current list raises nothing here.
                if (_companyList != value)
                {
                    _companyList = value;
                    OnPropertyChanged(() => CompanyList);
                }
            }
        }

        public bool CanEditReportType
        {
            get { return _canEditReportType; }
            set
            {
                if (_canEditReportType != value)
                {
                    _canEditReportType = value;
                    OnPropertyChanged(() => CanEditReportType);
                }
            }
        }

        /// <summary>
        /// Initializes the data for the controller.
        /// </summary>
        public override bool Initialize()
        {
            CompanyList = RemoteObjects
                .Invoke<IAdministration, ModelCollection<Company>>(x => x.ListAllCompanies())
                .OrderBy(x => x.CompanyName)
                .ToModelCollection();
            // The "AllCompanies" entry uses CompanyID 0 and is inserted after sorting, so it stays
            // first rather than being ordered by name.
            CompanyList.Insert(0, new Company { CompanyID = 0, CompanyName = ResourceHolder.GetString("AllCompanies") });

            _reportLists = WcfFactoryController.Invoke<IReport, ObservableCollection<ReportList>>(
                svc => svc.ListAllReports().OrderBy(x => x.ReportListDesc).ToObservableCollection());

            // Keeps one copy of each report type by taking the first report's type per
            // ReportTypeID; for reports whose types have IDs 2, 1, 2, this adds types 2 and 1.
            foreach (var reportType in _reportLists.Select(x => x.ReportType).GroupBy(y => y.ReportTypeID).Distinct().Select(z => z.First()))
            {
                _reportTypes.Add(new ReportType
                {
                    ReportTypeID = reportType.ReportTypeID,
                    Description = reportType.Description
                });
            }

            // Replaces the field with a new, sorted collection, so anything holding the earlier
            // collection does not see this order.
            _reportTypes = _reportTypes
                .OrderBy(x => x.Description)
                .ToObservableCollection();

            if (ViewModel != null)
            {
                // The view model passed to the constructor is kept and also exposed as
                // UserReport.
                UserReport = ViewModel;

                ViewModel.CompanyList = CompanyList;

                ViewModel.ReportTypes = _reportTypes;

                ViewModel.ReportLists = _reportLists;
                // An existing view model only sees reports of its current report type.
                ViewModel.FilteredList = ViewModel.ReportLists
                    .Where(x => x.ReportType.ReportTypeID == ViewModel.ReportTypeID)
                    .ToList()
                    .ToObservableCollection();
            }

            else
            {
                ViewModel = new UserReportViewModel();
                UserReport = ViewModel;

                ViewModel.CompanyList = CompanyList;

                ViewModel.ReportLists = _reportLists;
                ViewModel.ReportTypes = _reportTypes;
                // A new view model starts with every report listed and is then set to the first
                // report type in description order.
                ViewModel.FilteredList = ViewModel.ReportLists;
                ViewModel.UserIdNo = AccessManager.UserIDNo;

                ViewModel.ReportTypeID = ViewModel.ReportTypes.FirstOrDefault().ReportTypeID;
            }

            View.DataContext = this;

            var contents = ResourceHolder.GetString("EditUserReport");


            if (!string.IsNullOrEmpty(contents))
            {
                // The resource text holds alternative titles separated by '^'. By this point
                // ViewModel has been set in either branch, so the second part is used whenever the
                // text has more than one part.
                var arryContents = contents.Split('^');

                if (arryContents.Length > 1)
                {
                    if (ViewModel != null)
                        View.Presenter.Text = arryContents[1];
                    else
                        View.Presenter.Text = arryContents[0];
                }
                else
                {
                    View.Presenter.Text = arryContents[0];
                }
            }

            // Validation is switched off after loading, so setting up the lists and defaults does
            // not report errors.
            ValidationEnabled = false;

            return true;
        }

        /// <summary>
        /// Shows the user report window.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="vm">The user report view model.</param>
        /// <returns>The user report when the dialog is accepted; otherwise null.</returns>
        public static UserReportViewModel ShowUserReport(System.Windows.Forms.IWin32Window owner, UserReportViewModel vm)
        {
            var fOrm = new Views.Reports.UserReportWindow();
            var controller = new AssignUserReportWizardSelectReportMappingController(fOrm.View,
                new UmsMessageService(fOrm), new UmsErrorService(null), vm);
            fOrm.OwnerForm = owner;

            controller.Initialize();

            // GetValueOrDefault turns a null dialog result into false, so closing the window
            // without an explicit accept also returns null.
            if (fOrm.ShowDialog().GetValueOrDefault() == false)
            {
                return null;
            }
            else
                return controller.UserReport;
        }
    }
}
