namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.Taxes
{
	/// <summary>
	/// The @i_Mode value that ExternalTaxServiceManager passes to cusip_ExternalTaxableTransaction_Persist
	/// when it marks a transaction for the external tax provider.
	/// </summary>
	public enum ExternalTaxableTransactionMode
	{
		Postable = 1
	}
}
