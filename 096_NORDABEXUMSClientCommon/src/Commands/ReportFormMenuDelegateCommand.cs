using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Shared.Models.Reports;

namespace NORDABEX.UMS.Client.Common.Commands
{
    /// <summary>
    /// Represents a report command that checks if a user has access to a certain type of activity and execute a command to show an instance of the report form.
    /// There might be database permission check that can still stop the command form displaying.
    /// </summary>
    public sealed class ReportFormMenuDelegateCommand<T> : MenuDelegateCommand where T : NordabexReportBaseForm
    {
        /// <summary>
        /// Passed to the report form controller when the form is opened.
        /// </summary>
        public ReportTypeEnum ReportType { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ReportFormMenuDelegateCommand(ReportTypeEnum reportType, UMSActivity activity)
            : this(reportType, activity, ShowWindowStyle.SingleFormInstance)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ReportFormMenuDelegateCommand(ReportTypeEnum reportType, UMSActivity activity, ShowWindowStyle showWindowStyle)
            : base(activity, showWindowStyle)
        {
            ReportType = reportType;
        }

        protected override void DoCommand(object parameter)
        {
            // The controller builds the form for this report type; nothing happens when no MDI
            // container is set.
            AccessManager.CUSIMDI?.ShowFormEx<T>(new ReportFormInstanceController<T>(ReportType), Activity, ShowWindowStyle);
        }
    }
}
