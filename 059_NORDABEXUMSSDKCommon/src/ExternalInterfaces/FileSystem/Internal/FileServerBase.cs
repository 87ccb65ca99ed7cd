using System.IO;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.FileSystem.Internal
{
    /// <summary>
    /// Abstract base class to deal with downloading and uploading
    /// files to remote file servers or to locked down local folders.
    /// </summary>
    internal abstract class FileServerBase : IFileServer, System.IDisposable
    {
        /// <summary>
        /// Downloads a file from a remote file server storage device and
        /// downloads it to a specified location.
        /// </summary>
        /// <param name="remotePath"></param>
        /// <param name="localPath"></param>
        public virtual void DownloadFile(string remotePath, string localPath)
        {
            //there is no sensible chunking going on here
            var buffer = new byte[1024];
            // The whole remote file is held in memory before any of it is written; the 1 KB buffer
            // only paces the copy to disk.
            int bytesRead = 0;

            using (var srcStream = new MemoryStream(DownloadFile(remotePath)))
            {
                // FileMode.Create overwrites an existing local file, and FileShare.None keeps
                // others out until the copy ends.
                using (var destStream = new FileStream(
                    localPath,
                    FileMode.Create,
                    FileAccess.Write,
                    FileShare.None
                    )
                )
                {
                    while ((bytesRead = srcStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        destStream.Write(buffer, 0, bytesRead);
                    }
                }
            }
        }

        /// <summary>
        /// Uploads a file to a remote location from a local path.
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="remotePath"></param>
        public virtual void UploadFile(string localPath, string remotePath)
        {
            //there is no sensible chunking going on here
            byte[] buffer = new byte[1024];
            int bytesRead = 0;

            // FileShare.Read lets other readers open the file while it is being loaded.
            using (var srcStream = new FileStream(
                localPath,
                FileMode.Open,
                FileAccess.Read,
                FileShare.Read
                )
            )
            {
                using (var ms = new MemoryStream())
                {
                    while ((bytesRead = srcStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        ms.Write(buffer, 0, bytesRead);
                    }

                    // The local file is read fully into memory and handed to the byte-array
                    // overload in one call.
                    UploadFile(ms.ToArray(), remotePath);
                }
            }
        }

        public virtual bool TestConnection()
        {
            // The base assumes a working connection; subclasses that can probe a server override
            // this.
            return true;
        }


        public abstract byte[] DownloadFile(string remotePath);
        public abstract void UploadFile(byte[] contents, string remotePath);

        #region IDisposable Support

        public bool IsDisposed
        {
            get;
            private set;
        }

        /// <summary>
        /// Only sets the flag; subclasses holding connections release them and then call this.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                IsDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
}
