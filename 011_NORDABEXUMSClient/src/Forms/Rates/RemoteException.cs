namespace NORDABEX.UMS.Client.Forms.Rates
{
	/// <summary>
	/// The client messages the service dependent rate form shows by name. Each is the message's
	/// number, which is its key in the client message table.
	/// </summary>
	internal static class RemoteException
	{
		internal const int NEED_ONE_TIER = (int)NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.OneTierLeftIsRequired;
		internal const int SERVICE_DEP_RATE_TIER_DELETION_FAIL = (int)NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.MSG_TEMP_PROBLEM_DELETING;
	}
}
