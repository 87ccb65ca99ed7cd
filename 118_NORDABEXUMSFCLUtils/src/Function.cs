/*
 * Exposes schema-qualified names of database scalar functions as static read-only properties.
 */
namespace NORDABEX.UMS.FCL.Utils
{
	public struct Function
	{
		public static string IsOnShutOff
		{
			get
			{
				return "[dbo].[cusif_IsOnShutOff]";
			}
		}

		public static string LatestCustomerLocationStatementDate => "[dbo].[cusif_LatestCustomerLocationStatementDate]";

		public static string MaxStatmentDateInRange => "[dbo].[cusif_MaxStatementDateInRange]";
	}
}
