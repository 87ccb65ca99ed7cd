/*
 * Publishes five backflow and device-testing report commands to the menu system: the class is
 * exported through MEF under the IUmsCommandManager contract, and each command is exposed as an
 * ICommand property tagged with a MenuItemEntryType. Three commands are generic report-form
 * commands built from a report type and an activity. The two device-testing commands are plain
 * AdvancedMenuDelegateCommand objects whose CanExecute and Execute events are wired in the
 * constructor to handlers in this class. Those handlers gate on view rights for the matching
 * activity and open the report through a static controller Show call.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.FWK.UI;
using System;
using System.ComponentModel.Composition;
using NORDABEX.UMS.Client.Controllers.Reports;

namespace NORDABEX.UMS.Client.Commands.Managers
{
    /// <summary>
    /// MEF builds this class through its parameterless constructor, the only one declared.
    /// </summary>
    [Export(typeof(FWK.UI.IUmsCommandManager))]
    public class BackflowReportCommandManager : CommandManagerBase
    {
        /// <summary>
        /// For a report-form command, the generic argument is the report model; this class attaches
        /// no handlers to these three.
        /// </summary>
        private readonly ReportFormMenuDelegateCommand<BackflowTestingResults> _BackflowHistoryCommand;
        private readonly ReportFormMenuDelegateCommand<BackflowTestingSchedule> _BackflowTestingScheduleCommand;
        private readonly ReportFormMenuDelegateCommand<TesterList> _TesterListCommand;
        /// <summary>
        /// Device-testing commands are built without a form type and get their behaviour only from
        /// the event handlers subscribed in the constructor.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _DeviceTestingScheduleCommand;
        private readonly AdvancedMenuDelegateCommand _DeviceTestingHistoryCommand;

        #region Properties

        /// <summary>
        /// The getter returns the readonly field, so every read yields the same command instance
        /// created in the constructor; the attribute ties the property to its menu entry.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.BackflowHistoryReport)]
        public System.Windows.Input.ICommand BackflowHistoryCommand { get { return _BackflowHistoryCommand; } }

        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.BackflowTestingScheduleReport)]
        public System.Windows.Input.ICommand BackflowTestingScheduleCommand { get { return _BackflowTestingScheduleCommand; } }

        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.TesterListReport)]
        public System.Windows.Input.ICommand TesterListCommand { get { return _TesterListCommand; } }

        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.DeviceTestingReport)]
        public System.Windows.Input.ICommand DeviceTestingScheduleCommand { get { return _DeviceTestingScheduleCommand; } }

        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.DeviceTestingHistoryReport)]
        public System.Windows.Input.ICommand DeviceTestingHistoryCommand { get { return _DeviceTestingHistoryCommand; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the report form menu delegate.
        /// </summary>       
        public BackflowReportCommandManager()
        {
            // Each report command pairs a ReportTypeEnum value with the UMSActivity of the same
            // name, except the tester list, whose activity is ShowTesterListReport.
            _BackflowHistoryCommand = new ReportFormMenuDelegateCommand<BackflowTestingResults>(ReportTypeEnum.BackflowHistoryReport, UMSActivity.BackflowHistoryReport);
            _BackflowTestingScheduleCommand = new ReportFormMenuDelegateCommand<BackflowTestingSchedule>(ReportTypeEnum.BackflowTestingScheduleReport, UMSActivity.BackflowTestingScheduleReport);
            _TesterListCommand = new ReportFormMenuDelegateCommand<TesterList>(ReportTypeEnum.TesterListReport, UMSActivity.ShowTesterListReport);
            _DeviceTestingScheduleCommand = new AdvancedMenuDelegateCommand(UMSActivity.DeviceTestingScheduleReport);
            // Handlers are attached once here and never detached; the fields are readonly, so the
            // subscriptions last for the manager's lifetime.
            _DeviceTestingScheduleCommand.CanExecute += DeviceTestingScheduleReport_CanExecute;
            _DeviceTestingScheduleCommand.Execute += DeviceTestingScheduleReport_Execute;
            _DeviceTestingHistoryCommand = new AdvancedMenuDelegateCommand(UMSActivity.DeviceTestingHistoryReport);
            _DeviceTestingHistoryCommand.CanExecute += DeviceTestingHistoryReport_CanExecute;
            _DeviceTestingHistoryCommand.Execute += DeviceTestingHistoryReport_Execute;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Opens the report through the controller's static Show; the sender and event arguments
        /// are not used.
        /// </summary>
        private void DeviceTestingScheduleReport_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            DeviceTestingScheduleReportController.Show();
        }


        /// <summary>
        /// The report only shows data, so view rights on its activity are enough to open it.
        /// </summary>
        private void DeviceTestingScheduleReport_CanExecute(object sender, SDK.Common.CanExecuteEventArgs<object> e)
        {
            // The result is assigned rather than combined, so any value already in e.CanExecute is
            // replaced by the view-rights check.
            e.CanExecute = FWK.UI.AccessHelper.CanView(UMSActivity.DeviceTestingScheduleReport);
        }


        private void DeviceTestingHistoryReport_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            DeviceTestingHistoryReportController.Show();
        }


        /// <summary>
        /// Same rule as the schedule report but checked against the history activity, so a user can
        /// have one device report enabled and not the other.
        /// </summary>
        private void DeviceTestingHistoryReport_CanExecute(object sender, SDK.Common.CanExecuteEventArgs<object> e)
        {
            e.CanExecute = FWK.UI.AccessHelper.CanView(UMSActivity.DeviceTestingHistoryReport);
        }

        #endregion
    }
}
