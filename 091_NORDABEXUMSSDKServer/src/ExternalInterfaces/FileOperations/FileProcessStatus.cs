/*
 * File process states. None is 1, so the default value zero matches no member.
 */
namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	public enum FileProcessStatus
	{
		None        = 0x00000001,
		Started     = 0x00000002,
		InProgress  = 0x00000003,
		Stopped     = 0x00000004,
		Completed   = 0x00000005
	}
}
