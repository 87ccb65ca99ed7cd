/*
 * Data types a file field may hold. Custom is 0x63, which is 99, and sits apart from the small
 * sequential codes.
 */
namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	public enum FieldDataType
	{
		None          = 0x00000000,
		String        = 0x00000001,
		Interger      = 0x00000002,
		Decimal       = 0x00000003,
        DateTime      = 0x00000004,
		Currency      = 0x00000005,
		Boolean       = 0x00000006,
		Custom        = 0x00000063
	}		
}
