/*
 * Payment kinds; the value 2 is skipped, and OnlineCreditCard is zero, so it is the default.
 */
namespace Nordabex.Providers.Payments.Core
{
    public enum PaymentType
    {
        OnlineCreditCard = 0,
        OnlineCheck = 1,
        Wallet = 3,
        Other = 4,
        CreditCard = 5,
        ElectronicCheck = 6
    }
}
