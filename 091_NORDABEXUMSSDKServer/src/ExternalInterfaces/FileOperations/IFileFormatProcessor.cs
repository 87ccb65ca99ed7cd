namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	/// <summary>
	/// Interface that will expose the necessary methods for the FormatProcessors
	/// </summary>
	public interface IFileFormatProcessor
	{
		#region Properties
		/// <summary>
		/// Links a format processor back to the processor that owns it.
		/// </summary>
		IFileProcessor FileProcessor {get; set;}
		#endregion		
	}
}
