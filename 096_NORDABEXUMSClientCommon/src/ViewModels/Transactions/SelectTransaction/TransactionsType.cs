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
    NSF
  }

  #endregion reversal
}
