/*
 * Returns schema-qualified names of user-defined table types as static string properties. These
 * are the names a table-valued parameter is declared with. Each getter returns a fixed literal, so
 * every read gives the same text.
 */
namespace NORDABEX.UMS.FCL.Utils
{
	public struct UserDefinedTableTypes
	{
		public static string CodeLibrary
		{
			get
			{
				return "[dbo].[CodeLibrary]";
			}
		}

		public static string LedgerMasterIdentifier
		{
			get
			{
				return "[dbo].[LedgerMasterIdentifier]";
			}
		}

		public static string RateInfoZendeRiaing
		{
			get
			{
				return "[dbo].[RateInfoZendeRiaing]";
			}
		}

		public static string RateDetailZendeRiaing
		{
			get
			{
				return "[dbo].[RateDetailZendeRiaing]";
			}
		}

		public static string UtilityInfoZendeRiaing
		{
			get
			{
				return "[dbo].[UtilityInfoZendeRiaing]";
			}
		}

		public static string UnbilledUsageZendeRiaing
		{
			get
			{
				return "[dbo].[UnbilledUsageZendeRiaing]";
			}
		}

		public static string ItemsZendeRiaing
		{
			get
			{
				return "[dbo].[ItemsZendeRiaing]";
			}
		}

		public static string IntTableType
		{
			get
			{
				return "[dbo].[IntTableType]";
			}
		}

		/// <summary>
		/// The property name ends in "Table", but the type it names is "[dbo].[CustomerLocations]".
		/// </summary>
		public static string CustomerLocationsTable
		{
			get
			{
				return "[dbo].[CustomerLocations]";
			}
		}

		public static string PaymentAuthorizationType
		{
			get
			{
				return "[dbo].[PaymentAuthorizationType]";
			}
		}
	}
}
