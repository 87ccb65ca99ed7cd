/*
 * Repeat intervals from Once (0) through Daily, Weekly and Monthly to Yearly (4).
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{
  public enum RecurrenceType
  {
    Once = 0,
    Daily,
    Weekly,
    Monthly,
    Yearly
  }
}
