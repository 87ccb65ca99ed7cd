/*
 * Check validation outcomes: None, Success, NotEnabled, Error, EmptyPayment and EmptyEndorsement.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
  public enum ValidateCheckResultType
  {
    None,
    Success,
    NotEnabled,
    Error,
    EmptyPayment,
    EmptyEndorsement
  }
}
