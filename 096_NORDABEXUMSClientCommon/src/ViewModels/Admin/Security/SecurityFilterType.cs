/*
 * Security filter targets: None, Roles, Users or Companies, numbered 0 to 3.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
  public enum SecurityFilterType
  {
    None     = 0,
    Roles    = 1,
    Users    = 2,
    Companies = 3,
  }
}
