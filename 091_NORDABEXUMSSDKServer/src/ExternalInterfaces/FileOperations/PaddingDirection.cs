/*
 * Padding sides: none, left, right, or custom (0x63, which is 99).
 */
namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	public enum PaddingDirection
	{
		None      = 0x00000000,
		Left      = 0x00000001,
		Right     = 0x00000002,
		Custom    = 0x00000063
	}
}
