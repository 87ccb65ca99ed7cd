/*
 * Static helpers for payment code: date math, a Unix timestamp, provider lookup by name and
 * payment type through an imported ProviderManager, and copies of the description and custom data
 * builders from PaymentFormParameter.
 */
using System;
using System.ComponentModel.Composition;
using System.Text;

namespace Nordabex.Providers.Payments.Core
{
  public static class PaymentProviderUtils
  {
    /// <summary>
    /// Filled by the MEF Import; GetPaymentProvider dereferences it, so composition must run before
    /// any lookup.
    /// </summary>
    [Import]
    public static Nordabex.Provider.Abstractions.ProviderManager Providers { get; private set; }

    /// <summary>
    /// Adds one month, then steps back by that month's day number, which lands on the last day of
    /// the original month. This works even when AddMonths clamps a 31st to a shorter month. The
    /// time of day is kept.
    /// </summary>
    public static DateTime ToLastDayOfMonth(this DateTime date)
    {
      DateTime nextMonth = date.AddMonths(1);
      DateTime lastDayOfMonth = nextMonth.AddDays(-(nextMonth.Day));

      return lastDayOfMonth;
    }

    /// <summary>
    /// Returns seconds since the Unix epoch as a double, including the fractional part.
    /// </summary>
    public static double EpochTimeStamp()
    {
      return DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
    }

    public static Abstractions.IPaymentProvider GetPaymentProvider(string providerName, PaymentType paymentType)
    {
      if (providerName == null) return null;
      // Only the two card payment types look up a card provider; every other type, Wallet and
      // Other included, is looked up as a check provider.
      if (paymentType == PaymentType.OnlineCreditCard || paymentType == PaymentType.CreditCard)
        return Providers.GetProvider<Abstractions.ICreditCardPaymentProvider>(providerName);
      else
        return Providers.GetProvider<Abstractions.IElectronicCheckProvider>(providerName);
    }

    public static string GetDescription(string invoice, string locationNumber)
    {
      if (string.IsNullOrEmpty(invoice))
      {
        throw new ArgumentException("payment invoice is null or empty");
      }
      if (string.IsNullOrEmpty(locationNumber))
      {
        return $"Online - Invoice:{invoice}";
      }
      return $"Online - Invoice:{invoice}-Loc:{locationNumber}";
    }
    public static string GetCustomData(string accountNumber, string username)
    {
      var sb = new StringBuilder();
      if (!string.IsNullOrEmpty(username))
      {
        sb.AppendFormat("User:{0} ", username);
      }
      sb.AppendFormat("Acct:{0}", accountNumber);
      return sb.ToString();
    }
  }
}
