using NORDABEX.UMS.SDK.Common.ExternalInterfaces.FileSystem.Internal;
using NORDABEX.UMS.Shared.Models.FileTransfers;
using System;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.FileSystem
{
    public static class FileSystemHelper
    {
        /// <summary>
        /// FTP and FTPS share one connector. Protocols with no case throw, so a new protocol needs
        /// a branch here.
        /// </summary>
        public static IFileServer Create(this FileServerConfiguration config)
        {
            switch (config.Protocol)
            {
                case FileProtocol.File:
                    return new NetworkFileServer(config);
                case FileProtocol.FTP:
                case FileProtocol.FTPS:
                    return new FtpFileServer(config);
                case FileProtocol.SFTP:
                    return new SshFileServer(config);
                default:
                    throw new NotImplementedException($"The file server provider for {config.Protocol} protocol is not implemented");
            }
        }
    }
}
