/*
 * Draft record attached to a wallet item, holding the wallet item ID, draft ID, name on account
 * and the Draft itself.
 */
namespace NORDABEX.UMS.Shared.Models.Payments.Wallet
{
    public class WalletItemDraft
    {
        public virtual int UserWalletItemID { get; set; }
        public virtual int DraftID { get; set; }
        public virtual string NameOnAccount { get; set; }
        public virtual Draft Draft { get; set; }
    }
}
