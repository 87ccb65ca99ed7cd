/*
 * Names Win32 system error codes as an int-backed enum.
 */
namespace Nordabex.Ums.Deployment.Shared
{
	/// <summary>
	/// https://msdn.microsoft.com/en-us/library/windows/desktop/ms681382(v=vs.85).aspx
	/// </summary>
	public enum Error : int
	{
		UserCancelled = 1223,
	}
}
