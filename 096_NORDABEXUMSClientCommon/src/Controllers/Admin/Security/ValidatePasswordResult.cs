/*
 * Two-value outcome of password validation: Success or Repeated.
 */
namespace NORDABEX.UMS.Client.Common.Controllers.Admin.Security
{
  public enum ValidatePasswordResult
  {
    Success,
    Repeated
  }
}
