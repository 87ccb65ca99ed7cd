/*
 * Link record joining a recurring payment to a wallet item. It holds both IDs and the matching
 * navigation properties, all virtual so derived types can override them.
 */
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
namespace NORDABEX.UMS.Shared.Models.Payments.Wallet
{
    public class RecurringWalletItem
    {
        public virtual int RecurringPaymentID { get; set; }
        public virtual int UserWalletItemID { get; set; }
        public virtual RecurringPayment RecurringPayment { get; set; }
        public virtual UserWalletItem WalletItem { get; set; }
    }
}
