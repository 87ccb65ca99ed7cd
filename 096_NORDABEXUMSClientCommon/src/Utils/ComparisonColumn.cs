/*
 * Comparable columns: PayMethod, CorePayMethod, Service and TransactionType, numbered from 0.
 */
namespace NORDABEX.UMS.Client.Common.Utils
{
  public enum ComparisonColumn
  {
    PayMethod = 0,
    CorePayMethod,
    Service,
    TransactionType
  }
}
