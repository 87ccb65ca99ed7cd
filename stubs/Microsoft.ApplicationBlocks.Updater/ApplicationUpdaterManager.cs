// Stand-in for Microsoft.ApplicationBlocks.Updater (Updater Application Block 2.0), which is not served:
// reads update manifests, downloads their files and runs their activation processors, raising the
// block's download and activation events on the way. A paused activation's manifest is kept beside its files, for
// the helper PostApplicationExitActivationProcess (in the folder of that name) to resume.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using Microsoft.ApplicationBlocks.Updater.Activator;

namespace Microsoft.ApplicationBlocks.Updater
{
    public class ApplicationUpdaterManager
    {
        private static readonly object InstanceLock = new object();
        private static ApplicationUpdaterManager _instance;
        private readonly Dictionary<Manifest, UpdaterTask> _tasks = new Dictionary<Manifest, UpdaterTask>();

        public event EventHandler<DownloadStartedEventArgs> DownloadStarted;
        public event EventHandler<DownloadProgressEventArgs> DownloadProgress;
        public event EventHandler<ManifestEventArgs> DownloadCompleted;
        public event EventHandler<ManifestErrorEventArgs> DownloadError;
        public event EventHandler<ManifestEventArgs> ActivationInitializing;
        public event EventHandler<ManifestEventArgs> ActivationStarted;
        public event EventHandler<ManifestEventArgs> ActivationInitializationAborted;
        public event EventHandler<ManifestErrorEventArgs> ActivationError;
        public event EventHandler<ActivationCompleteEventArgs> ActivationCompleted;

        private ApplicationUpdaterManager()
        {
        }

        /// <summary>
        /// The updater of this process.
        /// </summary>
        public static ApplicationUpdaterManager GetUpdater()
        {
            lock (InstanceLock)
            {
                return _instance ?? (_instance = new ApplicationUpdaterManager());
            }
        }

        /// <summary>
        /// Folder under which each update's files are downloaded, one folder per manifest.
        /// </summary>
        private static string DownloadRoot => Path.Combine(Path.GetTempPath(), "Microsoft.ApplicationBlocks.Updater");

        /// <summary>
        /// Reads the manifests at the given location (a file or a web address).
        /// </summary>
        public Manifest[] CheckForUpdates(Uri manifestLocation)
        {
            var document = new XmlDocument();
            document.Load(manifestLocation.AbsoluteUri);
            return Manifest.Load(document);
        }

        /// <summary>
        /// Downloads the files of each manifest marked Apply; a handler can cancel the download.
        /// </summary>
        public void Download(Manifest[] manifests, TimeSpan maxWaitTime)
        {
            foreach (var manifest in manifests.Where(m => m.Apply))
            {
                var folder = Path.Combine(DownloadRoot, manifest.Application.ApplicationId ?? string.Empty, manifest.ManifestId ?? string.Empty);
                var task = new UpdaterTask(manifest, folder);
                try
                {
                    var started = new DownloadStartedEventArgs(manifest);
                    DownloadStarted?.Invoke(this, started);
                    if (started.Cancel) continue;

                    Directory.CreateDirectory(folder);
                    var baseUri = new Uri(manifest.Files.Base.EndsWith("/") ? manifest.Files.Base : manifest.Files.Base + "/");
                    long bytesTransferred = 0;
                    for (int i = 0; i < manifest.Files.Count; i++)
                    {
                        var target = Path.Combine(folder, manifest.Files[i]);
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        using (var client = new WebClient())
                        {
                            client.DownloadFile(new Uri(baseUri, manifest.Files[i]), target);
                        }
                        bytesTransferred += new FileInfo(target).Length;

                        var progress = new DownloadProgressEventArgs(manifest, Math.Max(bytesTransferred, 1), bytesTransferred, manifest.Files.Count, i);
                        DownloadProgress?.Invoke(this, progress);
                        if (progress.Cancel) return;
                    }

                    _tasks[manifest] = task;
                    DownloadCompleted?.Invoke(this, new ManifestEventArgs(manifest));
                }
                catch (Exception e)
                {
                    DownloadError?.Invoke(this, new ManifestErrorEventArgs(manifest, e));
                    throw;
                }
            }
        }

