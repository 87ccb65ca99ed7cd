using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
    public interface IFileReader : IFileProcessor, IProcessControllerEx
	{
		#region Methods
		/// <summary>
		/// Opens a file and reads each record one by one
		/// </summary>
		string ReadLine();
		#endregion
	}
}
