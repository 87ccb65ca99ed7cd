namespace Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos
{
    public class StripeRefund
    {
    }
}
