namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
  /// <summary>
  /// The payment source a convenience fee is looked up for (the last argument of
  /// GetConvenienceFee); a payment taken at the new payment screen is 1, as the service fee
  /// dialog passes it.
  /// </summary>
  public enum ConvFeeCategory
  {
    PaymentConvenience = 1
  }
}
