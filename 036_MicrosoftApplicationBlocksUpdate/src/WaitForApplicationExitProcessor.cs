/*
 * Hands the rest of an update's activation to a separate background process that starts once a
 * chosen process has exited. Init reads the processName, showUI and selfUpdate attributes from the
 * processor configuration. PrepareExecution uses a named mutex per application id to skip repeat
 * calls, finds the process id to wait for, and can copy the updater assemblies into a fresh temp
 * folder. It then places the current config file beside an executable and batch script taken from
 * the assembly resources, and starts the script hidden with the process id, application id, UI
 * flag and process name. It ends by throwing ActivationPausedException so the calling activator
 * stops; Execute and OnError do nothing.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.ApplicationBlocks.Updater.Activator;
using Microsoft.ApplicationBlocks.Updater.Configuration;

namespace Microsoft.ApplicationBlocks.Updater.ActivationProcessors
{
    /// <summary>
    /// Recieves a notification from the foreground process to wait till the foreground 
    /// process exits. Once the foreground process exits, the background process is initiated
    /// to run post application activation processes.
    /// </summary>
    public class WaitForApplicationExitProcessor : IActivationProcessor
    {
        #region Member Variables

        /// <summary>
        /// Base name of the extracted waiter executable; its config copy is named this plus
        /// ".exe.config" so .NET loads it as that executable's own configuration.
        /// </summary>
        private const string waiterProcessName = "PostApplicationExitActivationProcess";
        private UpdaterTask taskToProcess;
        /// <summary>
        /// Stays null unless a processName attribute is configured; null means the waiter watches
        /// the current process.
        /// </summary>
        private string processName = null;
        private bool _showUI;
        /// <summary>
        /// Set from the selfUpdate attribute; when true the waiter runs from a new temp folder
        /// holding copies of the updater assemblies, and waitEx.bat replaces wait.bat.
        /// </summary>
        private bool _runFromTemp;

        #endregion

        #region IActivationProcessor Members

        /// <param name="config">Processor configuration</param>
        /// <param name="task">Task to process</param>
        public void Init(ActivationProcessorProviderData config, UpdaterTask task)
        {
            // The task's manifest application id later names the mutex and is passed to the waiter
            // as /appid.
            this.taskToProcess = task;

            // Only attributes are read and unknown names are ignored; names match
            // case-sensitively, and a repeated attribute overwrites the earlier value.
            if (config.AnyAttributes != null)
            {
                foreach (System.Xml.XmlAttribute attr in config.AnyAttributes)
                {
                    if (string.Compare(attr.Name, "processName", false, CultureInfo.InvariantCulture) == 0)
                    {
                        processName = attr.Value;
                    }
                    else if (string.Compare(attr.Name, "showUI", false, CultureInfo.InvariantCulture) == 0)
                    {
                        bool showUIValue = false;
                        // A value that does not parse as a boolean, such as "yes", leaves the
                        // field at its previous value, false by default.
                        if (Boolean.TryParse(attr.Value, out showUIValue))
                            this._showUI = showUIValue;
                    }
                    else if (string.Compare(attr.Name, "selfUpdate", false, CultureInfo.InvariantCulture) == 0)
                    {
                        bool runTmpVal = false;

                        if (Boolean.TryParse(attr.Value, out runTmpVal))
                            this._runFromTemp = runTmpVal;
                    }
                }
            }
        }

        /// <summary>
        /// All work is done by the background process started in PrepareExecution, so nothing
        /// remains here.
        /// </summary>
        public void Execute()
        {
            // Nothing to do here
        }

        public void OnError()
        {
        }

        /// <summary>
        /// Perform a system copy to temp folder, Start a new process that waits until the current process
        /// exits and then launch the post update scripts.
        /// </summary>
        public void PrepareExecution()
        {
            bool createdNew = false;
            // For application id "App1" the mutex name is "WaitApplication_App1".
            string pocessMutexName = String.Format(CultureInfo.InvariantCulture, "WaitApplication_{0}", taskToProcess.Manifest.Application.ApplicationId);

            // Ownership is not requested; only createdNew is used, telling whether a mutex of this
            // name already existed.
            new Mutex(false, pocessMutexName, out createdNew);

            if (!createdNew)
            {
                // If the call is reentrant return
                return;
            }

            int processId = this.GetProcessIdToWaitFor();

            // The named process is not running, so the method returns without throwing and the
            // activator carries on normally.
            if (processId < 0)
            {
                return;
            }

            // The running application's config folder is the source of the copied assemblies and,
            // unless running from temp, where extracted files go.
            string currentAppDir = Path.GetDirectoryName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            string targetAppDir = currentAppDir;
            string waitScriptFileName = "wait.bat";

            #region Perform this section only if the caller requests the process to run from Temp

            if (this._runFromTemp)
            {
                string tmpDir = Path.GetTempPath();
                // GetRandomFileName yields a new name on each call, so each run gets its own
                // folder.
                targetAppDir = Path.Combine(tmpDir, Path.GetRandomFileName());

                if (!Directory.Exists(targetAppDir))
                {
                    Directory.CreateDirectory(targetAppDir);
                }

                waitScriptFileName = "waitEx.bat";

                string[] procAssemblies = { 
                "Interop.WindowsInstaller.dll",                         
                "Microsoft.ApplicationBlocks.Updater.ActivationProcessors.dll",
                "Microsoft.ApplicationBlocks.Updater.dll",
                "Microsoft.Practices.EnterpriseLibrary.Common.dll",
                "Microsoft.Practices.EnterpriseLibrary.Logging.dll",
                "Microsoft.Practices.EnterpriseLibrary.Security.Cryptography.dll",
                "Microsoft.Practices.ServiceLocation.dll",
                "Microsoft.Practices.Unity.dll",
                "Microsoft.Practices.Unity.Interception.dll",
                "Microsoft.ApplicationBlocks.Updater.Downloaders.dll",
                };

                // File.Copy throws if any listed assembly is missing from the application folder,
                // which stops the hand-off before the waiter starts.
                this.CopyFiles(currentAppDir, procAssemblies, targetAppDir);
            }

            #endregion

            string targetConfig = Path.Combine(targetAppDir, waiterProcessName + ".exe.config");
            // Any config file already at the target is overwritten.
            this.CopyFile(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, targetConfig, true);

            this.ExtractResourceStream("Microsoft.ApplicationBlocks.Updater.ActivationProcessors.Resources.PostApplicationExitActivationProcess.exe", targetAppDir, "PostApplicationExitActivationProcess.exe");
            this.ExtractResourceStream(String.Format("Microsoft.ApplicationBlocks.Updater.ActivationProcessors.Resources.{0}", waitScriptFileName), targetAppDir, waitScriptFileName);

            // Start the process
            ProcessStartInfo waitProc = new ProcessStartInfo(Path.Combine(targetAppDir, waitScriptFileName));

            // With pid 4312, application id "App1", showUI false and no processName, the arguments
            // are "/pid:4312 /appid:App1 /noui /pn:".
            waitProc.Arguments = string.Format(CultureInfo.InvariantCulture,
                "/pid:{0} /appid:{1} {2} /pn:{3}",
                processId,
                this.taskToProcess.Manifest.Application.ApplicationId,
                this._showUI ? "/showui" : "/noui",
                this.processName);

            // CreateNoWindow only takes effect when UseShellExecute is false.
            waitProc.UseShellExecute = false;
            waitProc.CreateNoWindow = true;
            waitProc.WindowStyle = ProcessWindowStyle.Hidden;

            // The started process is not awaited; the waiter outlives this call.
            Process.Start(waitProc);

            
            // Throw ActivationPausedException for the Activator to take notice and
            // not perform any further processing. The bkground exe process will 
            // continue from this point and its included Activator will take over
            // the task to take the task to its logical completion.
            //
            // Note: Post application installation processes must be idempotent.
            throw new ActivationPausedException();
        }

        private void ExtractResourceStream(string resourceName, string targetDir, string targetFileName)
        {
            // Joins directory and file name, then extracts to that path.
            this.ExtractResourceStream(resourceName, Path.Combine(targetDir, targetFileName));
        }

        private void ExtractResourceStream(string resourceName, string targetFile)
        {
            Assembly.GetExecutingAssembly().GetManifestResourceNames();

            // Extract the Updater exe
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                // FileMode.Create truncates any existing file of that name.
                using (FileStream outputStream = new FileStream(targetFile, FileMode.Create, FileAccess.Write))
                {
                    using (BinaryWriter writer = new BinaryWriter(outputStream))
                    {
                        // The loop continues while a read fills the whole buffer and stops after
                        // the first shorter read; a 2500-byte resource is read as 1024, 1024 and
                        // 452 bytes.
                        byte[] buffer = new byte[1024];
                        int bytesRead = 0;

                        do
                        {
                            bytesRead = stream.Read(buffer, 0, 1024);
                            writer.Write(buffer, 0, bytesRead);
                        } while (bytesRead >= 1024);
                    }
                }
            }
        }

        /// <summary>
        /// Each name keeps its file name in the target folder and overwrites an existing copy.
        /// </summary>
        private void CopyFiles(string sourceDir, string[] sourceFileNames, string targetDir)
        {
            foreach (string item in sourceFileNames)
            {
                this.CopyFile(sourceDir, item, targetDir, item, true);
            }
        }

        /// <summary>
        /// The CopyFile overloads all end in File.Copy; those without an overwrite argument pass
        /// true.
        /// </summary>
        private void CopyFile(string sourceDir, string sourceFileName, string targetDir, string targetFileName)
        {
            this.CopyFile(
                Path.Combine(sourceDir, sourceFileName),
                Path.Combine(targetDir, targetFileName));
        }

        private void CopyFile(string sourceFile, string targetFile)
        {
            this.CopyFile(sourceFile, targetFile, true);
        }

        private void CopyFile(string sourceDir, string sourceFileName, string targetDir, string targetFileName, bool overwrite)
        {
            this.CopyFile(
                Path.Combine(sourceDir, sourceFileName),
                Path.Combine(targetDir, targetFileName),
                overwrite);
        }

        private void CopyFile(string sourceFile, string targetFile, bool overwrite)
        {
            File.Copy(sourceFile, targetFile, overwrite);
        }

        private int GetProcessIdToWaitFor()
        {
            // If no process is named we wait for the current process to exit,
            // otherwise for the named process.
            if (this.processName == null)
            {
                return Process.GetCurrentProcess().Id;
            }

            // GetProcessesByName matches the friendly name without the ".exe" extension; when
            // several processes match, the first in the returned array is chosen.
            Process[] procs = Process.GetProcessesByName(this.processName);

            if (procs.Length > 0)
            {
                return procs[0].Id;
            }

            // Signals PrepareExecution that there is nothing to wait for.
            return -1;
        }

        #endregion
    }
}
