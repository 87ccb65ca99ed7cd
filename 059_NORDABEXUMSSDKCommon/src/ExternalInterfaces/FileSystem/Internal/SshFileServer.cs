/*
 * Moves files over SFTP with SSH.NET's SftpClient, signing in with the configured user name and
 * password. The client is built in the constructor but connects lazily: each transfer and
 * TestConnection calls EnsureClient first. The connection then stays open for later calls until
 * Dispose disconnects and releases it. Downloads are buffered in memory as a whole.
 */
using System.IO;
using NORDABEX.UMS.Shared.Models.FileTransfers;
using Renci.SshNet;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.FileSystem.Internal
{
    internal class SshFileServer : FileServerBase
    {
        private SftpClient Client { get; set; }

        public SshFileServer(FileServerConfiguration config)
        {
            ConnectionInfo connInfo = null;

            // A port of 0 selects the ConnectionInfo overload without a port, so the library's
            // default SSH port applies.
            if (config.Port == 0)
            {
                connInfo = new ConnectionInfo(config.Server, config.UserName, new PasswordAuthenticationMethod(config.UserName, config.Password));
            }
            else
            {
                connInfo = new ConnectionInfo(config.Server, config.Port, config.UserName, new PasswordAuthenticationMethod(config.UserName, config.Password));
            }

            Client = new SftpClient(connInfo);
        }

        public override byte[] DownloadFile(string remotePath)
        {
            this.EnsureClient();

            using (var ms = new MemoryStream())
            {
                Client.DownloadFile(remotePath, ms);
                return ms.ToArray();
            }
        }

        public override void UploadFile(byte[] contents, string remotePath)
        {
            this.EnsureClient();

            var stream = new MemoryStream(contents);
            Client.UploadFile(stream, remotePath);
        }

        public override bool TestConnection()
        {
            // EnsureClient sits outside the try, so a failed connect throws instead of returning
            // false.
            EnsureClient();
            try
            {
                Client.ListDirectory(".");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Disconnects only a connected client, then disposes it and clears Client before the base
        /// marks the instance disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (Client?.IsConnected == true)
                    {
                        Client?.Disconnect();
                    }

                    Client?.Dispose();
                }

                Client = null;
            }

            base.Dispose(disposing);
        }

        private void EnsureClient()
        {
            // Connects only when needed, so repeated calls reuse one session.
            if (!Client.IsConnected)
            {
                Client.Connect();
            }
        }
    }
}
