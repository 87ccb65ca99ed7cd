using NORDABEX.UMS.Shared.Settings;
using System;
using System.ComponentModel.Composition.Hosting;

namespace CYLAVEL.Server.Settings
{
    public static class CYLAVELServerSettingsModule
    {
        /// <summary>
        /// CYLAVEL's Application Name
        /// </summary>
        const string APPLICATION_NAME = "CYLAVEL Server";

        /// <summary>
        /// Guards every read and write of the instance so Initialize, SetAsDefault and Reset never
        /// interleave.
        /// </summary>
        private static readonly object CYLAVELSettingsManagerLock = new object();
        private static SettingsManager _CYLAVELSettingsManager = null;

        /// <summary>
        /// Returns the settings manager for the CYLAVEL Server application
        /// </summary>
        public static SettingsManager CYLAVELSettingsManager
        {
            get
            {
                lock (CYLAVELSettingsManagerLock)
                {
                    // Null until Initialize has run and again after Reset; every accessor in
                    // WcfSettingsManager dereferences this without a check.
                    return _CYLAVELSettingsManager;
                }
            }
        }

        /// <summary>
        /// Initialize the settings manager to the default directory
        /// </summary>
        public static void Initialize()
        {
            Initialize(null);
        }

        /// <summary>
        /// Initialize the settings manager to a specific directory
        /// </summary>
        /// <param name="DirectoryOverride">Fully qualified path to override the default settings directory</param>
        public static void Initialize(string DirectoryOverride)
        {
            lock (CYLAVELSettingsManagerLock)
            {
                // The handler adds this assembly's MEF catalog so the manager discovers the
                // initializers exported here.
                EventHandler<RequestInitializerExportsEventArgs> handler = (s, e) => e.Catalog.Catalogs.Add(new AssemblyCatalog(typeof(CYLAVELServerSettingsModule).Assembly));
                // Each call replaces the previous instance; callers holding the old manager keep
                // using it, and it stays the default until SetAsDefault or Reset runs.
                _CYLAVELSettingsManager = new SettingsManager();
                // Null keeps the default settings directory.
                _CYLAVELSettingsManager.InitializeDirectoryNameOverride = DirectoryOverride;
                // The handler is attached only for the duration of Initialize and removed in
                // finally, so a later initialization of any manager never picks up this assembly's
                // exports through a stale subscription.
                _CYLAVELSettingsManager.RequestInitializerExports += handler;
                try { _CYLAVELSettingsManager.Initialize(APPLICATION_NAME); }
                finally
                {
                    _CYLAVELSettingsManager.RequestInitializerExports -= handler;
                }
            }
        }

        /// <summary>
        /// Sets the instance of the settings manager as the default manager for the module consumers
        /// </summary>
        public static void SetAsDefault()
        {
            lock (CYLAVELSettingsManagerLock)
            {
                // Refuses to publish a null default, which would silently clear any existing
                // default manager.
                if (_CYLAVELSettingsManager == null)
                    throw new InvalidOperationException("CYLAVELSettingsManager is not initialized.");
                SettingsManager.DefaultSettingsManager = _CYLAVELSettingsManager;
            }
        }

        /// <summary>
        /// Resets the settings manager and removes it as the default settings manager
        /// </summary>
        /// <remarks>This will not release any handles to the settings directory!</remarks>
        public static void Reset()
        {
            lock (CYLAVELSettingsManagerLock)
            {
                // Calling Reset twice, or before Initialize, does nothing.
                if (_CYLAVELSettingsManager == null)
                    return;
                // Only clears the global default when it is this module's manager, leaving another
                // application's default in place.
                if (SettingsManager.DefaultSettingsManager == _CYLAVELSettingsManager)
                    SettingsManager.DefaultSettingsManager = null;
                _CYLAVELSettingsManager = null;
            }
        }
    }
}
