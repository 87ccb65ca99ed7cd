/*
 * Exposes three RUBS report commands, for the unit list, demographic list and yearly usage
 * summary, as ICommand properties, and exports the class through MEF as an IUmsCommandManager.
 * Each command is created once in the constructor from a report type and a UMS activity. Because
 * its field is readonly, each property returns that one instance every time.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.UI;
using System.ComponentModel.Composition;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Commands.Managers
{
    [Export(typeof(IUmsCommandManager))]
    public class RUBSReportCommandManager : CommandManagerBase
    {
        /// <summary>
        /// The unit list command is typed on RUBSUnitList and paired with
        /// ReportTypeEnum.RubsUnitList. The other two commands also use Rubs-prefixed report types.
        /// </summary>
        private readonly ReportFormMenuDelegateCommand<RUBSUnitList> _UnitListingCommand;
        private readonly ReportFormMenuDelegateCommand<DemographicList> _DemographicListCommand;
        private readonly ReportFormMenuDelegateCommand<YearlyUsageSummary> _YearlyUsageSummaryCommand;

        [MenuItemEntryType(MenuItemEntryType.UnitListingReport)]
        public ICommand UnitListingCommand
        {
            get { return _UnitListingCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.DemographicListReport)]
        public ICommand DemographicListCommand
        {
            get { return _DemographicListCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.YearlyUsageSummaryReport)]
        public ICommand YearlyUsageSummaryCommand
        {
            get { return _YearlyUsageSummaryCommand; }
        }

        /// <summary>
        /// Each report gets a different activity (UNIT_LIST, DEMOGRAPHIC_LIST, USAGE_SUMMARY), so
        /// no two of these commands share an activity value.
        /// </summary>
        public RUBSReportCommandManager()
        {
            _UnitListingCommand = new ReportFormMenuDelegateCommand<RUBSUnitList>(ReportTypeEnum.RubsUnitList, UMSActivity.UNIT_LIST);
            _DemographicListCommand = new ReportFormMenuDelegateCommand<DemographicList>(ReportTypeEnum.RubsDemographicList, UMSActivity.DEMOGRAPHIC_LIST);
            _YearlyUsageSummaryCommand = new ReportFormMenuDelegateCommand<YearlyUsageSummary>(ReportTypeEnum.RubsYearlyUsageSummary, UMSActivity.USAGE_SUMMARY);
        }
    }
}
