namespace NORDABEX.UMS.Shared.Models.SelfService
{
    /// <summary>
    /// The payment services a customer can be barred from on self service, as core pay methods:
    /// the card (CC) and the bank draft (ACH). The customer control panel matches the disallowed
    /// pay methods' CorePayMethodID against them.
    /// </summary>
    public enum PaymentServiceTypeEnum
    {
        CC = (int)CorePayMethod.CreditCard,
        ACH = (int)CorePayMethod.Draft
    }
}
