/*
 * Wallet entry owned by a user, with its type, default flag, attached token and draft records, and
 * the recurring payment links that use it. UserWalletItemID is its own property here and is not
 * routed through the inherited ModelID.
 */
using System.Collections.Generic;

namespace NORDABEX.UMS.Shared.Models.Payments.Wallet
{
    public class UserWalletItem : ModelBase
    {
        public virtual int UserWalletItemID { get; set; }
        public virtual int UserIDNo { get; set; }
        public virtual User User { get; set; }
        public virtual int WalletItemTypeID { get; set; }
        public virtual WalletItemType WalletItemType { get; set; }
        public virtual bool IsDefault { get; set; }
        public virtual WalletItemToken WalletItemToken { get; set; }
        public virtual WalletItemDraft WalletItemDraft { get; set; }
        public virtual List<RecurringWalletItem> RecurringItems { get; set; }
    }
}
