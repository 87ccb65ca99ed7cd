/*
 * Declares a disposable file transfer contract that moves files in both directions, by local path
 * or as a byte array, and can test its connection.
 */
using System;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.FileSystem
{
	public interface IFileServer : IDisposable
	{
		void DownloadFile(String remotePath, string localPath);

        Byte[] DownloadFile(String remotePath);

        void UploadFile(String localPath, String remotePath);

        void UploadFile(Byte[] contents, String remotePath);

		bool TestConnection();
	}
}
