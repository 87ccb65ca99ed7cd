/*
 * Account update modes: None, AccountNo or LocationNo, numbered 0 to 2.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Customer
{
  public enum UpdateAccountMode
  {
    None = 0,
    AccountNo = 1,
    LocationNo = 2
  }
}
