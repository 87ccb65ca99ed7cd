/*
 * Signature for file processor events, passing the raising processor and its event arguments.
 */
namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	public delegate void FileProcessEventHandler(IFileProcessor sender, FileProcessEventArgs fpe);
}
