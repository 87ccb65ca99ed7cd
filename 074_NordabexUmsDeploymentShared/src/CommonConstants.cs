/*
 * Shared string constants: package ids for each bitness, public web links, the flag values for
 * set, unset and zero, and a log prefix for custom actions.
 */
namespace Nordabex.Ums.Deployment.Shared
{
	public readonly struct CommonConstants
	{
		public const string UMSx64 = "UMSx64";
		public const string UMSx86 = "UMSx86";
		public const string UmsHomePageUrl = "https://www.vendor.example/software/billing/";
		public const string UmsNewsUrl = "http://www.vendor.example/news/";
		public const string LicenseUrl = "https://www.vendor.example/legal/";
		public const string Set = "1";
		public const string Unset = "";
		public const string SetZero = "0";
		public const string CustomAction_LogPrefix = "NORDABEX_CA";
	}
}
