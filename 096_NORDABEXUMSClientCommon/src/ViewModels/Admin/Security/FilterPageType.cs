/*
 * Filter page kinds, numbered explicitly from None (0) to ChooseCompanyOrCommunity (5).
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
  public enum FilterPageType
  {
    None = 0,
    Users = 1,
    Roles = 2,
    Company = 3,
    Community = 4,
    ChooseCompanyOrCommunity = 5
  }
}
