// Stand-in for Microsoft.ApplicationBlocks.Updater (Updater Application Block 2.0), which is not served.
using System;
using System.IO;

namespace Microsoft.ApplicationBlocks.Updater
{
    /// <summary>
    /// The work on one manifest: where its files are downloaded to.
    /// </summary>
    public class UpdaterTask
    {
        public UpdaterTask(Manifest manifest, string downloadFilesBase)
        {
            Manifest = manifest;
            DownloadFilesBase = downloadFilesBase;
        }

        public Manifest Manifest { get; private set; }

        public string DownloadFilesBase { get; private set; }
    }

    /// <summary>
    /// An activation step of an update, named by type in the manifest's activation tasks.
    /// </summary>
    public interface IActivationProcessor
    {
        void Init(Configuration.ActivationProcessorProviderData config, UpdaterTask task);
        void PrepareExecution();
        void Execute();
        void OnError();
    }
}

namespace Microsoft.ApplicationBlocks.Updater.Configuration
{
    using System.Linq;
    using System.Xml;

    /// <summary>
    /// An activation task of the manifest: its processor type and the task element itself, whose
    /// other attributes and child elements are the processor's settings.
    /// </summary>
    public class ActivationProcessorProviderData
    {
        public ActivationProcessorProviderData(XmlElement task)
        {
            Type = task.GetAttribute("type");
            AnyElement = task;
            AnyAttributes = task.Attributes.OfType<XmlAttribute>().Where(a => a.Name != "type").ToArray();
        }

        public string Type { get; private set; }
        public XmlAttribute[] AnyAttributes { get; private set; }
        public XmlElement AnyElement { get; private set; }
    }
}

namespace Microsoft.ApplicationBlocks.Updater.Activator
{
    /// <summary>
    /// Thrown by a processor that hands the rest of the activation to another process.
    /// </summary>
    public class ActivationPausedException : Exception
    {
        public ActivationPausedException() : base("The activation has been paused.") { }
    }
}
