using System;
using System.IO;
using System.Net;
using NORDABEX.UMS.Shared.Models.FileTransfers;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.FileSystem.Internal
{
    /// <summary>
    /// Downloads files from an FTP file server.
    /// </summary>
    internal class FtpFileServer : FileServerBase
    {
        private FileServerConfiguration Configuration { get; set; }

        public FtpFileServer(FileServerConfiguration config)
        {
            this.Configuration = config;
        }

        /// <summary>
        /// Downloads a file from a remote FTP server.
        /// </summary>
        /// <param name="remotePath"></param>
        /// <returns></returns>
        public override byte[] DownloadFile(string remotePath)
        {
            var request = (FtpWebRequest)WebRequest.Create(BuildUri(remotePath));
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.KeepAlive = false;

            if (this.Configuration.RequiresAuthentication)
            {
                request.Credentials = new NetworkCredential(Configuration.UserName, Configuration.Password);
            }

            // if FTP over SSL or not
            request.EnableSsl = Configuration.Protocol == FileProtocol.FTPS;

            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                using (Stream responseStream = response.GetResponseStream())
                {
                    using (var ms = new MemoryStream())
                    {
                        responseStream.CopyTo(ms);
                        return ms.ToArray();
                    }

                }
            }
        }

        /// <summary>
        /// Uploads a file to a remote FTP server.
        /// </summary>
        /// <param name="contents"></param>
        /// <param name="remotePath"></param>
        public override void UploadFile(byte[] contents, string remotePath)
        {
            var request = (FtpWebRequest)WebRequest.Create(BuildUri(remotePath));
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.KeepAlive = false;

            if (Configuration.RequiresAuthentication)
            {
                request.Credentials = new NetworkCredential(Configuration.UserName, Configuration.Password);
            }

            // if FTP over SSL or not
            request.EnableSsl = Configuration.Protocol == FileProtocol.FTPS;

            using (Stream ftpStream = request.GetRequestStream())
            {
                // Setting ContentLength after GetRequestStream has no bearing on the upload; the
                // byte count written below is what gets sent.
                request.ContentLength = contents.Length;

                //this is the native dotnet ftp api's way of
                //saying "send the file" which actually doesn't
                //send anything, it just calls write on the requestStreawm
                ftpStream.Write(contents, 0, contents.Length);
            }

            //blocking call. When you write to the request stream, you're forced to
            //block the thread until you call this method that actually sends the file to the FTP server, Ug.
            using (var response = (FtpWebResponse)request.GetResponse())
            {
                //code >=300 and <=199
                if (((int)response.StatusCode) >= 300 || ((int)response.StatusCode) <= 199)
                {
                    // Any reply outside 200 to 299 is treated as a failed upload, though the bytes
                    // were already written.
                    throw new Exception($"FTP Status Description: {response.StatusDescription}");
                }
            }
        }

        /// <summary>
        /// A connection to the server that doesn't throw exceptions if it fails.
        /// </summary>
        /// <returns></returns>
        public override bool TestConnection()
        {
            // An empty path lists the server root, which is enough to prove login and
            // reachability.
            var request = (FtpWebRequest)WebRequest.Create(BuildUri(""));
            request.Method = WebRequestMethods.Ftp.ListDirectory;
            // A short 3 second timeout keeps a dead server from stalling the caller.
            request.Timeout = 3000;
            request.KeepAlive = false;

            if (this.Configuration.RequiresAuthentication)
            {
                request.Credentials = new NetworkCredential(Configuration.UserName, Configuration.Password);
            }

            // if FTP over SSL or not
            request.EnableSsl = this.Configuration.Protocol == FileProtocol.FTPS;

            try
            {
                // Only OpeningData (150) counts as success; any other status or any exception
                // gives false, so this never throws. The response is not disposed here.
                return ((FtpWebResponse)request.GetResponse()).StatusCode == FtpStatusCode.OpeningData;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Private function that builds a URI calculating any custom or non-standard ports
        /// we want to connect to.
        /// </summary>
        /// <param name="relativePath"></param>
        /// <returns></returns>
        private Uri BuildUri(string relativePath)
        {
            // The scheme is always ftp, also for FTPS; encryption comes from EnableSsl rather than
            // an ftps URI.
            var uriBuilder = new UriBuilder(Uri.UriSchemeFtp, this.Configuration.Server);

            //the port is only set when a custom one is configured,
            //otherwise the default port of the ftp scheme is used
            if (this.Configuration.Port > 0)
            {
                uriBuilder.Port = this.Configuration.Port;
            }

            // The path is taken relative to the server root as given.
            uriBuilder.Path = relativePath;

            return uriBuilder.Uri;
        }
    }
}
