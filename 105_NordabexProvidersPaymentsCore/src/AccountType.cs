/*
 * Two account kinds numbered from 1, so the default value zero names neither of them.
 */
namespace Nordabex.Providers.Payments.Core
{
  public enum AccountType
  {
    Traditional = 1,
    Turnkey = 2
  }
}
