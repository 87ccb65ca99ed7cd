/*
 * Builds the meter-report menu commands and exposes each one as an ICommand property tagged with
 * the MenuItemEntryType it belongs to. Six are report-form commands, each built from a report
 * model type, a ReportTypeEnum value and a UMSActivity. The missing-meter command is a plain
 * advanced command, so its enablement and action come from two handlers attached in the
 * constructor: one gates it on admin status and the other opens its controller.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Controllers.Reports;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Reports;
using System.ComponentModel.Composition;
using System.Windows.Input;
using MenuItemEntryType = NORDABEX.UMS.Shared.Models.UI.MenuItemEntryType;

namespace NORDABEX.UMS.Client.Commands.Managers;

/// <summary>
/// Exported through MEF as IUmsCommandManager, so a composition container creates it with the
/// parameterless constructor below, alongside the other exported managers.
/// </summary>
[Export(typeof(IUmsCommandManager))]
public class MeterReportCommandManager : CommandManagerBase
{
    private readonly ReportFormMenuDelegateCommand<EcoderStatus> _ECoderCommand;
    private readonly ReportFormMenuDelegateCommand<MeterChangeOutReport> _MeterChangeOutCommand;
    private readonly ReportFormMenuDelegateCommand<MeterList> _MeterListCommand;
    private readonly ReportFormMenuDelegateCommand<MeterInventoryList> _MeterInventoryListCommand;
    private readonly ReportFormMenuDelegateCommand<MeterAging> _MeterAgingCommand;
    private readonly ReportFormMenuDelegateCommand<BackflowList> _BackflowListCommand;
    /// <summary>
    /// Not a report-form command, so the constructor must subscribe its CanExecute and Execute
    /// handlers by hand.
    /// </summary>
    private readonly AdvancedMenuDelegateCommand _MissingMeterReport;

    [MenuItemEntryType(MenuItemEntryType.EcoderStatus)]
    public ICommand ECoderCommand => _ECoderCommand;

    [MenuItemEntryType(MenuItemEntryType.MeterChangeOutReport)]
    public ICommand MeterChangeOutCommand => _MeterChangeOutCommand;

    [MenuItemEntryType(MenuItemEntryType.MeterListCommand)]
    public ICommand MeterListCommand => _MeterListCommand;

    [MenuItemEntryType(MenuItemEntryType.MeterInventoryListCommand)]
    public ICommand MeterInventoryListCommand => _MeterInventoryListCommand;

    [MenuItemEntryType(MenuItemEntryType.MeterAgingReportCommand)]
    public ICommand MeterAgingCommand => _MeterAgingCommand;

    [MenuItemEntryType(MenuItemEntryType.BackFlowListCommand)]
    public ICommand BackflowListCommand => _BackflowListCommand;

    [MenuItemEntryType(MenuItemEntryType.MissingMeterReport)]
    public ICommand MissingMeterReport => _MissingMeterReport;

    public MeterReportCommandManager()
    {
        // Each report command pairs the report model type with its ReportTypeEnum value and
        // activity. The inventory list uses RRPT_Inventory and the backflow list uses
        // RRPT_BackFlowPreventionList, so their activity names do not simply repeat the report
        // name.
        _ECoderCommand = new ReportFormMenuDelegateCommand<EcoderStatus>(
            ReportTypeEnum.EcoderStatus,
            UMSActivity.RRPT_EcoderStatus);
        _MeterChangeOutCommand = new ReportFormMenuDelegateCommand<MeterChangeOutReport>(
            ReportTypeEnum.MeterChangeOutReport,
            UMSActivity.RRPT_MeterChangeOutReport);
        _MeterListCommand = new ReportFormMenuDelegateCommand<MeterList>(
            ReportTypeEnum.MeterList,
            UMSActivity.RRPT_MeterList);
        _MeterInventoryListCommand = new ReportFormMenuDelegateCommand<MeterInventoryList>(
            ReportTypeEnum.MeterInventoryList,
            UMSActivity.RRPT_Inventory);
        _MeterAgingCommand = new ReportFormMenuDelegateCommand<MeterAging>(
            ReportTypeEnum.MeterAging,
            UMSActivity.RRPT_MeterAging);
        _BackflowListCommand = new ReportFormMenuDelegateCommand<BackflowList>(
            ReportTypeEnum.BackflowList,
            UMSActivity.RRPT_BackFlowPreventionList);
        _MissingMeterReport = new AdvancedMenuDelegateCommand(UMSActivity.RRPT_MissingMeterReport);
        // The handlers are subscribed once here and, because the field is readonly, stay attached
        // for the life of the manager.
        _MissingMeterReport.CanExecute += MissingMeterReport_CanExecute;
        _MissingMeterReport.Execute += MissingMeterReport_Execute;
    }

    private void MissingMeterReport_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        MissingMeterReportController.Show();
    }

    private void MissingMeterReport_CanExecute(object sender, SDK.Common.CanExecuteEventArgs<object> e)
    {
        // Enablement depends only on AccessManager.IsAdmin; this handler does not consult the
        // RRPT_MissingMeterReport activity passed to the command.
        e.CanExecute = AccessManager.IsAdmin;
    }
}
