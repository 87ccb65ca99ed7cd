/*
 * Wraps a bank token's id, owning account, creation stamp, type and used flag around its
 * BankDetailsDto.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class BankTokenDto
    {
        public string id { get; set; }
        public string stripe_account_id { get; set; }
        /// <summary>
        /// created is an int, like the other timestamps in these types.
        /// </summary>
        public int created { get; set; }
        public string type { get; set; }
        public bool used { get; set; }
        public BankDetailsDto bank_account { get; set; }
    }
}
