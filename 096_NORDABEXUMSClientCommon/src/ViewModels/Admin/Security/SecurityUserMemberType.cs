/*
 * Security user membership kind: None, Company or Property.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
  public enum SecurityUserMemberType
  {
    None = 0,
    Company,
    Property,
  }
}
