/*
 * Builds the backdated-transactions report: the user picks which two dates to compare, a date
 * range, exclusion rules and a sort order, and the server returns the report data. Show creates
 * the host form, makes the controller its data context, defaults the comparison to Id 3, and then
 * calls Initialize. Initialize loads the sort choices from a remote constant list and selects the
 * first one. GetReportDataCore exports the base limits, appends a one-row SortBy table, and
 * serialises both to XML. It sends that XML with the view-model filters and the current user id to
 * a single remote report call.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Reports;
// ReSharper disable StringLiteralTypo

namespace NORDABEX.UMS.Client.Controllers.Transactions
{
    public class BackdatedTransactionsReportController : UmsProcessReportController<BackdatedTransactionsReportViewModel, IProcessBase>
    {
        #region Fields
        /// <summary>
        /// Filled in the constructor; only the selected option's Id is sent to the server.
        /// </summary>
        private List<DateComparisonOption> dateComparisonOptions;
        private ModelCollection<NORDABEXConstantEntry> sortOptions;
        #endregion

        #region Properties
        public override ReportTypeEnum ReportType
        {
            get { return ReportTypeEnum.BackdatedTransactionsReport; }
        }

        public List<DateComparisonOption> DateComparisonOptions
        {
            get { return this.dateComparisonOptions; }
            set
            {
                // Change notification is raised only when a different list reference is assigned.
                if (this.dateComparisonOptions != value)
                {
                    this.dateComparisonOptions = value;
                    OnPropertyChanged(() => DateComparisonOptions);
                }
            }
        }

        public ModelCollection<NORDABEXConstantEntry> SortOptions
        {
            get { return this.sortOptions; }
            set
            {
                if (this.sortOptions != value)
                {
                    this.sortOptions = value;
                    OnPropertyChanged(() => SortOptions);
                }
            }
        }
        #endregion

        #region Constructors / Initializers

        public BackdatedTransactionsReportController(IUmsView uView, Client.Services.IUmsMessageService uMsgSvc, Client.Services.IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
            // Ids run 1 to 5, and the Id, not the text, selects the comparison on the server.
            this.DateComparisonOptions = new List<DateComparisonOption>
                                             {
                                                 new DateComparisonOption { Id = 1, Name = "Date Entered vs. Posting Date" },
                                                 new DateComparisonOption { Id = 2, Name = "Date Entered vs. Due Date" },
                                                 new DateComparisonOption { Id = 3, Name = "Date Entered vs. Transaction Date"},
                                                 new DateComparisonOption { Id = 4, Name = "Transaction Date vs. Posting Date"},
                                                 new DateComparisonOption { Id = 5, Name = "Transaction Date vs. Due Date"}
                                             };
        }

        public static void Show()
        {
            var bform = new BackdatedTransactionsReportHost();

            var cont = new BackdatedTransactionsReportController(bform.View,
                                                                  new Client.Services.UmsMessageService(bform),
                                                                  new Client.Services.UmsErrorService(null));
            cont.ViewModel = new BackdatedTransactionsReportViewModel();
            // Single needs exactly one entry with Id 3; none or two would throw before the form
            // opens.
            cont.ViewModel.SelectedDateComparisonOption = cont.DateComparisonOptions.Single(x => x.Id == 3);

            (bform.ElementHost.Child as IUmsView).DataContext = cont;
            (bform.ElementHost.Child as IUmsView).Presenter = bform;

            // Initialize writes to ViewModel.SelectedSortOrder, so the view model must already be
            // assigned here.
            cont.Initialize();

            AccessManager.CUSIMDI.ShowForm(bform);
        }

        public override bool Initialize()
        {
	        // An empty constant list leaves SelectedSortOrder null, and GetSortBy then reads its
	        // CONST_VAL.
	        SortOptions = RemoteObjects.Invoke((ICommonUtils c) => c.ListConstants("BACKDATED_TRANSACTIONS_REPORT_SORTORDER"));
	        this.ViewModel.SelectedSortOrder = this.SortOptions.FirstOrDefault();
            return true;
        }
        #endregion

        #region GetReportData Methods

        protected override DataSet GetReportDataCore(ReportAction action,
                                                     ReportList report)
        {
	        // The sort choice travels as an extra table inside the limits DataSet, so one XML
	        // string carries both.
	        DataSet limits = this.BaseLimitOptions.Export();
	        DataTable sortBy = this.GetSortBy();
	        limits.Tables.Add(sortBy);
	        string limitsAsXml = limits.GetXml();

            // These values are read into locals before the remote call's lambda captures them.
            var reportQueryId  = report.ReportQuery.ReportQueryID;
            string limits2 = limitsAsXml;
            var userAltered = AccessManager.UserIDNo;
            // The comparison Id, the day threshold and the same-month flag are passed as separate
            // arguments, not inside the limits XML.
            return RemoteObjects.Invoke((IReport r) => r.GetBackdatedTransactionsReportData(reportQueryId, limits2, ViewModel.FromDate, 
                ViewModel.ThroughDate, ViewModel.SelectedDateComparisonOption.Id, ViewModel.ExcludeWhenDaysApartUnder, ViewModel.ExcludeTransFromSameMonthYear, userAltered));
        }

        private DataTable GetSortBy()
        {
            // Holds one column and one row; in the DataSet XML it appears as a SortBy element with
            // an OrderBy child.
            var dt = new DataTable("SortBy") { Columns = { { "OrderBy", typeof(string) } } };
            DataRow drow = dt.NewRow();
            drow["OrderBy"] = ViewModel.SelectedSortOrder.CONST_VAL;
            dt.Rows.Add(drow);
            return dt;
        }
        #endregion

        protected override ReportView GetReportView(ReportAction action)
        {
            // The report view is None for every action.
            return ReportView.None;
        }
    }
}
