/*
 * Holds an account's fee schedule as decimals, with separate base fees for echeck, NSF and EMV,
 * plus a turnkey flag.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeAccountFeeRateDto
    {
        public decimal monthly_fee { get; set; }
        /// <summary>
        /// fee_percentage and fee_base are separate values, and this type applies no formula that
        /// combines them.
        /// </summary>
        public decimal fee_percentage { get; set; }
        public decimal fee_base { get; set; }
        public decimal echeck_fee_base { get; set; }
        public decimal nsf_fee_base { get; set; }
        public bool is_turnkey { get; set; }              

        public decimal emv_readers { get; set; }

        public decimal emv_fee { get; set; }
        public decimal emv_fee_base { get; set; }
    }
}
