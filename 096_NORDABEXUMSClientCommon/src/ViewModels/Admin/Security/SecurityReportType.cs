/*
 * Security report kinds: None is 0, and the three reports are numbered 1 to 3.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
  public enum SecurityReportType
  {
    None = 0,
    UserAccessReport = 1,
    RoleAccessReport = 2,
    SecurityAccessReport = 3
  }
}
