/*
 * Holds the settings and versions for one server update run. Setting UpdatesPath recomputes both
 * installer paths by joining it with the fixed installer file names. The other members are plain
 * properties.
 */
using System;
using System.IO;

namespace NORDABEX.UMS.Shared.Deployment.Models
{
    public class NordabexServerUpdateProcessorInfo
    {
        private string _updatesPath;

        public string UpdatesPath
        {
            get => _updatesPath;
            set
            {
                // Setting the same value skips the recompute. Setting null before any path is set
                // does nothing, while setting null after a path makes Path.Combine throw
                // ArgumentNullException.
                if (_updatesPath == value)
                {
                    return;
                }
                
                _updatesPath = value;
                // For example, UpdatesPath C:\U gives DatabaseInstallerPath C:\U\UMSDatabase.exe
                // and ServerInstallerPath C:\U\UMSServer.exe. The file names come from property
                // initializers, so they exist before the setter can run.
                DatabaseInstallerPath = Path.Combine(value, DatabaseInstallerName);
                ServerInstallerPath = Path.Combine(value, ServerInstallerName);
            }
        }

        public string DatabaseInstallerPath { get; private set; }

        public string ServerInstallerPath { get; private set; }

        public string UpdatesDirName { get; } = "Updates";

        public string DatabaseInstallerName { get; } = "UMSDatabase.exe";

        public string ServerInstallerName { get; } = "UMSServer.exe";

        public DirectoryInfo ServerDirectory { get; set; }

        public DirectoryInfo ServerBackupDirectory { get; set; }

        public string LcpKey { get; set; }

        public string ServerUpdateLogPath { get; set; }

        public string DatabaseUpdateLogPath { get; set; }

        public string AlternateUpdatesPath { get; set; }

        public bool DoPostProcessing { get; set; }

        public DatabaseModel DatabaseInfo  { get; set; }

        public Version InstalledServerVersion { get; set; }
        
        public Version DatabaseInstallerVersion { get; set; }

        public Version ServerInstallerVersion { get; set; }

        public Version Version { get; set; }

        public int RecoveryLevel { get; set; } = 1;

        public int ScheduleConfigId { get; set; }

        public NordabexServerUpdateType ServerUpdateType { get; set; }

        public bool UseTestModelUrls { get; set; }
    }
}
