namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.PaymentGateWay
{
	/// <summary>
	/// The WalletItemTypeID of a wallet row (the lookup rows are NORDABEX.UMS.Shared.Models.Payments.Wallet.WalletItemType):
	/// a token item holds a gateway token; the other rows are read as bank drafts.
	/// </summary>
	public enum WalletItemType
	{
		Token = 2
	}
}
