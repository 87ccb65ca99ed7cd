using System.Data;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.DataExchange
{
	/// <summary>
	/// Provides methods to handle DataExchange providers.  All modules are required to implement this interface.
	/// </summary>
	public interface IDataExchangeServiceProvider
	{
		FileOperations.IFileProcessor CreateFileProcessor();
		/// <summary>
		/// blnIncludeExported controls whether records that were already exported are included in
		/// the result.
		/// </summary>
		DataTable LoadProcessData(string inXml, bool blnIncludeExported);
		/// <summary>
		/// This is used for grid operations.
		/// </summary>
		DataTable ExportTrans { get; }
		
	}
}
