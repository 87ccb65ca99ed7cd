using System.Data;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	/// <summary>
	/// Interface to handle file write operations on the FormatProcessors
	/// </summary>
    public interface IFileFormatWriter: IFileFormatProcessor
	{
		#region Methods
		/// <summary>
		/// Writes every row of the table in the processor's format.
		/// </summary>
		void Write(DataTable dtbRecords);
		#endregion
	}
}
