namespace NORDABEX.UMS.Client.Common.Utils
{
	/// <summary>
	/// Result codes of MAPISendMail (native values); any other native code is a failure.
	/// </summary>
	public enum MAPIReturnCode : uint
	{
		Success = 0,
		UserAbort = 1
	}
}
