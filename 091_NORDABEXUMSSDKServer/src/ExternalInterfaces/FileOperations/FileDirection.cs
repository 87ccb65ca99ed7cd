/*
 * Marks whether a file is imported or exported. Values start at 1, not 0.
 */
namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	public enum FileDirection
	{
		Import    = 0x00000001,
		Export    = 0x00000002
	}		
}
