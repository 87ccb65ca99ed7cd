/*
 * Runs the payment arrangements report screen. Show wraps the view in a ReportHost and creates the
 * controller with services tied to the main window. It then calls Initialize, which is just
 * Refresh. Refresh fetches the sort orders and arrangement statuses for the current company and
 * user in a single server call. If the call throws, or either list is null or empty, Refresh shows
 * a no-data error and returns false, and Show then reports a general error and never opens the
 * form. When the report runs, GetLimitOption sends the selected status items to the server, and
 * GetReportParametersCore passes their display names to the report.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Common.ViewModels.Reports;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.Reports.PaymentArrangementsReport;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Views.Reports;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Reports;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
#endregion

namespace NORDABEX.UMS.Client.Controllers.Reports
{
    /// <summary>
    /// Contain the logic of the Payment Arrangements Report
    /// </summary>
    public class PaymentArrangementsReportController : UmsProcessReportController<PaymentArrangementsReportViewModel, IProcessBase>
    {
        #region Constructors
        /// <summary>
        /// Constructor for this controller class
        /// </summary>
        /// <param name="uView"></param>
        /// <param name="uMsgSvc"></param>
        /// <param name="uErrSvc"></param>
        private PaymentArrangementsReportController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Report Type Specific to this Report
        /// </summary>
        public override ReportTypeEnum ReportType => ReportTypeEnum.PaymentArrangementsReport;

        /// <summary>
        /// Sort order type choices to fill <see cref="SortOrderCriteriaControl"/> control
        /// </summary>
        public ObservableCollection<NORDABEXConstantEntry> SortOrders { get; private set; }
        #endregion

        #region NORDABEXController<PaymentArrangementsReportController, IProcessBase> Members
        /// <summary>
        /// Initializes the report by refreshing its data
        /// </summary>
        /// <returns></returns>
        public override bool Initialize()
        {
            // Initialization needs no step beyond loading the lists and building the view model.
            return Refresh();
        }

        /// <summary>
        /// Loads the sort orders and arrangement statuses and creates the view model
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            try
            {
                PaymentArrangementsReportPrepopulate prepopulate = WcfFactoryController.Invoke<IReport, PaymentArrangementsReportPrepopulate>(report => report.GetPaymentArrangementsReportPrepopulate(AccessManager.CompanyID, AccessManager.UserIDNo));
                // The null-conditional with ?? false treats a null list like an empty one. For
                // example, a null SortOrders gives Any() as null, which becomes false, is negated
                // to true, and leads to the error and a return of false.
                if (prepopulate == null || !(prepopulate.SortOrders?.Any() ?? false) || !(prepopulate.ArrangementStatuses?.Any() ?? false))
                {
                    MessageService.ShowError(Globalization.GetString(ClientLabelName.PaymentArrangements),
                                              ResourceHolder.GetMessage(ClientExceptionName.NoDataToOutput));
                    return false;
                }

                // The check above guarantees at least one sort order, so the First call below
                // cannot throw.
                SortOrders = prepopulate.SortOrders.ToObservableCollection();

                // The view model receives every arrangement status and uses the first sort order
                // as its default.
                ViewModel = new PaymentArrangementsReportViewModel(prepopulate.ArrangementStatuses, SortOrders.First());

                ValidationEnabled = false;

                return true;
            }
            catch (Exception ex)
            {
                // The exception is published first. The user then sees the same no-data message as
                // for empty lists, so the two cases look the same on screen.
                Publisher.Publish(ex);
                MessageService.ShowError(Globalization.GetString(ClientLabelName.PaymentArrangements),
                                         ResourceHolder.GetMessage(ClientExceptionName.NoDataToOutput));
                return false;
            }
        }
        #endregion

        #region Show
        /// <summary>
        /// Open the custom report hosting form
        /// </summary>
        public static void Show()
        {
            var reportTitle = Globalization.GetString(ClientLabelName.PaymentArrangements);
            var openForm = new ReportHost(new PaymentArrangementsReportView(), "PaymentArrangements", reportTitle, 566, 482, FormBorderStyle.Sizable);
            // Both services are tied to the main MDI window, which already exists while Initialize
            // runs and before this host form is shown.
            PaymentArrangementsReportController controller = new PaymentArrangementsReportController(openForm.View, new UmsMessageService(AccessManager.CUSIMDI), new UmsErrorService(AccessManager.CUSIMDI as Form));
            // The form is sizable, but its minimum size is locked to the size it was created with,
            // so it can grow but not shrink below that.
            openForm.MinimumSize = new Size(openForm.Width, openForm.Height);
            openForm.View.DataContext = controller;
            openForm.View.Presenter.Text = reportTitle;
            
            // On failure the user sees two dialogs: the no-data error from Refresh, then this
            // general error. The host form is never shown.
            if (!controller.Initialize())
            {
                MessageBox.Show(AccessManager.CUSIMDI, Globalization.GetMessage("ERR_GENERAL"), reportTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            AccessManager.CUSIMDI.ShowForm(openForm);
        }
        #endregion

        #region UmsProcessReportController<PaymentArrangementsReportController, IProcessBase> Members

        /// <summary>
        /// Gets the report data
        /// </summary>
        /// <param name="action"></param>
        /// <param name="report"></param>
        /// <returns></returns>
        protected override DataSet GetReportDataCore(ReportAction action, ReportList report)
        {
            // Only the report-specific limit option is sent, with no separate XML export of the
            // base options.
            return WcfFactoryController.Invoke<IReport, DataSet>(reportInterface => reportInterface.GetReportDataForPaymentArrangementsReport(GetLimitOption(report)));
        }

        /// <summary>
        /// Gets the unique report view
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        protected override ReportView GetReportView(ReportAction action)
        {
            // This report has no selectable layout, so it returns the enum's zero value.
            // GetLimitOption likewise sets ReportViewEnum.None.
            return default(ReportView);
        }

        /// <summary>
        /// Creates a list of the report parameters
        /// </summary>
        /// <param name="action"></param>
        /// <param name="report"></param>
        /// <returns></returns>
        protected override IEnumerable<ReportParameter> GetReportParametersCore(ReportAction action, ReportList report)
        {
            // The date filter is sent twice: as its numeric ID and as its descriptive text from
            // DescriptiveEnum. Selected statuses named A and B become "A, B", and with no status
            // selected the parameter is an empty string.
            var parameters = new List<ReportParameter>
            {
                new ReportParameter("prmSortCriteria", ViewModel.SortOrder.CONST_NAME),
                new ReportParameter("prmFromDate", ViewModel.FromDate),
                new ReportParameter("prmToDate", ViewModel.ToDate),
                new ReportParameter("prmDateFilterTypeID", (Int32)ViewModel.DateFilter),
                new ReportParameter("prmDateFilterType", DescriptiveEnum<PaymentArrangementsReportDateFilter>.Entries[ViewModel.DateFilter]),
                new ReportParameter("prmArrangementStatuses", string.Join(", ", ViewModel.ArrangementStatuses.Where(status => status.IsSelected).Select(status => status.DisplayName)))
            };

            return parameters;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Gets a list of the Limir Option values
        /// </summary>
        /// <param name="report">The selected report</param>
        /// <returns></returns>
        private PaymentArrangementsReportLimitOption GetLimitOption(ReportList report)
        {
            // Starts from the base limit options, typed as this report's option class, then fills
            // in the fields specific to this report.
            PaymentArrangementsReportLimitOption limitOption = BaseLimitOptions.GetLimitOptions<PaymentArrangementsReportLimitOption>();
            limitOption.ReportTypeID = (int)ReportType;
            limitOption.ReportQueryID = report.ReportQuery.ReportQueryID;
            limitOption.SortOrder = ViewModel.SortOrder.CONST_VAL;
            limitOption.ReportView = ReportViewEnum.None;
            limitOption.DateFilter = ViewModel.DateFilter;
            limitOption.FromDate = ViewModel.FromDate;
            limitOption.ToDate = ViewModel.ToDate;
            // ToList captures the statuses selected at this moment, so later checkbox changes do
            // not alter the option already built.
            limitOption.ArrangementStatuses = ViewModel.ArrangementStatuses.Where(status => status.IsSelected).Select(status => status.Item).ToList();
            return limitOption;
        }
        #endregion
    }
}
