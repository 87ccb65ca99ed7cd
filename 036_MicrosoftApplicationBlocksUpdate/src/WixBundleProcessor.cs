/*
 * Reads a bundle path from the processor's configuration element, resolving a relative path
 * against the task's download folder, while PrepareExecution, Execute and OnError each throw
 * NotSupportedException.
 */
using System;
using Microsoft.ApplicationBlocks.Updater.Configuration;
using System.Xml;
using System.IO;

namespace Microsoft.ApplicationBlocks.Updater.ActivationProcessors
{
    public class WixBundleProcessor : IActivationProcessor
    {
        private string _bundlePath;
        private UpdaterTask _currentTask;

        public void Init(ActivationProcessorProviderData data, UpdaterTask task)
        {
            _currentTask = task;
            // Child elements are matched by local name and only bundlePath is read; a later one
            // replaces an earlier. With DownloadFilesBase "C:\dl", "setup.exe" becomes
            // "C:\dl\setup.exe".
            foreach (XmlNode node in data.AnyElement.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "bundlePath":
                        {
                            _bundlePath = node.InnerText;
                            if (!Path.IsPathRooted(_bundlePath))
                            {
                                _bundlePath = Path.Combine(_currentTask.DownloadFilesBase, _bundlePath);
                            }
                        }
                        break;

                }
            }
            
        }

        public void PrepareExecution()
        {
            throw new NotSupportedException();
        }


        public void Execute()
        {
            throw new NotSupportedException();
        }


        public void OnError()
        {
            throw new NotSupportedException();
        }
    }
}
