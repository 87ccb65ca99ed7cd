/*
 * Token record attached to a wallet item that joins it to a recurring payment token and a gateway,
 * through both IDs and navigation properties.
 */
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;

namespace NORDABEX.UMS.Shared.Models.Payments.Wallet
{
    public class WalletItemToken
    {
        public virtual int UserWalletItemID { get; set; }
        public virtual int PaymentTokenID { get; set; }
        public virtual int GatewayID { get; set; }
        public virtual UserWalletItem WalletItem { get; set; }
        public virtual RecurringPaymentToken Token { get; set; }
        public virtual Gateway Gateway { get; set; }
    }
}
