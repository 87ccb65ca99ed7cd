/*
 * Bit flags for payment entry problems, so several can combine, for example 2 | 4 = 6.
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
  [Flags]
  public enum PaymentEntryErrorType
  {
    None = 0,
    Exception = 1,
    LocationNotAssocWithCustomer = 2,
    CustomerDoesNotHaveUtility = 4,
    DoNotAcceptPayments = 8,
  }
}
