/*
 * Package kinds of a WiX bundle, numbered explicitly from 0 so the integer values stay fixed.
 */
namespace Nordabex.Ums.Deployment.Shared.Models
{
	/// <summary>
	/// https://wixtoolset.org/documentation/manual/v3/bundleextensionreference/bafunctions_net.html
	/// </summary>
	public enum WixPackageType
	{
		Executable = 0,
		InstallerPackage = 1,
		InstallerPatch = 2,
		InstallerUpdate = 3,
		Unknown = 4
	}
}
