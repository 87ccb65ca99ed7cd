/*
 * Runs the device testing history report. Show builds a sizable report window, creates the
 * controller, binds it and calls Initialize, which calls Refresh. Refresh loads the sort orders,
 * device types and test results from the report service, loads the report view list, and builds
 * the view model with default selections. When a report is run, the base controller calls the
 * overrides below. They read the view model's current selections and pass them to the service as
 * limit options and a sort caption parameter. ViewModel is set only by Refresh, so the report
 * overrides depend on Initialize having succeeded.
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
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;

namespace NORDABEX.UMS.Client.Controllers.Reports
{
    public class DeviceTestingHistoryReportController : UmsProcessReportController<DeviceTestingHistoryReportViewModel, IProcessBase>
    {
        private static readonly string _title = Globalization.GetString("DeviceTestingHistory");
        
        /// <summary>
        /// Backing fields for the bindable lists, replaced only by Refresh through the private
        /// setters.
        /// </summary>
        private ObservableCollection<NORDABEXConstantEntry> _sortOrders;
        private ObservableCollection<NORDABEXConstantEntry> _reportView;

        public override ReportTypeEnum ReportType
        {
            get { return ReportTypeEnum.DeviceTestingHistory; }
        }

        /// <summary>
        /// Private, so instances come only from Show, which passes the hosting view and message and
        /// error services owned by the main MDI window.
        /// </summary>
        private DeviceTestingHistoryReportController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc) { }

        public override bool Initialize()
        {
            // Refresh must succeed first so ViewModel exists before the view is bound to this
            // controller; on failure the binding and caption are skipped and false goes back to
            // Show.
            return TryExecute(delegate
                              {
                                  if (!Refresh())
                                  {
                                      return false;
                                  }

                                  View.DataContext = this;
                                  View.Presenter.Text = "Device Testing History Report";
                                  return true;
                              });
        }

        public override bool Refresh()
        {
            return TryExecute(delegate
                              {
                                  // One service call returns the sort orders, device types and
                                  // test results for the current company and user.
                                  var data = WcfFactoryController.Invoke<IReport, DeviceTestingHistoryReportPrepopulate>(report
                                      => report.DeviceTestingHistoryPrepopulate(AccessManager.CompanyID, AccessManager.UserIDNo));

                                  SortOrders = data.SortOrders.ToObservableCollection();
                                  // Report views come from a separate constant list looked up by
                                  // the name "ReportView".
                                  ReportViews = RemoteObjects.Invoke<ICommonUtils, ModelCollection<NORDABEXConstantEntry>>(c => c.ListConstants("ReportView"));
                                  // The entry named "Condensed" is removed so it is not offered.
                                  // First throws if no entry has that name, and Refresh then never
                                  // reaches its return true.
                                  var printCondensedReport = ReportViews.Where(v => v.CONST_NAME == "Condensed").First();
                                  ReportViews.Remove(printCondensedReport);

                                  // The view model then defaults to the first sort order and the
                                  // first remaining report view, so both lists must be non-empty
                                  // or First throws.
                                  var deviceTypes = data.DeviceTypes.Where(x => !x.IsBackflow); // call returns Device types, 
                                  // So excluding backflow for any devices.

                                  ViewModel = new DeviceTestingHistoryReportViewModel(
                                    deviceTypes, 
                                    data.TestResults, 
                                    SortOrders.First(),
                                    ReportViews.First());

                                  ValidationEnabled = false;
                                  return true;
                              });
        }
        /// <summary>
        /// The window opens at 585 by 550. Its minimum size is set to that starting size, so users
        /// can enlarge it but not shrink it below it.
        /// </summary>
        public static void Show()
        {
            var title = Globalization.GetString(ClientLabelName.DeviceTestingHistory);
            var form = new ReportHost(new DeviceTestingHistoryReportView(), "DeviceTestingHistory", title, 585, 550,
                        System.Windows.Forms.FormBorderStyle.Sizable);
            var controller = new DeviceTestingHistoryReportController(form.View, new UmsMessageService(AccessManager.CUSIMDI),
                                                         new UmsErrorService(AccessManager.CUSIMDI as System.Windows.Forms.Form));
            form.MinimumSize = new System.Drawing.Size(form.Width, form.Height);

            form.View.DataContext = controller;
            form.View.Presenter.Text = title;

            // If initialization fails, a general error message is shown over the main window and
            // the form is never displayed.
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
        /// CONST_VAL holds a number as text; for example "2" is converted to 2 and cast to
        /// ReportView. Text that is not a number makes Convert.ToInt32 throw.
        /// </summary>
        protected override ReportView GetReportView(ReportAction action)
        {
            // Return the selected report view as enum type of: ReportView
            return (ReportView)Convert.ToInt32(this.ViewModel.ReportView.CONST_VAL);
        }

        /// <summary>
        /// The data set is fetched on every report action, with limit options built from the
        /// selections at that moment.
        /// </summary>
        protected override DataSet GetReportDataCore(ReportAction action, ReportList report)
        {
            return RemoteObjects.Invoke<IReport, DataSet>(r => r.GetReportDataForDeviceTestingResults(
                this.GetLimitOptions(action, report)));
        }

        /// <summary>
        /// Starts from the base controller's limit options, then overwrites the report identity and
        /// copies every filter from the view model.
        /// </summary>
        private DeviceTestingHistoryLimitOptions GetLimitOptions(ReportAction action, ReportList report)
        {
            var limitOptions = this.BaseLimitOptions.GetLimitOptions<DeviceTestingHistoryLimitOptions>();
            limitOptions.ReportTypeID = (int)this.ReportType;
            limitOptions.ReportQueryID = report.ReportQuery.ReportQueryID;
            limitOptions.SortOrder = this.ViewModel.SelectedSortOrder.CONST_VAL;
            limitOptions.FromDate = this.ViewModel.FromDate;
            limitOptions.ToDate = this.ViewModel.ToDate;
            limitOptions.DevicesToIncludeTested = this.ViewModel.IncludeTested;
            limitOptions.DevicesToIncludeUnTested = this.ViewModel.IncludeUntested;
            // Only checked entries are sent. For example, with five device types and two checked,
            // the list holds those two items. With none checked, an empty list is sent.
            limitOptions.DeviceTypes = this.ViewModel.DeviceTypes.Where(status => status.IsSelected).Select(status => status.Item).ToList();
            limitOptions.TestResults = this.ViewModel.TestResults.Where(status => status.IsSelected).Select(status => status.Item).ToList();

            return limitOptions;
        }

        /// <summary>
        /// The report receives the sort order's display name, while the limit options carry its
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
        /// The setter raises a change notification only when a different collection instance is
        /// assigned. Changes to items inside the collection are announced by ObservableCollection
        /// itself.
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

        /// <summary>
        /// Same rule as SortOrders: assigning the instance already held raises no notification.
        /// </summary>
        public ObservableCollection<NORDABEXConstantEntry> ReportViews
        {
            get
            {
                return this._reportView;
            }
            private set
            {
                if (!ReferenceEquals(this._reportView, value))
                {
                    this._reportView = value;
                    OnPropertyChanged("ReportViews");
                }
            }
        }
    }
}
