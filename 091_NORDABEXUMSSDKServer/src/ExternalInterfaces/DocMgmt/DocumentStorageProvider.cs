/*
 * Holds three document storage provider names as string constants.
 */
namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.DocMgmt
{

	public static class DocumentStorageProvider
	{
		public const string Default = "Default";
		public const string DocStar = "DocStar";
		public const string Laserfiche = "Laserfiche";
	}
}
