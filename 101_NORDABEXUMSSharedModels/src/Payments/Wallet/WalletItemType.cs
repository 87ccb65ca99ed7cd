/*
 * Lookup entry naming a kind of wallet item by ID and description.
 */
namespace NORDABEX.UMS.Shared.Models.Payments.Wallet
{
    public class WalletItemType
    {
        public virtual int WalletItemTypeID { get; set; }
        public virtual string Description { get; set; }
    }
}
