/*
 * Name and value pair for one hidden form field.
 */
namespace NORDABEX.UMS.Shared.Models.Payments.Wallet
{
    public class PaymentFormField
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
