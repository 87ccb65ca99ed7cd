/*
 * Exposes the client's Application settings as typed properties and per-user get/set pairs, all
 * routed through static helpers that read and write text via
 * UMSClientSettingsModule.UMSSettingsManager, which must be non-null or an
 * InvalidOperationException is thrown. Reads ask for the key with the given user and machine IDs,
 * fall back to the entry with neither, and blank printer keys unless the value names an installed
 * printer. Numbers and booleans are stored as invariant-culture text and parsed with TryParse, so
 * missing or unreadable text yields a default. The single instance raises PropertyChanged after
 * each property setter and for every property when Application settings reload.
 */
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.SetupOptions;
using NORDABEX.UMS.Shared.Settings;
using NLog;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.Settings.Controllers
{
    /// <summary>
    /// Only the instance properties in the ClientSettings region raise PropertyChanged; the
    /// per-user Set methods raise nothing, except SetUMSMenuTheme, which raises UMSMenuThemeChanged
    /// instead.
    /// </summary>
    public class ClientSettingsManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Class logger used by the printer checks to trace whether a saved printer name matched.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Assigned once by the static constructor; the instance constructor is private, so every
        /// caller of Instance shares this one object.
        /// </summary>
        private static readonly ClientSettingsManager _Instance;
        public static ClientSettingsManager Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// Runs before the first use of the type, building the instance eagerly, which also
        /// subscribes it to SettingsReloaded exactly once.
        /// </summary>
        static ClientSettingsManager()
        {
            _Instance = new ClientSettingsManager();
        }

        #region Setting Helpers

        //get setting by name
        public static string GetApplicationSettingValue(string SettingName)
        {
            // Null user and machine IDs mean the first lookup and the fallback both ask for the
            // same base entry.
            return GetApplicationSettingValue(SettingName, null, null);
        }

        //get setting by name and UserID
        public static string GetApplicationSettingValue(string SettingName, int UserID)
        {
            // The int widens to int? and the machine ID stays null, so the user's own entry is
            // tried before the base entry.
            return GetApplicationSettingValue(SettingName, UserID, null);
        }

        /// <summary>
        /// Value may come from the base fallback even though User and Machine record the requested
        /// IDs, and for a printer key it may be an empty string.
        /// </summary>
        public static Setting GetApplicationSetting(string SettingName, int UserID, int? MachineID)
        {
            return new Setting 
            {
                Name = SettingName,
                User = UserID,
                Machine = MachineID,
                Value = GetApplicationSettingValue(SettingName, UserID, MachineID)
            };
        }

        //get setting by name, UserID and MachineID
        public static string GetApplicationSettingValue(string SettingName, int? UserID, int? MachineID)
        {
            // Read on every call rather than held in a field, so a manager assigned after this
            // class is loaded is still picked up.
            SettingsManager settingManager = UMSClientSettingsModule.UMSSettingsManager;
            if (settingManager == null)
            {
                throw new InvalidOperationException("Settings have not been initialized.");
            }

            // Only a null result triggers the fallback; a stored empty string is returned as is
            // and does not fall back to the base entry.
            string settingValue = settingManager.GetSettingValue(SettingsType.Application, SettingName, UserID, MachineID);
            if (settingValue == null)
            {
                // Looks for the base version of the setting with no suffix.
                settingValue = settingManager.GetSettingValue(SettingsType.Application, SettingName, null, null);
            }

            // if it's any of the printer settings validate that the printer name/port exists in the machine list of printers
            if (IsPrinterSettingName(SettingName))
            {
                // FindPrinter compares with ordinal, case-sensitive equality, so a saved name that
                // differs from the installed printer only in letter case counts as no match and
                // the caller gets an empty string instead of the stored text.
                if (!FindPrinter(settingValue))
                {
                    logger.Debug(@"no printer match; returning a blank setting value");
                    settingValue = string.Empty;
                }
                else
                {
                    logger.Debug(@"printer match; returning setting value:" + settingValue);
                }
            }

            // Null comes back only when neither lookup found the key; the callers' TryParse calls
            // then fail and apply their own defaults.
            return settingValue;
        }

        private static bool IsPrinterSettingName(string settingName)
        {
            // Compared ignoring case, so keys spelled like printer or RECEIPTPRINTER are validated
            // as well.
            return string.Equals(settingName, "Printer", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(settingName, "ReceiptValPrinter", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(settingName, "ReceiptPrinter", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each call asks SharedUtilities.GetPrintersInfo for the printer list and succeeds if any
        /// entry's SavedPrinterName equals the value exactly.
        /// </summary>
        public static bool FindPrinter(string returnValue)
        {
            // get printers information
            var getPrintersInfo = SharedUtilities.GetPrintersInfo();

            // assume non match
            var matchResult = false;
            // An empty printer list yields false, so with no printers every printer setting reads
            // back as an empty string.
            if (getPrintersInfo.Any(o => o.SavedPrinterName == returnValue))
            {
                matchResult = true;
            }

            logger.Debug($@"FindPrinter looked for this setting value: {returnValue}. The result was: {matchResult}");

            return matchResult;
        }


        // set setting by name 
        public static void SetApplicationSettingValue(string SettingName, string Value)
        {
            // Writes the base entry with no user or machine, which is also the fallback that every
            // per-user read uses when it has no entry of its own.
            SetApplicationSettingValue(SettingName, null, null, Value);
        }

        public static void SetApplicationSettingValue(string SettingName, int UserID, string Value)
        {
            SetApplicationSettingValue(SettingName, (int?)UserID, null, Value);
        }

        /// <summary>
        /// Throws InvalidOperationException before any write when the manager is missing; how Value
        /// is persisted is left to SettingsManager.SetSettingValue.
        /// </summary>
        public static void SetApplicationSettingValue(string SettingName, int? UserID, int? MachineID, string Value)
        {
            SettingsManager settingManager = UMSClientSettingsModule.UMSSettingsManager;
            if (settingManager == null)
            {
                throw new InvalidOperationException("Settings have not been initialized.");
            }

            settingManager.SetSettingValue(SettingsType.Application, SettingName, UserID, MachineID, Value);
        }

        #endregion

        #region ClientSettings

        /// <summary>
        /// Also feeds DefaultUpdatesUrl, so a change here changes UpdatesUrl whenever
        /// UpdatesBaseUrl is empty, yet only the UMSServerIP change is announced.
        /// </summary>
        public string UMSServerIP
        {
            get { return GetApplicationSettingValue("UMSServerIP"); }
            set
            {
                SetApplicationSettingValue("UMSServerIP", value);
                OnPropertyChanged(() => this.UMSServerIP);
            }
        }

        /// <summary>
        /// Missing text, a non-number, or a number outside 0 to 65535 such as 70000 all fail
        /// ushort.TryParse and read as 0.
        /// </summary>
        public ushort UMSServerPort
        {
            get
            {
                ushort settingValue;
                if (!ushort.TryParse(GetApplicationSettingValue("UMSServerPort"), out settingValue))
                {
                    settingValue = 0;
                }

                return settingValue;
            }
            set
            {
                SetApplicationSettingValue("UMSServerPort", value.ToString(CultureInfo.InvariantCulture));
                OnPropertyChanged(() => this.UMSServerPort);
            }
        }

        /// <summary>
        /// Plain string settings like this one return whatever the lookup gives, null when no entry
        /// exists, with no default applied.
        /// </summary>
        public string ACHExportDataFilePath
        {
            get { return GetApplicationSettingValue("ACHExportDataFilePath"); }
            set
            {
                SetApplicationSettingValue("ACHExportDataFilePath", value);
                OnPropertyChanged(() => this.ACHExportDataFilePath);
            }
        }

        public string ResetCustomerLoginSubject
        {
            get { return GetApplicationSettingValue("ResetCustomerLoginSubject"); }
            set
            {
                SetApplicationSettingValue("ResetCustomerLoginSubject", value);
                OnPropertyChanged(() => this.ResetCustomerLoginSubject);
            }
        }

        public string ResetCustomerLoginMessage 
        {
            get { return GetApplicationSettingValue("ResetCustomerLoginMessage"); }
            set
            {
                SetApplicationSettingValue("ResetCustomerLoginMessage", value);
                OnPropertyChanged(() => this.ResetCustomerLoginMessage);
            }
        }

        public string LoginMailFilePath
        {
            get { return GetApplicationSettingValue("LoginMailFilePath"); }
            set
            {
                SetApplicationSettingValue("LoginMailFilePath", value);
                OnPropertyChanged(() => this.LoginMailFilePath);
            }
        }

        public string SupportEmail
        {
            get { return GetApplicationSettingValue("SupportEmail"); }
            set
            {
                SetApplicationSettingValue("SupportEmail", value);
                OnPropertyChanged(() => this.SupportEmail);
            }
        }

        public string FileName
        {
            get { return GetApplicationSettingValue("FileName"); }
            set
            {
                SetApplicationSettingValue("FileName", value);
                OnPropertyChanged(() => this.FileName);
            }
        }

        /// <summary>
        /// Negative counts parse back unchanged; missing or non-numeric text reads as 0.
        /// </summary>
        public int TotalServices
        {
            get
            {
                int settingValue;
                if (!int.TryParse(GetApplicationSettingValue("TotalServices"), out settingValue))
                {
                    settingValue = 0;
                }

                return settingValue;
            }
            set
            {
                SetApplicationSettingValue("TotalServices", value.ToString(CultureInfo.InvariantCulture));
                OnPropertyChanged(() => this.TotalServices);
            }
        }

        /// <summary>
        /// Parsed like TotalServices: stored 12 returns 12, while 12.5 fails int.TryParse and
        /// returns 0.
        /// </summary>
        public int TotalMeteredServices
        {
            get
            {
                int settingValue;
                if (!int.TryParse(GetApplicationSettingValue("TotalMeteredServices"), out settingValue))
                {
                    settingValue = 0;
                }

                return settingValue;
            }
            set
            {
                SetApplicationSettingValue("TotalMeteredServices", value.ToString(CultureInfo.InvariantCulture));
                OnPropertyChanged(() => this.TotalMeteredServices);
            }
        }

        public string LastTestDestinationEmail
        {
            get { return GetApplicationSettingValue("LastTestDestinationEmail"); }
            set
            {
                SetApplicationSettingValue("LastTestDestinationEmail", value);
                OnPropertyChanged(() => this.LastTestDestinationEmail);
            }
        }

        public string UpdatesUrl
        {
            get
            {
                // A null or empty UpdatesBaseUrl selects the derived default, so clearing that
                // entry brings the default back.
                if (string.IsNullOrEmpty(GetApplicationSettingValue("UpdatesBaseUrl")))
                {
                    return this.DefaultUpdatesUrl;
                }
                else
                {
                    return GetApplicationSettingValue("UpdatesBaseUrl");
                }
            }
            // Writes under the key UpdatesBaseUrl, not UpdatesUrl, which is the key the getter
            // reads.
            set
            {
                SetApplicationSettingValue("UpdatesBaseUrl", value);
                OnPropertyChanged(() => this.UpdatesUrl);
            }
        }

        private string DefaultUpdatesUrl
        {
            // Joins the scheme http, the :// delimiter, the current UMSServerIP and the fixed path
            // /UMSWebService/Activates/; with no UMSServerIP stored, the null interpolates as
            // empty and the host part is blank.
            get { return $"{Uri.UriSchemeHttp}{Uri.SchemeDelimiter}{this.UMSServerIP}/UMSWebService/Activates/"; }
        }

        public string LastLoggedInUserID
        {
            get { return GetApplicationSettingValue("LastLoggedInUserID"); }
            set
            {
                SetApplicationSettingValue("LastLoggedInUserID", value);
                OnPropertyChanged(() => this.LastLoggedInUserID);
            }
        }

        public string LastCustomerSearchCriteria
        {
            get { return GetApplicationSettingValue("LastCustomerSearchCriteria"); }
            set
            {
                SetApplicationSettingValue("LastCustomerSearchCriteria", value);
                OnPropertyChanged(() => this.LastCustomerSearchCriteria);
            }
        }

        /// <summary>
        /// bool.TryParse ignores case and surrounding white space, so true, True or TRUE with
        /// spaces around it all enable this; any other text, or none, reads as false.
        /// </summary>
        public bool UsePIVAuthentication
        {
            get
            {
                bool settingValue;
                if (!bool.TryParse(GetApplicationSettingValue("UsePIVAuthentication"), out settingValue))
                {
                    settingValue = false;
                }

                return settingValue;
            }
            set
            {
                // bool.ToString writes True or False, which bool.TryParse reads back.
                SetApplicationSettingValue("UsePIVAuthentication", value.ToString(CultureInfo.InvariantCulture));
                OnPropertyChanged(() => this.UsePIVAuthentication);
            }
        }

        #endregion

        /// <summary>
        /// Raised by SetUMSMenuTheme after the write and given the user ID, not the theme number.
        /// </summary>
        public event EventHandler<EventArgs<int>> UMSMenuThemeChanged;

        /// <summary>
        /// Subscribes to the static SettingsReloaded event; since only the static constructor
        /// creates an instance, the handler is attached once and never detached.
        /// </summary>
        private ClientSettingsManager()
        {
            UMSClientSettingsModule.SettingsReloaded += UMSClientSettingsModule_SettingsReloaded;
        }

        private void UMSClientSettingsModule_SettingsReloaded(object sender, SettingsTypeEventArgs e)
        {
            // Only Application reloads are forwarded, since every key this class reads is an
            // Application setting; other settings types are ignored.
            if (e.SettingsType == SettingsType.Application)
            {
                // An empty property name is the INotifyPropertyChanged signal that all properties
                // may have changed, so bound readers re-query each one.
                OnPropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Per-user pattern used by the methods below: the user's entry is tried first, then the
        /// global entry, and missing or unparsable text gives false.
        /// </summary>
        public bool GetPrintReceiptValidation(int userIDNo)
        {
            bool settingValue;
            if (!bool.TryParse(GetApplicationSettingValue("PrintReceiptValidation", userIDNo, null), out settingValue))
            {
                settingValue = false;
            }

            return settingValue;
        }

        public int GetLastPrintScreenOption(int userIDNo)
        {
            int settingValue;
            // A stored 0 and a missing entry both return 0, so callers cannot tell them apart.
            if( !int.TryParse(GetApplicationSettingValue("LastPrintScreenOption", userIDNo, null), out settingValue))
            {
                settingValue = 0;
            }

            return settingValue;
        }

        /// <summary>
        /// Writes only the user's own entry; the global fallback entry is left unchanged.
        /// </summary>
        public void SetLastPrintScreenOption(int userIDNo, int value)
        {
            SetApplicationSettingValue("LastPrintScreenOption", userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
        }

        public int GetLastInventoryMeterReadType(int userIDNo)
        {
            int settingValue;
            if (!int.TryParse(GetApplicationSettingValue("LastInventoryMeterReadType", userIDNo, null), out settingValue))
            {
                settingValue = 0;
            }

            return settingValue;
        }

        public void SetLastInventoryMeterReadType(int userIDNo, int readTypeID)
        {
            SetApplicationSettingValue("LastInventoryMeterReadType", userIDNo, null, readTypeID.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Loads the saved main menu group.
        /// </summary>
        /// <returns>The saved main menu group.</returns>
        public MenuGroupParameters LoadMenuGroup(int userIDNo)
        {
            // Both halves are read before any check, each with its own user-then-global fallback,
            // so an ID saved for the user can pair with a type found only in the global entry.
            string savedMenuGroupID = GetApplicationSettingValue("MenuGroupID", userIDNo, null);
            string savedMenuGroupType = GetApplicationSettingValue("MenuGroupType", userIDNo, null);
            // A group needs both numbers; either one missing or empty returns null rather than a
            // partial result.
            if (string.IsNullOrEmpty(savedMenuGroupID) || string.IsNullOrEmpty(savedMenuGroupType))
            {
                return null;
            }

            int menuGroupID;
            // Non-integer text such as 12a also yields null instead of throwing.
            if (!int.TryParse(savedMenuGroupID, out menuGroupID))
            {
                return null;
            }

            int menuGroupType;
            if (!int.TryParse(savedMenuGroupType, out menuGroupType))
            {
                return null;
            }

            return new MenuGroupParameters(menuGroupID, menuGroupType);
        }

        /// <summary>
        /// Saves the main menu group.
        /// </summary>
        /// <param name="menuGroupParameters">The main menu group to save.</param>
        public void SaveMenuGroup(MenuGroupParameters menuGroupParameters, int userIDNo)
        {
            // Checked before either write, so a null argument leaves both stored values untouched.
            if (menuGroupParameters == null)
            {
                throw new ArgumentNullException(nameof(menuGroupParameters));
            }

            // Writes the ID and then the type to the user's entries, under the same two keys
            // LoadMenuGroup reads back.
            SetApplicationSettingValue("MenuGroupID", userIDNo, null, menuGroupParameters.MenuGroupID.ToString(CultureInfo.InvariantCulture));
            SetApplicationSettingValue("MenuGroupType", userIDNo, null, menuGroupParameters.MenuGroupType.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetMainMenuNormalCase(int userIDNo)
        {
            bool settingValue;
            if (!bool.TryParse(GetApplicationSettingValue("MainMenuNormalCase", userIDNo, null), out settingValue))
            {
                settingValue = false;
            }

            return settingValue;
        }

        public void SetMainMenuNormalCase(int userIDNo, bool value)
        {
            SetApplicationSettingValue("MainMenuNormalCase", userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetUseCustomBackground(int userIDNo)
        {
            bool settingValue;
            if (!bool.TryParse(GetApplicationSettingValue("UseCustomBackground", userIDNo, null), out settingValue))
            {
                settingValue = false;
            }

            return settingValue;
        }

        public void SetUseCustomBackground(int userIDNo, bool value)
        {
            SetApplicationSettingValue("UseCustomBackground", userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Returns the raw text, null when neither the user nor the global entry exists.
        /// </summary>
        public string GetBackgroundImageFile(int userIDNo)
        {
            return GetApplicationSettingValue("BackgroundImageFile", userIDNo, null);
        }

        public void SetBackgroundImageFile(int userIDNo, string value)
        {
            // A null value is saved as empty, as in SetMainMenuBackgroundColor.
            SetApplicationSettingValue("BackgroundImageFile", userIDNo, null, value);
        }

        public int GetBackgroundImageLayout(int userIDNo)
        {
            int settingValue;
            if (!int.TryParse(GetApplicationSettingValue("BackgroundImageLayout", userIDNo, null), out settingValue))
            {
                settingValue = 0;
            }

            return settingValue;
        }

        public void SetBackgroundImageLayout(int userIDNo, int value)
        {
            SetApplicationSettingValue("BackgroundImageLayout", userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
        }

        public int GetUMSMenuTheme(int userIDNo)
        {
            int settingValue;
            if (!int.TryParse(GetApplicationSettingValue("UMSMenuTheme", userIDNo, null), out settingValue))
            {
                settingValue = 0;
            }

            return settingValue;
        }

        public void SetUMSMenuTheme(int userIDNo, int value)
        {
            SetApplicationSettingValue("UMSMenuTheme", userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
            // The event follows the write, so handlers run after the new value has been handed to
            // the store; no PropertyChanged is raised for the theme.
            Events.RaiseEvent(this, UMSMenuThemeChanged, userIDNo);
        }

        public int GetLastApplicationSetupCommandType(int userIDNo)
        {
            int settingValue;
            if (!int.TryParse(GetApplicationSettingValue("LastApplicationSetupCommandType", userIDNo, null), out settingValue))
            {
                settingValue = 0;
            }

            return settingValue;
        }

        public void SetLastApplicationSetupCommandType(int userIDNo, int value)
        {
            SetApplicationSettingValue("LastApplicationSetupCommandType", userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
        }

        public int GetLastApplicationSetupMenuItem(int userIDNo)
        {
            int settingValue;

            if (!int.TryParse(GetApplicationSettingValue("LastApplicationSetupMenuItem", userIDNo, null), out settingValue))
            {
                settingValue = 0;
            }

            return settingValue;
        }

        public void SetLastApplicationSetupMenuItem(int userIDNo, int value)
        {
            SetApplicationSettingValue("LastApplicationSetupMenuItem", userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetDoNotShowCompanyChangeMessage(int userIDNo)
        {
            bool settingValue;
            if (!bool.TryParse(GetApplicationSettingValue("DoNotShowCompanyChangeMessage", userIDNo, null), out settingValue))
            {
                settingValue = false;
            }

            return settingValue;
        }

        public void SetDoNotShowCompanyChangeMessage(int userIDNo, bool value)
        {
            SetApplicationSettingValue("DoNotShowCompanyChangeMessage", userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetShowTaskPane(int userIDNo)
        {
            bool settingValue;
            if (!bool.TryParse(GetApplicationSettingValue("ShowTaskPane", userIDNo, null), out settingValue))
            {
                // Unlike the other per-user flags, a missing or unreadable value defaults to true,
                // so the result stays true until False is stored.
                settingValue = true;
            }

            return settingValue;
        }

        public void SetShowTaskPane(int userIDNo, bool value)
        {
            SetApplicationSettingValue("ShowTaskPane", userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
        }

        public int GetLastReportExportAction(int userIDNo)
        {
            int settingValue;
            if (!int.TryParse(GetApplicationSettingValue("LastReportExportAction", userIDNo, null), out settingValue))
            {
                settingValue = 0;
            }

            return settingValue;
        }

        public void SetLastReportExportAction(int userIDNo, int value)
        {
            SetApplicationSettingValue("LastReportExportAction", userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
        }

        public int GetLastReportExportFormat(int userIDNo)
        {
            int settingValue;
            if (!int.TryParse(GetApplicationSettingValue("LastReportExportFormat", userIDNo, null), out settingValue))
            {
                settingValue = 0;
            }

            return settingValue;
        }

        public void SetLastReportExportFormat(int userIDNo, int value)
        {
            SetApplicationSettingValue("LastReportExportFormat", userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
        }

        public string GetLastReportExportPath(int userIDNo)
        {
            return GetApplicationSettingValue("LastReportExportPath", userIDNo, null);
        }

        public void SetLastReportExportPath(int userIDNo, string value)
        {
            // A null value is saved as empty.
            SetApplicationSettingValue("LastReportExportPath", userIDNo, null, value);
        }

        public bool GetLastReportExportEmail(int userIDNo)
        {
            bool settingValue;
            if (!bool.TryParse(GetApplicationSettingValue("LastReportExportEmail", userIDNo, null), out settingValue))
            {
                settingValue = false;
            }

            return settingValue;
        }

        public void SetLastReportExportEmail(int userIDNo, bool value)
        {
            SetApplicationSettingValue("LastReportExportEmail", userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Stores the color text exactly as given, with no format check; GetMainMenuBackgroundColor
        /// returns that text.
        /// </summary>
        public void SetMainMenuBackgroundColor(int userIdNo, string color)
        {
            SetApplicationSettingValue("MainMenuBackgroundColor", userIdNo, null, color);
        }

        public string GetMainMenuBackgroundColor(int userIDNo)
        {
            return GetApplicationSettingValue("MainMenuBackgroundColor", userIDNo, null);
        }

        public bool GetDefaultToLastSearchOnACP(int userIDNo)
        {
            // The key is the enum member's name from ApplicationSetting.ToString, so renaming that
            // member changes which stored entry is read.
            return this.GetBoolean(userIDNo, ApplicationSetting.DefaultToLastSearchOnACP.ToString(), defaultValue: false);
        }

        public void SetDefaultToLastSearchOnACP(int userIDNo, bool value)
        {
            SetApplicationSettingValue(ApplicationSetting.DefaultToLastSearchOnACP.ToString(), userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
        }

        public ACPSize GetACPSize(int userIDNo)
        {
            ACPSize settingValue;
            // Uses the two-argument overload, so the user's entry is tried before the global one.
            // Enum.TryParse here is case-sensitive and also accepts numeric text: Large and 2 both
            // give Large, while large fails and falls through to Small, as does a missing value.
            if (Enum.TryParse(GetApplicationSettingValue(ApplicationSetting.ACPSize.ToString(), userIDNo), out settingValue))
            {
                return settingValue;
            }

            // Returns the default value (small) if value is unknown.
            return ACPSize.Small;
        }

        public void SetACPSize(int userIDNo, ACPSize size)
        {
            // Saved by member name, for example Medium, which GetACPSize parses back.
            SetApplicationSettingValue(ApplicationSetting.ACPSize.ToString(), userIDNo, null, size.ToString());
        }

        public bool GetFitACPToScreen(int userIDNo)
        {
            return GetBoolean(userIDNo, ApplicationSetting.FitACPToScreen.ToString(), defaultValue: false);
        }

        public void SetFitACPToScreen(int userIDNo, bool value)
        {
            SetApplicationSettingValue(ApplicationSetting.FitACPToScreen.ToString(), userIDNo, null, value.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetBoolean(int userIDNo, string settingName, bool defaultValue)
        {
            string settingValue = GetApplicationSettingValue(settingName, userIDNo);
            bool booleanValue;
            // Null and empty text are rejected before parsing, and any other unparsable text such
            // as yes also returns defaultValue.
            if (!string.IsNullOrEmpty(settingValue) && bool.TryParse(settingValue, out booleanValue))
            {
                return booleanValue;
            }

            return defaultValue;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged<T>(Expression<Func<T>> PropertyExpression)
        {
            // Takes the name that GetPropertyName derives from the lambda, so setters name their
            // property with a compile-checked expression instead of a string.
            this.OnPropertyChanged(PropertyExpression.GetPropertyName());
        }

        private void OnPropertyChanged(string PropertyName)
        {
            // Called with a real name by the setters and with an empty name by the reload handler;
            // nothing is raised while no handler is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
    }
}
