/*
 * Keeps one XML settings document per application and install folder under the machine-wide common
 * application data directory, held in memory and read or written through locked
 * Get/SetSettingValue calls. The file name carries a hex hash of the install directory, so
 * separate installs of one application keep separate files. Initialize must run before any get or
 * set: it loads or creates the file, runs migration steps found through MEF catalogs supplied by
 * RequestInitializerExports handlers, then starts a FileSystemWatcher. The watcher reloads the
 * document when another process writes it and raises SettingsReloaded. Global reads check
 * UMSSERVER_* environment variables before the file.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Nordabex.Ums.Security.Cryptography;
using Nordabex.Ums.Security.Utils;
using NORDABEX.UMS.Shared.Settings.Interfaces;

namespace NORDABEX.UMS.Shared.Settings
{
    /// <summary>
    /// Manages the application settings.
    /// </summary>
    public class SettingsManager : IDisposable
    {
        #region Constants (Files)

        /// <summary>
        /// GetSettingsFileName joins the base name and extension around a bracketed location hash,
        /// e.g. "Application Settings [&lt;hex&gt;].xml".
        /// </summary>
        private const string PATH_APPLICATIONSETTINGSFILENAME = "Application Settings";
        private const string PATH_APPLICATIONSETTINGSEXTENSION = ".xml";
        private const string PATH_APPLICATIONSETTINGSNAME = "Application Settings" + PATH_APPLICATIONSETTINGSEXTENSION;

        #endregion

        #region Constants (XML)

        /// <summary>
        /// Document shape: a configuration root with application and location attributes, holding
        /// an initializers list of completed migration Guids and a settings list of setting
        /// elements.
        /// </summary>
        private const string XML_ELEMENT_ROOT = "configuration";
        private const string XML_ELEMENT_SETTINGS = "settings";
        private const string XML_ELEMENT_SETTING = "setting";
        private const string XML_ELEMENT_INITIALIZERS = "initializers";
        private const string XML_ELEMENT_INITIALIZER = "initializer";

        private const string XML_ATTRIBUTE_APPLICATION = "application";
        private const string XML_ATTRIBUTE_LOCATION = "location";

        /// <summary>
        /// Each setting element carries key and value. User and machine are empty strings for a
        /// global setting, or invariant-culture integers for a scoped one.
        /// </summary>
        private const string XML_ATTRIBUTE_KEY = "key";
        private const string XML_ATTRIBUTE_VALUE = "value";
        private const string XML_ATTRIBUTE_USER = "user";
        private const string XML_ATTRIBUTE_MACHINE = "machine";

        private const string XML_ATTRIBUTE_IDENTIFIER = "identifier";

        #endregion

        #region Static Members

        private static SettingsManager _DefaultSettingsManager;

        /// <summary>
        /// Gets or sets the default settings manager.
        /// </summary>
        public static SettingsManager DefaultSettingsManager
        {
            get { return _DefaultSettingsManager; }
            set { _DefaultSettingsManager = value; }
        }

        /// <summary>
        /// Environment variables can override the file only for global lookups; a lookup with a
        /// user or machine ID always reads the file. A null from the variable path falls through to
        /// the file, so an unset variable does not hide a stored value.
        /// </summary>
        private static string GetSettingValue(XDocument document, string settingName, int? userID, int? machineID)
        {
            string ret = null;
            
            if (userID == null && machineID == null)
            {   //Only use Environment Variables if no user/machine is needed
                ret = GetSettingValueFromEnvironmentVariable(settingName);
            }

            if (ret == null)
            {
                ret = GetSettingValueFromFile(document, settingName, userID, machineID);
            }

            return ret;
        }

        /// <summary>
        /// Gets the setting from the local Environment Variable UMSSERVER_*. 
        /// This needs to happen before GetSettingValueFromFile.
        /// </summary>
        private static string GetSettingValueFromEnvironmentVariable(string settingName)
        {
            try
            {
                // ToUpper uses the current culture, e.g. "ConnectionString" looks up
                // UMSSERVER_CONNECTIONSTRING.
                string key = settingName.ToUpper();

                string new_value = Environment.GetEnvironmentVariable($"UMSSERVER_{key}");
                // Only the CONNECTIONSTRING value is passed through Encryption.Encrypt before
                // being returned; other variables come back exactly as read.
                if (new_value != null && key.Equals("CONNECTIONSTRING"))
                {
                    new_value = Encryption.Encrypt(new_value);
                }
                return new_value;
            }
            catch
            {}

            // Any exception from the lookup or encryption is swallowed here, so the caller falls
            // back to the file.
            return null;
        }
        /// <summary>
        /// An empty name returns null before the document is checked, so a null document only
        /// throws when a name is given. A missing root or settings element throws ArgumentException
        /// rather than returning null.
        /// </summary>
        private static string GetSettingValueFromFile(XDocument Document, string SettingName, 
                                                      int? UserID, int? MachineID)
        {
            if (string.IsNullOrEmpty(SettingName))
            {
                return null;
            }


            if (Document == null)
            {
                throw new ArgumentNullException(nameof(Document));
            }
            
            XElement rootElement = Document.Root;
            if (rootElement == null)
            {
                throw new ArgumentException("Root element missing.", nameof(Document));
            }

            XElement settingsElement = rootElement.Element(XML_ELEMENT_SETTINGS);
            if (settingsElement == null)
            {
                throw new ArgumentException("Settings element missing.", nameof(Document));
            }

            XElement added;
            // Scoped lookups match the key plus the given IDs; global lookups match only entries
            // whose user and machine are both empty. The first match in document order wins, so
            // later duplicates are never read.
            if (UserID.HasValue || MachineID.HasValue)
            {
                added = settingsElement.Elements(XML_ELEMENT_SETTING)
                                       .Where(o => IsMatchingSettingsElement(o, SettingName, UserID, MachineID))
                                       .FirstOrDefault();
            }
            else
            {
                added = settingsElement.Elements(XML_ELEMENT_SETTING)
                                       .Where(o => IsMatchingGlobalSettingsElement(o, SettingName))
                                       .FirstOrDefault();
            }

            if (added == null)
            {
                return null;
            }

            // An entry without a value attribute reads as null, the same as no entry at all.
            XAttribute valueAttribute = added.Attribute(XML_ATTRIBUTE_VALUE);
            if (valueAttribute == null)
            {
                return null;
            }

            return valueAttribute.Value;
        }
        
        /// <summary>
        /// Uses the same empty-name and structure checks as the getter. It updates the first
        /// matching element in place or appends a new one, then writes the whole document to
        /// FullFilePath before returning.
        /// </summary>
        private static void SetSettingValue(XDocument Document, string FullFilePath, string SettingName, 
                                            int? UserID, int? MachineID, string Value)
        {
            if (string.IsNullOrEmpty(SettingName))
            {
                return;
            }


            if (Document == null)
            {
                throw new ArgumentNullException(nameof(Document));
            }
            
            XElement rootElement = Document.Root;
            if (rootElement == null)
            {
                throw new ArgumentException("Root element missing.", nameof(Document));
            }

            XElement settingsElement = rootElement.Element(XML_ELEMENT_SETTINGS);
            if (settingsElement == null)
            {
                throw new ArgumentException("Settings element missing.", nameof(Document));
            }

            //Ensure Non-Null Value
            if (Value == null)
            {
                // Null is stored as an empty string, so a later read returns "" rather than null.
                Value = string.Empty;
            }

            // Uses the same matching rule as GetSettingValueFromFile, so a write lands on the
            // entry a later read with the same arguments finds.
            XElement keyElement = settingsElement.Elements(XML_ELEMENT_SETTING)
                                                 .Where(o => (UserID.HasValue || MachineID.HasValue)
                                                                 ? IsMatchingSettingsElement(o, SettingName, UserID, MachineID)
                                                                 : IsMatchingGlobalSettingsElement(o, SettingName))
                                                 .FirstOrDefault();
            if (keyElement != null)
            {
                XAttribute valueAttribute = keyElement.Attribute(XML_ATTRIBUTE_VALUE);
                if (valueAttribute == null)
                {
                    keyElement.Add(new XAttribute(XML_ATTRIBUTE_VALUE, Value));
                }
                else
                {
                    valueAttribute.Value = Value;
                }
            }
            else
            {
                // New entries always carry all four attributes. For a global write, user and
                // machine are empty, which is exactly what IsMatchingGlobalSettingsElement
                // requires.
                keyElement = new XElement(XML_ELEMENT_SETTING, new XAttribute(XML_ATTRIBUTE_KEY, SettingName),
                                                               new XAttribute(XML_ATTRIBUTE_VALUE, Value),
                                                               new XAttribute(XML_ATTRIBUTE_USER, UserID?.ToString(CultureInfo.InvariantCulture) ?? string.Empty),
                                                               new XAttribute(XML_ATTRIBUTE_MACHINE, MachineID?.ToString(CultureInfo.InvariantCulture) ?? string.Empty));
                settingsElement.Add(keyElement);
            }

            SaveDocumentRecurse(Document, FullFilePath);
        }

        /// <summary>
        /// The key comparison ignores case. Only the IDs supplied are checked: with UserID 5 and no
        /// MachineID, an entry with user="5" and any machine value, including empty, matches.
        /// </summary>
        private static bool IsMatchingSettingsElement(XElement Element, string SettingName, int? UserID, int? MachineID)
        {
            XAttribute keyAttribute = Element.Attribute(XML_ATTRIBUTE_KEY);
            if (keyAttribute == null || !keyAttribute.Value.ToString().Equals(SettingName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (UserID.HasValue && !IsAttributeValueIntegerMatch(Element, XML_ATTRIBUTE_USER, UserID.Value))
            {
                return false;
            }

            if (MachineID.HasValue && !IsAttributeValueIntegerMatch(Element, XML_ATTRIBUTE_MACHINE, MachineID.Value))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Requires a case-insensitive key match with both user and machine missing or empty. For
        /// example, key="ACPSize" user="" machine="" matches "acpsize", but the same entry with
        /// user="3" does not.
        /// </summary>
        private static bool IsMatchingGlobalSettingsElement(XElement Element, string SettingName)
        {
            string key = Element.Attribute(XML_ATTRIBUTE_KEY)?.Value.ToString();
            string user = Element.Attribute(XML_ATTRIBUTE_USER)?.Value.ToString();
            string machine = Element.Attribute(XML_ATTRIBUTE_MACHINE)?.Value.ToString();
            if (key == null || !key.Equals(SettingName, StringComparison.OrdinalIgnoreCase)
                    || (key.Equals(SettingName, StringComparison.OrdinalIgnoreCase) && (!string.IsNullOrEmpty(user) || !string.IsNullOrEmpty(machine))))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A missing attribute or non-integer text never matches. For example, user="" fails
        /// against any ID, while user="07" parses to 7 and matches 7.
        /// </summary>
        private static bool IsAttributeValueIntegerMatch(XElement Element, string AttributeName, int Value)
        {
            XAttribute t = Element.Attribute(AttributeName);
            if (t == null)
            {
                return false;
            }

            int tValue;
            return int.TryParse(t.Value, out tValue) && tValue == Value;
        }

        #endregion

        /// <summary>
        /// InitializeLock serializes Initialize. ApplicationSettingsLock guards the in-memory
        /// document during reads, writes and watcher reloads.
        /// </summary>
        private readonly object InitializeLock = new object();
        private readonly object ApplicationSettingsLock = new object();

        private bool HasDisposed;
        /// <summary>
        /// Set around watcher-driven reloads and read in LoadSettingsFromFile, which then delays
        /// and retries on IOException instead of rethrowing.
        /// </summary>
        private volatile bool IsWatcherUpdating;

        /// <summary>
        /// Set by Initialize; until then CommonAppDataDirectory throws, and so does every path
        /// built from it.
        /// </summary>
        private string ApplicationName;

        /// <summary>
        /// Override the base folder used.
        /// </summary>
        private string _InitializeDirectoryNameOverride = null;
        /// <summary>
        /// Replaces the entry assembly's folder as the directory that is hashed into the file name
        /// and written as the location attribute. Set it before Initialize: later saves recompute
        /// the path, so changing it afterwards sends them to a different file than the one loaded
        /// and watched.
        /// </summary>
        public string InitializeDirectoryNameOverride
        {
            get => _InitializeDirectoryNameOverride;
            set
            {
                if (_InitializeDirectoryNameOverride == value) return;
                _InitializeDirectoryNameOverride = value;
            }
        }
        
        #region Common Path

        /// <summary>
        /// Gets the path to the common application data directory for the current application.
        /// </summary>
        public string CommonAppDataDirectory
        {
            get
            {
                if (string.IsNullOrEmpty(ApplicationName))
                {
                    throw new InvalidOperationException("Settings have not been initialized.");
                }

                // The machine-wide CommonApplicationData folder joined with ApplicationName,
                // shared by every user on the machine.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ApplicationName);
            }
        }

        /// <summary>
        /// Return location for ApplicationSettings (SettingsLocation, '*.xml')
        /// </summary>
        /// <returns></returns>
        public string ApplicationSettingsFullFilePath()
        {
            // Recomputed on every call from the current directory name, so it follows
            // InitializeDirectoryNameOverride.
            return Path.Combine(CommonAppDataDirectory, GetSettingsFileName());
        }

        public string ApplicationSettingsFullFilePath(string fileName)
        {
            return Path.Combine(CommonAppDataDirectory, fileName);
        }

        /// <summary>
        /// Builds e.g. "Application Settings [ABC1...].xml". A null hash, as when the directory
        /// name is empty, yields "Application Settings [].xml".
        /// </summary>
        public string GetSettingsFileName(string locationHash) => $"{PATH_APPLICATIONSETTINGSFILENAME} [{locationHash}]{PATH_APPLICATIONSETTINGSEXTENSION}";

        private string GetSettingsFileName()
        {
            // SHA-256 names the live file. MD5 names are computed only to find an older file to
            // rename.
            string locationHash = CreateLocationHash(GetDirectoryName(), HashHelper.ComputeSha256Hash);
            string fileName = GetSettingsFileName(locationHash);
            
            return fileName;
        }

        #endregion

        #region Application Settings

        /// <summary>
        /// Every document access goes through here: it throws after Dispose, and before Initialize
        /// has loaded a document.
        /// </summary>
        private XDocument ApplicationSettingsXml
        {
            get
            {
                if (HasDisposed)
                {
                    throw new ObjectDisposedException(nameof(SettingsManager));
                }

                if (_ApplicationSettingsXml == null)
                {
                    throw new InvalidOperationException("Application settings have not been initialized.");
                }

                return _ApplicationSettingsXml;
            }
        }

        private XDocument _ApplicationSettingsXml;

        #endregion

        #region Watcher

        private FileSystemWatcher ApplicationSettingsWatcher;

        /// <summary>
        /// True only while SetSettingValue writes, so the watcher ignores Changed events caused by
        /// this instance's own save.
        /// </summary>
        private bool IsSavingApplicationSettings { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Raised each time a migration container is built, so handlers can add catalogs to the
        /// supplied AggregateCatalog. With no handlers, no migration steps run.
        /// </summary>
        public event EventHandler<RequestInitializerExportsEventArgs> RequestInitializerExports;

        /// <summary>
        /// Raised after a watcher-driven reload, on the watcher's callback thread and outside the
        /// settings lock.
        /// </summary>
        public event EventHandler<SettingsTypeEventArgs> SettingsReloaded;

        #endregion

        private void ApplicationSettingsWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (IsSavingApplicationSettings)
            {   //Ignore any events generated while the application settings are being saved.
                return;
            }

            // Tells LoadSettingsFromFile to wait and retry on IOException, since the writing
            // process may still hold the file when the event fires.
            IsWatcherUpdating = true;

            try
            {
                lock (ApplicationSettingsLock)
                {
                    // Replaces the whole in-memory document with the file's contents and reruns
                    // any migrations it has not recorded.
                    InitializeApplicationSettingsCore();
                }
            }
            finally
            {
                IsWatcherUpdating = false;
            }

            OnSettingsReloaded(SettingsType.Application);
        }

        /// <summary>
        /// The override wins; otherwise the entry assembly's folder is used. Returns empty when
        /// there is no entry assembly or its location cannot be read.
        /// </summary>
        private string GetDirectoryName()
        {
            if (!string.IsNullOrEmpty(InitializeDirectoryNameOverride)) return InitializeDirectoryNameOverride;

            Assembly entryAssembly = Assembly.GetEntryAssembly();
            if (entryAssembly == null)
            {
                return string.Empty;
            }

            try
            {
                return Path.GetDirectoryName(entryAssembly.Location);
            }
            catch
            {}

            return string.Empty;
        }

        /// <summary>
        /// Trims trailing separators and upper-cases, so "C:\App\" and "c:\app" hash alike. It then
        /// hex-encodes the digest in upper case, two characters per byte: 64 characters for
        /// SHA-256, 32 for MD5. Empty input returns null.
        /// </summary>
        private string CreateLocationHash(string DirectoryName, Func<byte[], byte[]> hash)
        {
            if (string.IsNullOrEmpty(DirectoryName))
            {
                return null;
            }

            while (DirectoryName.EndsWith(@"\") || DirectoryName.EndsWith(@"/"))
            {
                DirectoryName = DirectoryName.Substring(0, DirectoryName.Length - 1);
            }

            DirectoryName = DirectoryName.ToUpper(CultureInfo.CurrentCulture);

            // Hashes the UTF-16 bytes, so the same path gives the same hash on any machine
            // regardless of code page.
            byte[] PathBytes = Encoding.Unicode.GetBytes(DirectoryName);
            byte[] DirHash = hash(PathBytes);
            
            StringBuilder BytesHexAsString = new StringBuilder();
            foreach (byte b in DirHash)
            {   //Convert to a hex string with A-F and 0-9 characters.
                BytesHexAsString.Append(b.ToString("X2"));
            }

            return BytesHexAsString.ToString();
        }

        /// <summary>
        /// Saves the document, and when the file is new grants Everyone full control so other
        /// users' processes can rewrite the shared file. An IOException from the save or the
        /// access-rule step sleeps and recurses, with no retry limit, until it succeeds.
        /// </summary>
        private static void SaveDocumentRecurse(XDocument document, string fullFilePath)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            try
            {
                // Checked before saving so the access rule is added only when this call created
                // the file.
                bool exists = File.Exists(fullFilePath);
                document.Save(fullFilePath);


                if (!exists)
                {
                    FileInfo SettingsFileInfo = new FileInfo(fullFilePath);
                    FileSecurity SettingsFileSecurity = SettingsFileInfo.GetAccessControl();
                    SettingsFileSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                                                                                 FileSystemRights.FullControl, AccessControlType.Allow));
                    SettingsFileInfo.SetAccessControl(SettingsFileSecurity);
                }
            }
            catch (IOException)
            {
                //IO Exceptions are caused by multiple users saving at the same time.
                //Randomize a delay in saving based on the next random number from 1000-3999 milliseconds.
                Thread.Sleep(new Random().Next(3000) + 1000);
                SaveDocumentRecurse(document, fullFilePath);
            }
        }

        /// <summary>
        /// Sets ApplicationName, then creates the directory if missing, granting authenticated
        /// users full control. It loads or creates the file, runs migrations, and then starts the
        /// watcher, all under InitializeLock.
        /// </summary>
        public void Initialize(string ApplicationName)
        {
            if (HasDisposed)
            {
                throw new ObjectDisposedException(nameof(SettingsManager));
            }

            if (string.IsNullOrEmpty(ApplicationName))
            {
                throw new ArgumentException("ApplicationName cannot be null or empty.", nameof(ApplicationName));
            }

            lock (InitializeLock)
            {
                this.ApplicationName = ApplicationName;

                if (!Directory.Exists(CommonAppDataDirectory))
                {
                    DirectoryInfo dir = Directory.CreateDirectory(CommonAppDataDirectory);
                    DirectorySecurity dirSecurity = dir.GetAccessControl();
                    dirSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null),
                                                                         FileSystemRights.FullControl, AccessControlType.Allow));
                    dir.SetAccessControl(dirSecurity);
                }

                InitializeApplicationSettingsCore();
                // The watcher starts only after loading, so saves made by the initial reset or
                // migrations are not reported as reloads.
                InitializeApplicationSettingsWatcher();
            }
        }

        private void InitializeApplicationSettingsCore()
        {
            // Migrations run after every load, including watcher reloads, so a file replaced by
            // another process gets any unrecorded steps applied.
            _ApplicationSettingsXml = LoadSettingsFromFile(ResetApplicationSettings);
            MigrateApplicationSettings();
        }

        private void InitializeApplicationSettingsWatcher()
        {
            // Watches only the current SHA-256 file name, and only last-write changes.
            ApplicationSettingsWatcher = new FileSystemWatcher(CommonAppDataDirectory, GetSettingsFileName());
            ApplicationSettingsWatcher.NotifyFilter = NotifyFilters.LastWrite;
            ApplicationSettingsWatcher.Changed += new FileSystemEventHandler(ApplicationSettingsWatcher_Changed);
            ApplicationSettingsWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Loads a settings file from an XDocument.
        /// </summary>
        /// <param name="ResetAction">The action to call if a setting file needs to be reset.</param>
        /// <returns>The found settings document.</returns>
        private XDocument LoadSettingsFromFile(Action ResetAction)
        {
            string settingsLocation;
            string locationPath;

            string FullPath;

            try
            {   //How to Check the File Exists
                //http://msdn.microsoft.com/en-us/library/system.io.file.exists.aspx#Y2532
                FullPath = ApplicationSettingsFullFilePath();

                //For FIPS, we need to use SHA-256 for our hash, but we need to change it back
                //when turning FIPS off.
                UpdateSettingsFileNameWithNewHash(FullPath);


                settingsLocation = FullPath;
                locationPath = GetDirectoryName();

                if (!File.Exists(settingsLocation))
                {   //Create the Application Settings Xml
                    ResetAction();
                    // The new file is read back from disk rather than built in memory, so the
                    // returned document matches what was saved.
                    return (XDocument.Parse(File.ReadAllText(FullPath)));
                }

                if ((File.GetAttributes(settingsLocation) & FileAttributes.ReadOnly)
                    == FileAttributes.ReadOnly)
                {
                    // Cleared so later saves can overwrite the file; setting Normal also drops any
                    // other attributes the file had.
                    File.SetAttributes(settingsLocation, FileAttributes.Normal);
                }

                try
                {
                    return (XDocument.Parse(File.ReadAllText(FullPath)));
                }
                catch (IOException)
                {
                    //IO Exceptions must be rethrown.
                    throw;
                }
                catch
                {   //Let's assume it's a parse error, and reset the settings to make it readable again.
                    ResetAction();
                }

                return (XDocument.Parse(File.ReadAllText(FullPath)));
            }
            catch (IOException)
            {   //Ignore IO Errors
                if (IsWatcherUpdating)
                {   //Delay Loads that occur from the Watcher ... this is to help #6048
                    Thread.Sleep(new Random().Next(3000) + 1000);
                    return LoadSettingsFromFile(ResetAction);
                }

                throw;
            }
        }

        /// <summary>
        /// Runs only when FIPS is off. If the MD5-named file exists and the SHA-256 name does not,
        /// the file is renamed so existing settings carry over. With FIPS on, no MD5 hash is
        /// computed at all.
        /// </summary>
        private void UpdateSettingsFileNameWithNewHash(string newFullPath)
        {
            if (!SecurityInfo.FipsEnabled)
            {
                string locationHash = CreateLocationHash(GetDirectoryName(), HashHelper.ComputeMd5Hash);
                string fileName = GetSettingsFileName(locationHash);
                string oldFullPath = ApplicationSettingsFullFilePath(fileName);
                if (File.Exists(oldFullPath) && !File.Exists(newFullPath))
                {
                    File.Move(oldFullPath, newFullPath);
                }
            }
        }

        /// <summary>
        /// Writes a skeleton document over the current path: a root with application and location
        /// attributes, plus empty initializers and settings elements.
        /// </summary>
        private void ResetApplicationSettings()
        {
            SaveDocumentRecurse(new XDocument(new XDeclaration("1.0", "UTF-8", "yes"),
                                      new XElement(XML_ELEMENT_ROOT,   new XAttribute(XML_ATTRIBUTE_APPLICATION, ApplicationName),
                                                                       new XAttribute(XML_ATTRIBUTE_LOCATION, GetDirectoryName()),
                                                                       new XElement(XML_ELEMENT_INITIALIZERS),
                                                                       new XElement(XML_ELEMENT_SETTINGS))),
                                ApplicationSettingsFullFilePath());
        }

        private void MigrateApplicationSettings()
        {
            MigrateSettings(ApplicationSettingsXml, ApplicationSettingsFullFilePath(), SettingsType.Application);
        }

        /// <summary>
        /// Exported steps are ordered by Identifier parsed as a Guid, skipped if already recorded,
        /// and recorded with a save right after each one finishes. A step that throws stops the
        /// loop and leaves it and later steps for the next load. An Identifier that is not a valid
        /// Guid throws during ordering, so no step runs.
        /// </summary>
        private void MigrateSettings(XDocument Document, string FullFilePath, SettingsType SettingsType)
        {
            using (CompositionContainer container = CreateContainer())
            {
                foreach (var o in container.GetExports<ISettingsInitializer, ISettingsInitializerMetadata>().OrderBy(o => new Guid(o.Metadata.Identifier)))
                {
                    if (GetHasInitialized(Document, o.Metadata.Identifier))
                    {
                        continue;
                    }

                    // Steps receive this manager and may call Get/SetSettingValue. During watcher
                    // reloads the settings lock is already held by this thread, which Monitor
                    // re-entry allows.
                    o.Value.MigrateSettings(this, SettingsType.Application);
                    SetHasInitialized(Document, FullFilePath, o.Metadata.Identifier);
                }
            }
        }

        /// <summary>
        /// A fresh catalog and container are built for every migration pass and disposed after it.
        /// Handlers see a null sender.
        /// </summary>
        private CompositionContainer CreateContainer()
        {
            AggregateCatalog itemSourceControlCatalog = new AggregateCatalog();

            //Attach Additional Export Providers listeningfor this event
            EventHandler<RequestInitializerExportsEventArgs> eventHandler = this.RequestInitializerExports;
            if (eventHandler != null)
            {
                eventHandler(null, new RequestInitializerExportsEventArgs(itemSourceControlCatalog));
            }

            CompositionContainer container = new CompositionContainer(itemSourceControlCatalog);
            return container;
        }

        /// <summary>
        /// Compares parsed Guids, so case and format differences such as braces or hyphens still
        /// match. Stored identifiers that fail to parse count as not done.
        /// </summary>
        private bool GetHasInitialized(XDocument Document, string Identifier)
        {
            if (Document == null)
            {
                throw new ArgumentNullException(nameof(Document));
            }

            XElement rootElement = Document.Root;
            if (rootElement == null)
            {
                throw new ArgumentException("Root element missing.", nameof(Document));
            }

            XElement initializersElement = rootElement.Element(XML_ELEMENT_INITIALIZERS);
            if (initializersElement == null)
            {
                throw new ArgumentException("Initializers element missing.", nameof(Document));
            }

            return initializersElement.Elements(XML_ELEMENT_INITIALIZER)
                                      .Any(o =>
                                                   {
                                                       XAttribute identifierAttr = o.Attribute(XML_ATTRIBUTE_IDENTIFIER);
                                                       if (identifierAttr == null)
                                                       {
                                                           return false;
                                                       }

                                                       try
                                                       {
                                                           var left = new Guid(identifierAttr.Value);
                                                           var right = new Guid(Identifier);

                                                           return left == right;
                                                       }
                                                       catch
                                                       {
                                                           return false;
                                                       }
                                                   });
        }

        /// <summary>
        /// Compares identifiers as case-insensitive strings. When one is already present, nothing
        /// is added or saved.
        /// </summary>
        private void SetHasInitialized(XDocument Document, string FullFilePath, string Identifier)
        {
            if (Document == null)
            {
                throw new ArgumentNullException(nameof(Document));
            }

            XElement rootElement = Document.Root;
            if (rootElement == null)
            {
                throw new ArgumentException("Root element missing.", nameof(Document));
            }

            XElement initializersElement = rootElement.Element(XML_ELEMENT_INITIALIZERS);
            if (initializersElement == null)
            {
                throw new ArgumentException("Initializers element missing.", nameof(Document));
            }

            XElement identifierElement = initializersElement.Elements(XML_ELEMENT_INITIALIZER)
                                                            .Select(o => new { Element = o, Identifier = o.Attribute(XML_ATTRIBUTE_IDENTIFIER) })
                                                            .Where(a => a.Identifier != null && a.Identifier.Value.Equals(Identifier, StringComparison.OrdinalIgnoreCase))
                                                            .Select(a => a.Element)
                                                            .FirstOrDefault();
            if (identifierElement != null)
            {
                return;
            }

            //Add Element New
            initializersElement.Add(new XElement(XML_ELEMENT_INITIALIZER, new XAttribute(XML_ATTRIBUTE_IDENTIFIER, Identifier)));
            SaveDocumentRecurse(Document, FullFilePath);
        }

        #region Get/Set Value

        /// <summary>
        /// Gets a setting value by name.
        /// </summary>
        /// <param name="SettingsType">The type of the selected setting.</param>
        /// <param name="SettingName">The name of the setting.</param>
        /// <param name="UserID">The user identifier for limiting a setting name to a specific user, or null.</param>
        ///<param name="MachineID">The machine identifier for limiting a setting name to a specific machine, or null.</param>
        /// <returns>The setting's value, or null.</returns>
        public string GetSettingValue(SettingsType SettingsType, string SettingName, int? UserID, int? MachineID)
        {
            if (HasDisposed)
            {
                throw new ObjectDisposedException(nameof(SettingsManager));
            }

            if (string.IsNullOrEmpty(SettingName))
            {
                return null;
            }


            switch (SettingsType)
            {
                case SettingsType.Application:
                    lock (ApplicationSettingsLock)
                    {
                        return GetSettingValue(ApplicationSettingsXml, SettingName, UserID, MachineID);
                    }
                default:
                    throw new NotImplementedException(SettingsType.ToString());
            }
        }


        /// <summary>
        /// Gets a setting value by name.
        /// </summary>
        /// <param name="SettingsType">The type of the selected setting.</param>
        /// <param name="SettingName">The name of the setting.</param>
        /// <returns>The setting's value, or null.</returns>
        public string GetSettingValue(SettingsType SettingsType, string SettingName) => GetSettingValue(SettingsType, SettingName, null, null);

        /// <summary>
        /// Sets a setting value by name.
        /// </summary>
        /// <param name="SettingsType">The type of the selected setting.</param>
        /// <param name="SettingName">The name of the setting.</param>
        /// <param name="UserID">The user identifier for limiting a setting name to a specific user, or null.</param>
        /// <param name="MachineID">The machine identifier for limiting a setting name to a specific machine, or null.</param>
        /// <param name="Value">The value to set.</param>
        public void SetSettingValue(SettingsType SettingsType, string SettingName, int? UserID, int? MachineID, string Value)
        {
            if (HasDisposed)
            {
                throw new ObjectDisposedException(nameof(SettingsManager));
            }

            if (string.IsNullOrEmpty(SettingName))
            {
                return;
            }

            switch (SettingsType)
            {
                case SettingsType.Application:
                    lock (ApplicationSettingsLock)
                    {
                        IsSavingApplicationSettings = true;
                        try
                        {
                            SetSettingValue(ApplicationSettingsXml, ApplicationSettingsFullFilePath(), SettingName, UserID, MachineID, Value);
                        }
                        finally
                        {
                            IsSavingApplicationSettings = false;
                        }
                    }
                    break;
                default:
                    throw new NotImplementedException(SettingsType.ToString());
            }
        }

        /// <summary>
        /// Global write: the entry gets empty user and machine attributes. Environment variables
        /// are never written, so a set UMSSERVER_ variable keeps overriding what this stores on
        /// global reads.
        /// </summary>
        public void SetSettingValue(SettingsType SettingsType, string SettingName, string Value) => SetSettingValue(SettingsType, SettingName, null, null, Value);

        #endregion

        #region Events Overrides

        private void OnSettingsReloaded(SettingsType SettingsType)
        {
            // The delegate is copied first, so an unsubscribe on another thread between the check
            // and the call cannot leave it null.
            EventHandler<SettingsTypeEventArgs> eventHandler = SettingsReloaded;
            if (eventHandler != null)
            {
                eventHandler(this, new SettingsTypeEventArgs(SettingsType));
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Explicit implementation: callers must cast to IDisposable. Stops and disposes the
        /// watcher; afterwards gets, sets and Initialize throw ObjectDisposedException. Repeat
        /// calls do nothing.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (HasDisposed)
            {
                return;
            }

            if (ApplicationSettingsWatcher != null)
            {
                ApplicationSettingsWatcher.EnableRaisingEvents = false;
                ApplicationSettingsWatcher.Dispose();
                ApplicationSettingsWatcher = null;
            }

            HasDisposed = true;
        }

        #endregion
    }
}
