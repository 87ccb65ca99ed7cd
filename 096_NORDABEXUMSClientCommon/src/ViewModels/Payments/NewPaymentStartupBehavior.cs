namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
  /// <summary>
  /// What the new payment screen does on opening; None is the default.
  /// </summary>
  public enum NewPaymentStartupBehavior
  {
    None,
    InitializeNewPayment,
    PayContractDownPayment,
    EditPayment,
    // The names the new payment controller starts the screen with.
    NewPayment = InitializeNewPayment,
    Update = EditPayment
  }
}
