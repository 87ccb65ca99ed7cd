namespace NORDABEX.UMS.Client.Common.Controllers.Payments
{
  /// <summary>
  /// Selects which group of payment gateway settings is being edited.
  /// </summary>
  public enum GatewaySettingsType
  {
    CardNotPresent,
    CardPresent,
    CYLAVELSettings,
    // The final bill wizard deletes a recurring card token with the card-not-present settings.
    WS = CardNotPresent,
    // The customer control panel's stored-card (customer database) tokens use the card not present settings.
    CustomerDb = CardNotPresent
  }
}