        /// <summary>
        /// Runs the activation processors of each downloaded manifest: all are prepared, then all
        /// executed. A processor that pauses the activation leaves the update pending.
        /// </summary>
        public void Activate(Manifest[] manifests)
        {
            foreach (var manifest in manifests.Where(m => m.Apply))
            {
                UpdaterTask task;
                if (!_tasks.TryGetValue(manifest, out task))
                {
                    task = new UpdaterTask(manifest, Path.Combine(DownloadRoot, manifest.Application.ApplicationId ?? string.Empty, manifest.ManifestId ?? string.Empty));
                }

                var processors = new List<IActivationProcessor>();
                try
                {
                    ActivationInitializing?.Invoke(this, new ManifestEventArgs(manifest));
                    foreach (var data in manifest.ActivationProcessors)
                    {
                        var processor = (IActivationProcessor)System.Activator.CreateInstance(Type.GetType(data.Type, true));
                        processor.Init(data, task);
                        processors.Add(processor);
                    }

                    try
                    {
                        processors.ForEach(p => p.PrepareExecution());
                    }
                    catch (ActivationPausedException)
                    {
                        // Kept for the process that resumes it (PostApplicationExitActivationProcess).
                        Directory.CreateDirectory(Path.GetDirectoryName(PendingFile(manifest)));
                        File.WriteAllText(PendingFile(manifest), manifest.Xml);
                        ActivationInitializationAborted?.Invoke(this, new ManifestEventArgs(manifest));
                        return;
                    }

                    ActivationStarted?.Invoke(this, new ManifestEventArgs(manifest));
                    processors.ForEach(p => p.Execute());

                    _tasks.Remove(manifest);
                    if (File.Exists(PendingFile(manifest))) File.Delete(PendingFile(manifest));
                    ActivationCompleted?.Invoke(this, new ActivationCompleteEventArgs(manifest, true));
                }
                catch (Exception e)
                {
                    foreach (var processor in processors)
                    {
                        try { processor.OnError(); } catch { }
                    }
                    ActivationError?.Invoke(this, new ManifestErrorEventArgs(manifest, e));
                    throw;
                }
            }
        }

        /// <summary>
        /// Activates again the application's updates whose activation was paused, in this process or another
        /// (PostApplicationExitActivationProcess calls this once the process it waited for has exited).
        /// </summary>
        public void ResumePendingUpdates(string applicationId)
        {
            var folder = Path.Combine(DownloadRoot, applicationId);
            var manifests = !Directory.Exists(folder) ? new Manifest[0] : Directory.GetFiles(folder, "*.xml")
                .SelectMany(file =>
                {
                    var document = new XmlDocument();
                    document.Load(file);
                    return Manifest.Load(document);
                })
                .ToArray();
            foreach (var manifest in manifests)
            {
                manifest.Apply = true;
            }
            Activate(manifests);
        }

        /// <summary>
        /// Drops the updates downloaded but not yet activated, with their files.
        /// </summary>
        public void CancelPendingUpdates()
        {
            foreach (var task in _tasks.Values.ToList())
            {
                if (Directory.Exists(task.DownloadFilesBase))
                {
                    Directory.Delete(task.DownloadFilesBase, true);
                }
                if (File.Exists(PendingFile(task.Manifest))) File.Delete(PendingFile(task.Manifest));
            }
            _tasks.Clear();
        }

        /// <summary>
        /// Where a paused manifest is kept, beside the folder of its files.
        /// </summary>
        private static string PendingFile(Manifest manifest) =>
            Path.Combine(DownloadRoot, manifest.Application.ApplicationId ?? string.Empty, (manifest.ManifestId ?? string.Empty) + ".xml");
    }
}
