// Stand-in for Microsoft.ApplicationBlocks.Updater (Updater Application Block 2.0), which is not served:
// the update manifest, read from a manifest XML file, with only the members the callers use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Microsoft.ApplicationBlocks.Updater.Configuration;

namespace Microsoft.ApplicationBlocks.Updater
{
    /// <summary>
    /// One update: the application it is for, the files to download and the activation tasks.
    /// <code>
    /// &lt;manifest manifestId="{…}"&gt;
    ///   &lt;application applicationId="{…}" version="6.11.2" minimumUpgradableVersion="6.0"/&gt;
    ///   &lt;files base="http://host/updates/"&gt;&lt;file source="Setup.exe"/&gt;&lt;/files&gt;
    ///   &lt;activation&gt;&lt;tasks&gt;&lt;task type="Namespace.Processor, Assembly" processName="…"/&gt;&lt;/tasks&gt;&lt;/activation&gt;
    /// &lt;/manifest&gt;
    /// </code>
    /// A document may hold several manifest elements under a manifests root.
    /// </summary>
    public class Manifest
    {
        public Manifest()
        {
            Application = new ApplicationManifest();
            Files = new FilesCollection();
            ActivationProcessors = new List<ActivationProcessorProviderData>();
        }

        public string ManifestId { get; set; }
        public ApplicationManifest Application { get; private set; }
        public FilesCollection Files { get; private set; }
        public List<ActivationProcessorProviderData> ActivationProcessors { get; private set; }

        /// <summary>
        /// Whether the update is to be downloaded and activated.
        /// </summary>
        public bool Apply { get; set; }

        /// <summary>
        /// The manifest element as read, kept while its activation is paused.
        /// </summary>
        internal string Xml { get; private set; }

        internal static Manifest[] Load(XmlDocument document)
        {
            var nodes = document.DocumentElement.LocalName == "manifest"
                ? new[] { document.DocumentElement }
                : document.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "manifest").ToArray();
            return nodes.Select(Read).ToArray();
        }

        private static Manifest Read(XmlElement element)
        {
            var manifest = new Manifest { ManifestId = element.GetAttribute("manifestId"), Xml = element.OuterXml };
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                switch (child.LocalName)
                {
                    case "application":
                        manifest.Application.ApplicationId = child.GetAttribute("applicationId");
                        manifest.Application.ApplicationVersion = ReadVersion(child, "version");
                        manifest.Application.MinimumUpgradableVersion = ReadVersion(child, "minimumUpgradableVersion") ?? new Version(0, 0);
                        break;
                    case "files":
                        manifest.Files.Base = child.GetAttribute("base");
                        manifest.Files.AddRange(child.ChildNodes.OfType<XmlElement>()
                            .Where(f => f.LocalName == "file")
                            .Select(f => f.GetAttribute("source")));
                        break;
                    case "activation":
                        foreach (XmlElement task in child.GetElementsByTagName("task").OfType<XmlElement>())
                        {
                            manifest.ActivationProcessors.Add(new ActivationProcessorProviderData(task));
                        }
                        break;
                }
            }
            return manifest;
        }

        private static Version ReadVersion(XmlElement element, string name)
        {
            var text = element.GetAttribute(name);
            return string.IsNullOrEmpty(text) ? null : Version.Parse(text.Trim());
        }
    }

    public class ApplicationManifest
    {
        public string ApplicationId { get; set; }
        public Version ApplicationVersion { get; set; }
        public Version MinimumUpgradableVersion { get; set; }
    }

    /// <summary>
    /// The files of an update, relative to Base.
    /// </summary>
    public class FilesCollection : List<string>
    {
        public string Base { get; set; }
    }
}
