using NORDABEX.UMS.Client.Settings.Controllers;

using NORDABEX.UMS.Shared.Settings;

using System;
using System.ComponentModel.Composition.Hosting;

using NORDABEX.UMS.Common.Services;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Settings
{
	/// <summary>
	/// Static holder for the one settings store this client uses. Every read and write of the field
	/// takes the same lock, so callers never see a half-built manager.
	/// </summary>
	public static class UMSClientSettingsModule
	{

		private const string APPLICATION_NAME = "UMS Client";

		private static readonly object UMSSettingsManagerLock = new object();
		private static SettingsManager _UMSSettingsManager = null;
		/// <summary>
		/// The UMSSettingsManager instance for this application.
		/// </summary>
		public static SettingsManager UMSSettingsManager
		{
			get
			{
				// Reads under the lock, so a caller waits while Initialize or Reset is replacing
				// the field.
				lock (UMSSettingsManagerLock)
				{
					return _UMSSettingsManager;
				}
			}
		}

		public static event EventHandler<SettingsTypeEventArgs> SettingsReloaded;

		/// <summary>
		/// Initializes the settings module.
		/// </summary>
		/// <param name="initializeWCF">Indicates whether or not to initialize wcf factory.</param>
		public static void Initialize(bool initialzeWcf)
		{
			Initialize(null, initialzeWcf);
		}

		/// <summary>
		/// Initializes the settings module overriding the product directory name.
		/// </summary>
		/// <param name="DirectoryOverride">Overrides settings directory name used during initialize.</param>
		/// <param name="initializeWCF">Indicates whether or not to initialize wcf factory.</param>
		public static void Initialize(string DirectoryOverride, bool initialzeWcf)
		{
			lock (UMSSettingsManagerLock)
			{
				// Adds this assembly to the initializer catalog so exported initializers here,
				// such as the timeout and default-setting ones, take part in Initialize.
				EventHandler<RequestInitializerExportsEventArgs> InitializerHandler = (s, e) =>
				{
					e.Catalog.Catalogs.Add(new AssemblyCatalog(typeof(UMSClientSettingsModule).Assembly));
				};

				_UMSSettingsManager = new SettingsManager();
				_UMSSettingsManager.InitializeDirectoryNameOverride = DirectoryOverride;
				_UMSSettingsManager.RequestInitializerExports += InitializerHandler;
				_UMSSettingsManager.SettingsReloaded += UMSSettingsManager_SettingsReloaded;
				try
				{
					_UMSSettingsManager.Initialize(APPLICATION_NAME);
				}
				finally
				{
					// Detached in finally so the catalog hook is removed even when Initialize
					// throws.
					_UMSSettingsManager.RequestInitializerExports -= InitializerHandler;
				}
				
				// WCF setup reads the server address and binding only after the settings store has
				// loaded. It must stay after Initialize.
				if (initialzeWcf)
				{
					WcfFactoryController.Initialize(new UmsWcfConfiguration(WcfSettingsManager.ServerBaseAddress, WcfSettingsManager.CreateClientBinding()));
				}
			}
		}

		private static void UMSSettingsManager_SettingsReloaded(object sender, SettingsTypeEventArgs e)
		{
			EventHandler<SettingsTypeEventArgs> handler = SettingsReloaded;
			// Copied to a local so a handler removed between the null check and the call cannot
			// cause a null call. The sender is null because the module is static.
			if (handler != null) { handler(null, e); }
		}

		/// <summary>
		/// Sets this instance as the default UMSSettingsManager.
		/// </summary>
		/// <exception cref="InvalidOperationException">Initialize not called first.</exception>
		public static void SetAsDefault()
		{
			lock (UMSSettingsManagerLock)
			{
				if (_UMSSettingsManager == null)
					throw new InvalidOperationException("UMSSettingsManager is not initialized.");
				SettingsManager.DefaultSettingsManager = _UMSSettingsManager;
			}
		}


		/// <summary>
		/// Resets the UMSSettingsManager to an uninitialized state if it previously had been initialized.
		/// </summary>
		public static void Reset()
		{
			lock (UMSSettingsManagerLock)
			{
				// No need to do anything if not initialized.
				if (_UMSSettingsManager == null)
					return;
				
				// Clean up the previous UMSSettingsManager.
				_UMSSettingsManager.SettingsReloaded -= UMSSettingsManager_SettingsReloaded;
				// Clears the global default only if it is this instance, so a default set
				// elsewhere is left alone.
				if (ReferenceEquals(SettingsManager.DefaultSettingsManager, _UMSSettingsManager))
					SettingsManager.DefaultSettingsManager = null;
				_UMSSettingsManager = null;
			}
		}

	}
}
