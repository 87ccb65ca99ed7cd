/*
 * End-page choices of the transactions wizard, with None first at 0.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionsWizardPages
{
  public enum TransactionsWizardEndPageType
  { 
    None,
    NewTransactionType,
    AddSameTransactionType,
    EditSameTransactionType
  }
}
