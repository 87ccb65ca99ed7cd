/*
 * File server over ordinary file system paths: each transfer reads or writes the whole file at
 * remotePath in one call.
 */
using System.IO;
using NORDABEX.UMS.Shared.Models.FileTransfers;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.FileSystem.Internal
{
    internal class NetworkFileServer : FileServerBase
    {
        public NetworkFileServer(FileServerConfiguration config)
        {

        }

        public override byte[] DownloadFile(string remotePath)
        {
            return File.ReadAllBytes(remotePath);
        }

        public override void UploadFile(byte[] contents, string remotePath)
        {
            // Creates the file or overwrites an existing one.
            File.WriteAllBytes(remotePath, contents);
        }
    }
}
