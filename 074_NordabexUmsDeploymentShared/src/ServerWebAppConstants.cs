/*
 * Name prefix, id prefix and the full x64 package id for the web application package.
 */
namespace Nordabex.Ums.Deployment.Shared
{
	public readonly struct ServerWebAppConstants
	{
		public const string PackageProductNameStart = "ums web -";
		public const string PackageIdStart = "UmsWebApp";
		public const string PackageId = "UmsWebAppx64";
	}
}
