/*
 * Runs the device testing schedule report. Show builds a sizable window, creates the controller,
 * binds it and calls Initialize, which calls Refresh to load sort orders, device types and test
 * results from the report service and build the view model. When a report is run, the base
 * controller calls the overrides below. They turn the view model's selections into schedule limit
 * options and a sort caption parameter. The output layout is always the detailed view. ViewModel
 * is set only by Refresh, so those overrides depend on Initialize having succeeded.
 */
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Common.ViewModels.Reports;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Views.Reports;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;

namespace NORDABEX.UMS.Client.Controllers.Reports
{
    public class DeviceTestingScheduleReportController : UmsProcessReportController<DeviceTestingScheduleReportViewModel, IProcessBase>
    {
        private static readonly string _title = Globalization.GetString("DeviceTestingSchedule");

        /// <summary>
        /// Backing field for the bindable sort order list, replaced only by Refresh.
        /// </summary>
        private ObservableCollection<NORDABEXConstantEntry> _sortOrders;
        
        /// <summary>
        /// Private, so instances are created only by Show, which supplies the view and the services
        /// tied to the main MDI window.
        /// </summary>
        private DeviceTestingScheduleReportController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc) { }

        public override ReportTypeEnum ReportType
        {
            get { return ReportTypeEnum.DeviceTestingSchedule; }
        }

        public override bool Initialize()
        {
            // Refresh runs first so ViewModel exists before binding; if it fails, binding and
            // caption are skipped and Show gets false.
            return TryExecute(delegate
                              {
                                  if (!Refresh())
                                  {
                                      return false;
                                  }

                                  View.DataContext = this;
                                  View.Presenter.Text = "Device Testing Schedule Report";
                                  return true;
                              });
        }

        public override bool Refresh()
        {
            return TryExecute(delegate
                              {
                                  // A single service call returns all the lists this form needs
                                  // for the current company and user.
                                  var data = WcfFactoryController.Invoke<IReport, DeviceTestingScheduleReportPrepopulate>(report
                                      => report.DeviceTestingSchedulePrepopulate(AccessManager.CompanyID, AccessManager.UserIDNo));

                                  SortOrders = data.SortOrders.ToObservableCollection();

                                  // The view model defaults to the first sort order, so the
                                  // service must return at least one or First throws.
                                  var deviceTypes = data.DeviceTypes.Where(x => !x.IsBackflow); // call returns Device types, 
                                  // So excluding backflow for any devices.

                                  ViewModel = new DeviceTestingScheduleReportViewModel(
                                      deviceTypes,
                                      data.TestResults,
                                      SortOrders.First());

                                  ValidationEnabled = false;
                                  return true;
                              });
        }

        /// <summary>
        /// The window opens at 585 by 550 and cannot be shrunk below that size, because MinimumSize
        /// is set from the starting dimensions.
        /// </summary>
        public static void Show()
        {
            var title = Globalization.GetString(ClientLabelName.DeviceTestingSchedule);
            var form = new ReportHost(new DeviceTestingScheduleReportView(), "DeviceTestingSchedule", title, 585, 550,
                        System.Windows.Forms.FormBorderStyle.Sizable);
            var controller = new DeviceTestingScheduleReportController(form.View, new UmsMessageService(AccessManager.CUSIMDI),
                                                         new UmsErrorService(AccessManager.CUSIMDI as System.Windows.Forms.Form));
            form.MinimumSize = new System.Drawing.Size(form.Width, form.Height);
            
            form.View.DataContext = controller;
            form.View.Presenter.Text = title;

            // On failure a general error box is shown over the main window and the form is not
            // opened.
            if (!controller.Initialize())
            {
                System.Windows.Forms.MessageBox.Show(AccessManager.CUSIMDI,
                    Globalization.GetMessage("ERR_GENERAL"), title,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }
            AccessManager.CUSIMDI.ShowForm(form);
        }

        /// <summary>
        /// This report offers no view choice, so every action uses the detailed layout.
        /// </summary>
        protected override ReportView GetReportView(ReportAction action)
        {
            return ReportView.Detailed;
        }

        /// <summary>
        /// Data is fetched fresh for each action, using the filters selected when it runs.
        /// </summary>
        protected override DataSet GetReportDataCore(ReportAction action, ReportList report)
        {
            return RemoteObjects.Invoke<IReport, DataSet>(r => r.GetReportDataForDeviceTestingSchedule(
                this.GetLimitOptions(action, report)));
        }

        /// <summary>
        /// Copies the report identity and every view model filter, including the schedule date
        /// option, onto the base controller's limit options.
        /// </summary>
        private DeviceTestingScheduleLimitOptions GetLimitOptions(ReportAction action, ReportList report)
        {
            var limitOptions = this.BaseLimitOptions.GetLimitOptions<DeviceTestingScheduleLimitOptions>();
            limitOptions.ReportTypeID = (int)this.ReportType;
            limitOptions.ReportQueryID = report.ReportQuery.ReportQueryID;
            limitOptions.SortOrder = this.ViewModel.SelectedSortOrder.CONST_VAL;
            limitOptions.ScheduleDateOption = this.ViewModel.ScheduleDateOption;
            limitOptions.FromDate = this.ViewModel.FromDate;
            limitOptions.ToDate = this.ViewModel.ToDate;
            // Only checked items are sent. For example, three checked test results out of six
            // gives a list of three, and none checked gives an empty list.
            limitOptions.DeviceTypes = this.ViewModel.DeviceTypes.Where(status => status.IsSelected).Select(status => status.Item).ToList();
            limitOptions.TestResults = this.ViewModel.TestResults.Where(status => status.IsSelected).Select(status => status.Item).ToList();

            return limitOptions;
        }

        /// <summary>
        /// The report gets the sort order's display name, while the limit options carry its
        /// CONST_VAL.
        /// </summary>
        protected override IEnumerable<ReportParameter> GetReportParametersCore(ReportAction action, ReportList report)
        {
            return new ReportParameter[]
                {
                    new ReportParameter("prmSortCriteria", this.ViewModel.SelectedSortOrder.CONST_NAME)
                };
        }

        /// <summary>
        /// Change notification is raised only when a different collection instance is assigned, not
        /// when the same one is set again.
        /// </summary>
        public ObservableCollection<NORDABEXConstantEntry> SortOrders
        {
            get
            {
                return this._sortOrders;
            }
            private set
            {
                if (!ReferenceEquals(this._sortOrders, value))
                {
                    this._sortOrders = value;
                    OnPropertyChanged("SortOrders");
                }
            }
        }
    }
}
