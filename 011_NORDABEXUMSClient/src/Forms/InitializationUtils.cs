using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.SDK.Common.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using System.IO;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Admin;
using Nordabex.Ums.Security.Utils;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms
{
	/// <summary>
	/// Provides initialization functionality for main UMS application
	/// </summary>
	public static class InitializationUtils
	{
		#region Methods
		#region Loading methods

		/// <summary>
		/// Loads all UMS Client addins
		/// </summary>
		/// <returns>Loaded addins, ordered by their AddinID</returns>
		public static IEnumerable<IUMSClientAddin> LoadAddins()
		{
			// Addins are collected into a fresh list so callers get a fully materialized set,
			// still valid after the assembly resolver below is detached.
			var result = new List<IUMSClientAddin>();
			try
			{
				// The resolver is attached only while addins are being composed, so addin
				// dependency assemblies can be located during composition and the handler never
				// lingers on the application domain.
				AppDomain.CurrentDomain.AssemblyResolve += NORDABEX.UMS.SDK.Common.Utils.Extensibility.AddinAssemblyResolver;
				var addinContainer = NORDABEX.UMS.SDK.Common.Utils.Extensibility.AddinContainer;
				if(addinContainer != null)
				{
					IEnumerable<IUMSClientAddin> addins = null;
					try
					{
						// A composition failure is published and treated as no addins, so start-up
						// continues with an empty list instead of failing.
						addins = addinContainer.GetExportedValues<IUMSClientAddin>();
					}
					catch (Exception ex)
					{
						NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
					}
            
					// Addins are added in ascending AddinID order; activation and deactivation
					// later walk the list in this same order.
					if(addins != null)
						foreach(var item in addins.OrderBy(e => e.AddinID))
							result.Add(item);
				}
			}
			finally
			{
				// Detached in finally so the resolver is removed even when composition throws.
				AppDomain.CurrentDomain.AssemblyResolve -= NORDABEX.UMS.SDK.Common.Utils.Extensibility.AddinAssemblyResolver;
			}

			return result;
		}
		#endregion

		#region Activation methods
		/// <summary>
		/// Activates all loaded addins
		/// </summary>
		/// <param name="Addins">Addins to activate</param>
		/// <param name="InterfaceManager">Client interface manager to pass to the activated addins</param>
		public static void ActivateAddins(IEnumerable<IUMSClientAddin> Addins, IInterfaceManager InterfaceManager)
		{
			// A null addin list is a no-op, but a null interface manager is an error because every
			// addin receives it.
			if (Addins == null)
				return;
			if (InterfaceManager == null)
				throw new ArgumentNullException("InterfaceManager");

			foreach (var addin in Addins)
			{
				try
				{
					// Each addin is activated in isolation; one failing addin is published and the
					// remaining addins are still activated.
					addin.OnActivated(InterfaceManager);
				}
				catch (Exception ex)
				{
					NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
				}
			}
		}

		/// <summary>
		/// Deactivates loaded addins
		/// </summary>
		/// <param name="Addins">Addins to deactivate</param>
		/// <param name="InterfaceManager">Client interface manager to pass to the deactivated addins</param>
		public static void DeactivateAddins(IEnumerable<IUMSClientAddin> Addins, IInterfaceManager InterfaceManager)
		{
			if (Addins == null)
				return;
			if (InterfaceManager == null)
				throw new ArgumentNullException("InterfaceManager");

			foreach (var addin in Addins)
			{
				// Deactivation mirrors activation: failures are published per addin and never stop
				// the others.
				try { addin.OnDeactivated(InterfaceManager); }
				catch (Exception ex) { NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex); }
			}
		}

		/// <summary>
		/// Loads all UMS Client InitModules
		/// </summary>
		/// <returns>Loaded InitModules</returns>
		public static IEnumerable<IInitModule> LoadInitModules()
		{
			var result = new List<IInitModule>();

			// Register to retrieve client modules
			Extensibility.RequestInitModuleAssemblies += Extensibility_RequestInitModuleAssemblies;
			try
			{
				var moduleContainer = Extensibility.InitModuleContainer;
				if (moduleContainer != null)
				{
					IEnumerable<IInitModule> initModules = null;
					try
					{
						// As with addins, a composition failure is published and yields an empty
						// module list.
						initModules = moduleContainer.GetExportedValues<IInitModule>();
					}
					catch (Exception ex)
					{
						NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
					}

					if (initModules != null)
					{
						// Modules are activated in ascending InitModuleID order.
						var modules = initModules.OrderBy(o => o.InitModuleID);
						foreach (var init in modules)
						{
							try
							{
								init.OnActivated();
								// A module is added to the result only after OnActivated succeeds,
								// so DeactivateInitModules is called only for modules that
								// actually activated.
								result.Add(init);
							}
							catch (Exception ex)
							{
								NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
							}
						}
					}
				}
			}
			finally
			{
				// Detached in finally so the assembly request handler cannot fire for later
				// container use.
				Extensibility.RequestInitModuleAssemblies -= Extensibility_RequestInitModuleAssemblies;
			}

			return result;
		}

		/// <summary>
		/// Event handler used to register client assemblies with the UMS framework at runtime
		/// </summary>
		/// <param name="sender">The object that raised the event</param>
		/// <param name="e">Event args</param>
		private static void Extensibility_RequestInitModuleAssemblies(object sender, AssemblyListEventArgs e)
		{
			// Supplies the VOIP module assembly so its init modules are part of the init module
			// container.
			e.Assemblies.AddRange(new[] { typeof(NORDABEX.UMS.Client.VOIPModule.VOIPModule).Assembly });
		}

		/// <summary>
		/// Deactives loaded InitModules
		/// </summary>
		/// <param name="InitModules">InitModules to deactivate</param>
		public static void DeactivateInitModules(IEnumerable<IInitModule> InitModules)
		{
			if (InitModules == null)
				return;

			foreach (var addin in InitModules)
			{
				try { addin.OnDeactivated(); }
				catch (Exception ex) { NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex); }
			}
		}
		#endregion
		#region WCF Client code
		/// <summary>
		/// Initializes UMS WCF clients
		/// </summary>
		/// <param name="LoadedAddins">Addins whose assemblies are to be loaded</param>
		public static void InitializeWcfClients(IEnumerable< IUMSClientAddin> LoadedAddins)
		{
			// The handler captures LoadedAddins and lives only for the duration of Initialize
			// below.
			EventHandler<WcfSettingsManager.RequestWcfClientExportsEventArgs> handler = (object s, WcfSettingsManager.RequestWcfClientExportsEventArgs e) =>
				{
					if (LoadedAddins == null) return;

					foreach (var item in LoadedAddins)
					{
						try
						{
							// Errors from a single addin's assembly list are swallowed so one
							// faulty addin cannot stop WCF client setup for the rest.
							foreach (var assembly in item.GetWcfClientAssemblies())
							{
								e.Assemblies.Add(assembly);
							}
						}
						catch { }
					}
				};

			WcfSettingsManager.RequestWcfClientExports += handler;
			try
			{
				WcfSettingsManager.Initialize();
			}
			finally
			{
				// Removed in finally so the captured addin list is not retained by the static
				// event.
				WcfSettingsManager.RequestWcfClientExports -= handler;
			}
		}
		#endregion

		/// <summary>
		/// Handles report download
		/// </summary>
		/// <param name="DestinationDirectory">Directory the custom reports are saved to</param>
		public static void DownloadCustomReports(string DestinationDirectory)
		{
			// Null or empty is rejected before any file system access.
			if (string.IsNullOrEmpty(DestinationDirectory))
				throw new ArgumentNullException("DestinationDirectory", "Report destination directory must be specified.");

			if (!Directory.Exists(DestinationDirectory))
				Directory.CreateDirectory(DestinationDirectory);

			// 1. Gather this client's custom report data (including the file hashes)
			var ReportsData = new ModelCollection<CustomReportData>();
			foreach (var reportPath in Directory.GetFiles(DestinationDirectory, "*.rpt"))
			{
				var fi = new FileInfo(reportPath);
				byte[] hash;

				// Read the file contents and compute the hash
				using (var fsReport = fi.OpenRead())
				{
					// Every local .rpt file is hashed so the server can return only the reports
					// that are new or have changed.
					hash = HashHelper.ComputeSha256Hash(fsReport);
				}

				ReportsData.Add(new CustomReportData
				{
					FileName = fi.Name,
					FileHash = hash,
					LastWriteTimeUtc = fi.LastWriteTimeUtc,
					FileSize = fi.Length
				});
			}

			// 2. Check report hashes on the server (returns reports which have been updated or are new)
			ReportsData = RemoteObjects.Invoke<IAdministration, ModelCollection<CustomReportData>>(objAdmin => objAdmin.DownloadCustomReports(ReportsData));
        
			// 3. For each report file downloaded, save to the current client's report directory
			var baseDirectory = Path.GetFullPath(DestinationDirectory);
			// A trailing separator is added so the prefix check below cannot match a sibling
			// directory; for example, "C:\Reports2\a.rpt" does not start with "C:\Reports\".
			if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
				baseDirectory += Path.DirectorySeparatorChar;

			foreach (var report in ReportsData)
			{
				// The server-supplied file name is resolved to a full path, and any name that
				// would land outside the destination directory is skipped.
				var filePath = Path.GetFullPath(Path.Combine(DestinationDirectory, report.FileName));
				if (!filePath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
					continue;

				// Existence is checked before writing because after WriteAllBytes the file always
				// exists.
				bool fileExist = File.Exists(filePath);

				// An existing report is overwritten, and its access control list is left
				// unchanged.
				File.WriteAllBytes(filePath, report.FileData);

				// New report? Set full access control so all users can modify the report file
				if (!fileExist) SharedUtilities.SetWorldFullFileAccessControl(filePath);
			}
		}
		#endregion
	}
}
