/*
 * String constants for client bundle packages: prefixes for product names and package ids, and the
 * names of installation option variables.
 */
namespace Nordabex.Ums.Deployment.Shared
{
	public readonly struct ClientConstants
	{
		public const string PackageProductNameStart = "ums client -";
		public const string PackageIdStart = "UmsClient";


		#region Installation Options Variable Strings.
		public const string BA_InstallUms = "InstallUms";
		public const string BA_ClientBitness = "ClientBitness"; // x64 or x86.
		#endregion
	}
}
