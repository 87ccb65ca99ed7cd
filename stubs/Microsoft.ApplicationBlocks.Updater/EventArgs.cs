// Stand-in for Microsoft.ApplicationBlocks.Updater (Updater Application Block 2.0), which is not served.
using System;
using System.ComponentModel;

namespace Microsoft.ApplicationBlocks.Updater
{
    public class ManifestEventArgs : EventArgs
    {
        public ManifestEventArgs(Manifest manifest) { Manifest = manifest; }
        public Manifest Manifest { get; private set; }
    }

    public class ManifestErrorEventArgs : ManifestEventArgs
    {
        public ManifestErrorEventArgs(Manifest manifest, Exception exception) : base(manifest) { Exception = exception; }
        public Exception Exception { get; private set; }
    }

    public class ActivationCompleteEventArgs : ManifestEventArgs
    {
        public ActivationCompleteEventArgs(Manifest manifest, bool success) : base(manifest) { Success = success; }
        public bool Success { get; private set; }
    }

    public class DownloadStartedEventArgs : CancelEventArgs
    {
        public DownloadStartedEventArgs(Manifest manifest) { Manifest = manifest; }
        public Manifest Manifest { get; private set; }
    }

    public class DownloadProgressEventArgs : CancelEventArgs
    {
        public DownloadProgressEventArgs(Manifest manifest, long bytesTotal, long bytesTransferred, int filesTotal, int filesTransferred)
        {
            Manifest = manifest;
            BytesTotal = bytesTotal;
            BytesTransferred = bytesTransferred;
            FilesTotal = filesTotal;
            FilesTransferred = filesTransferred;
        }

        public Manifest Manifest { get; private set; }
        public long BytesTotal { get; private set; }
        public long BytesTransferred { get; private set; }
        public int FilesTotal { get; private set; }
        public int FilesTransferred { get; private set; }
    }
}
