/*
 * Record layout of a file: fixed width, delimited, XML, or custom (99).
 */
namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{		
	public enum FileFormat
	{
		FixedWidth  = 0x00000001,
		Delimited   = 0x00000002,
		XML         = 0x00000003,
		Custom		= 0x00000063
	}			
}
