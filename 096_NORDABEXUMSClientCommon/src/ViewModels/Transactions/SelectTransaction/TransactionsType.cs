namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction
{
  #region reversal

  /// <summary>
  /// Kind of transaction being reversed or marked NSF; None is the default.
  /// </summary>
  public enum TransactionsType
  {
    None = 0,
    Reversal = 1,
    NSF,
    // The select view model's name for no kind chosen yet.
    NotSpecified = None
  }

  #endregion reversal
}
