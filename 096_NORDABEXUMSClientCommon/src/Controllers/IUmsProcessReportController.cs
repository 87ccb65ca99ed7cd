/*
 * Contract for a process controller with limits that also offers report actions: preview, print,
 * export and email commands, each paired with a Can flag, plus the controller's ReportType.
 */
using System.Windows.Input;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Reports;

namespace NORDABEX.UMS.Client.Common.Controllers
{
  public interface IUmsProcessReportController<T, V> : IUmsProcessLimitsController<T, V> where T:class, IUmsViewModel where V:IProcessBase
  {
    ICommand PreviewCommand { get; }

    ICommand PrintCommand { get; }

    ICommand ExportCommand { get; }

    ICommand EmailCommand { get; }

    bool CanPreview { get; }

    bool CanPrint { get; }

    bool CanExport { get; }

    bool CanEmail { get; }

    ReportTypeEnum ReportType { get; }
  }
}
