namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
  /// <summary>
  /// Whether a payment has been exported; Pending is the default.
  /// </summary>
  public enum ExportFlag
  {
    Pending = 0,
    Exported,
    // The scheduled payments list's name for a payment not yet exported.
    NotExported = Pending
  }
}
