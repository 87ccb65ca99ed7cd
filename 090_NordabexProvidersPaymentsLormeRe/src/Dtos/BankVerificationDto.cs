/*
 * Groups a customer id, a bank token and two decimal amounts for a bank verification request.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class BankVerificationDto
    {
        public string customer_id { get; set; }
        public string bank_token { get; set; }
        public decimal first_amount { get; set; }
        public decimal second_amount { get; set; }
    }
}
