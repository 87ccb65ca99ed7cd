using System;
using System.Collections.Generic;

using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Nordabex.Ums.Deployment.Shared.Models
{
	/// <summary>
	/// What the installer UI keeps of the Burn host: the bootstrapper application with its engine and
	/// command line, the exit result, the bundle version, the install and layout folders and the
	/// telemetry gathered while applying.
	/// </summary>
	public class BootstrapperModel
	{
		private const string InstallFolderVariable = "InstallFolder";
		private const string LayoutDirectoryVariable = "WixBundleLayoutDirectory";
		private const string BundleVersionVariable = "WixBundleVersion";

		/// <summary>
		/// Create A Model Of The Given Bootstrapper Application
		/// </summary>
		public BootstrapperModel(BootstrapperApplication bootstrapper)
		{
			this.Bootstrapper = bootstrapper;
			this.Telemetry = new List<KeyValuePair<string, string>>();
			this.Version = this.Engine.VersionVariables.Contains(BundleVersionVariable)
				? this.Engine.VersionVariables[BundleVersionVariable]
				: new Version();
		}

		public BootstrapperApplication Bootstrapper { get; private set; }

		public Engine Engine => this.Bootstrapper.Engine;

		public Command Command => this.Bootstrapper.Command;

		/// <summary>
		/// Exit code handed to Engine.Quit
		/// </summary>
		public int Result { get; set; }

		/// <summary>
		/// Version of the bundle being run
		/// </summary>
		public Version Version { get; private set; }

		public List<KeyValuePair<string, string>> Telemetry { get; private set; }

		public string InstallDirectory
		{
			get => this.Engine.StringVariables.Contains(InstallFolderVariable) ? this.Engine.StringVariables[InstallFolderVariable] : null;
			set => this.Engine.StringVariables[InstallFolderVariable] = value;
		}

		public string LayoutDirectory
		{
			get => this.Engine.StringVariables.Contains(LayoutDirectoryVariable) ? this.Engine.StringVariables[LayoutDirectoryVariable] : null;
			set => this.Engine.StringVariables[LayoutDirectoryVariable] = value;
		}
	}
}
