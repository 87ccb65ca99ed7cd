namespace NORDABEX.UMS.Client.Forms.Rates
{
	/// <summary>
	/// The tier checks of the minimum and consumption rate form: the numbers of the client
	/// messages (the keys of the message table) that ask for a minimum tier, or for a minimum and
	/// a consumption tier.
	/// </summary>
	internal enum ErrorCodes
	{
		MIN_TIER_REQUIRED = (int)NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.MSG_ATLEAST_ONE_MIN_DETAIL_REQD,
		MINIMUM_AND_TIER_REQUIRED = (int)NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.MSG_ATLEAST_ONE_CONS_AND_MIN_REQD
	}
}
