/*
 * Wallet payment kinds. Value 2 has no name, and Wallet is 3.
 */
namespace NORDABEX.UMS.Shared.Models.Payments.Wallet
{
    public enum PaymentType
    {
        OnlineCreditCard = 0,
        OnlineCheck = 1,

        Wallet = 3

    }
}
