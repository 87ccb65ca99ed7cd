namespace NORDABEX.UMS.Client.Common.Controllers.Payments
{
  /// <summary>
  /// Selects which group of payment gateway settings is being edited.
  /// </summary>
  public enum GatewaySettingsType
  {
    CardNotPresent,
    CardPresent,
    CYLAVELSettings
  }
}
