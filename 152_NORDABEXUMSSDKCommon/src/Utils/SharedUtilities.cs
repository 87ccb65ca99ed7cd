using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using Nordabex.Ums.Security.Cryptography;
using Microsoft.Win32;
using NLog;

namespace NORDABEX.UMS.SDK.Common.Utils
{
    public static class SharedUtilities
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private const string BrowserEmulationKey = @"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

        private const string InternetExplorerKey = @"SOFTWARE\Microsoft\Internet Explorer";

        private const int VER_NT_WORKSTATION = 1;
        private const uint TOKEN_QUERY = 0x0008;
        private const uint TOKEN_DUPLICATE = 0x0002;

        /// <summary>
        /// CachePrinterQuery Command Switch Argument
        /// </summary>
        public static bool CachePrinterQuery { get; private set; }

        // Windows Registry value to enable/disable the configuration of the printer query caching strategy (by default it's enabled)
        private const string _cachePrinterQueryHkcuRegKey = @"Software\NORDABEX\UMS Client";
        private const string _cachePrinterQueryValueName = "CachePrinterQuery";
        private const int _cachePrinterQueryIntValueOff = 0;
        private const int _cachePrinterQueryIntValueOn = 1;
        private static bool _cachePrinterQuerySettingInitialized;

        private static IEnumerable<Win32_Printer> _Printers;

        /// <summary>
        /// ForceRefreshPrinterCache Command Switch Argument
        /// </summary>
        public static bool ForceRefreshPrinterCache { get; set; }
        /// <summary>
        /// Returns name of current process
        /// </summary>
        public static readonly string CurrentProcessName;
        /// <summary>
        /// Returns full file path of current process
        /// </summary>
        public static readonly string CurrentProcessFullPath;
        /// <summary>
        /// Returns current WTS session id of current process
        /// </summary>
        private static int CurrentSessionID = Process.GetCurrentProcess().SessionId;

        private static bool? _Is64BitOS;
        private static OSVersionInfoEx? _VersionInfo;
        private static readonly object VersionInfoLock = new object();
        private static DateTime? _MinSqlSmallDateTime;
        private static DateTime? _MaxSqlSmallDateTime;

        static SharedUtilities()
        {
            // The process object is disposed once the module name and path are captured; the
            // static values are then fixed for the process lifetime.
            using (var process = Process.GetCurrentProcess())
            {
                CurrentProcessName = process.MainModule.ModuleName;
                CurrentProcessFullPath = process.MainModule.FileName;
            }
        }

        public enum AssemblyAttributeType
        {
            Title,
            Description,
            Product,
            Copyright,
            Company,
            AssemblyVersion
        }

        /// <summary>
        /// Calculates the consumption between two meter reads, taking meter rollover,
        /// the meter multiplier and the read adjustment into account.
        /// </summary>
        public static decimal CalculateConsumption(decimal previousRead, decimal currentRead, byte meterDials, byte meterDecimals, decimal meterMultiplier, int adjustmentTypeID, decimal adjustmentNo, bool isPriorRollover)
        {
            // Adjustment type 2 uses adjustmentNo directly as a multiplier; any other type than 2
            // or 3 leaves the factor at 1.
            var adjustmentFactor = 1m;
            if (adjustmentTypeID == 2)
            {
                adjustmentFactor = adjustmentNo;
            }
            else if (adjustmentTypeID == 3)
            {
                // Type 3 scales by (14.4 + adjustmentNo/100) / 14.65, so adjustmentNo 25 gives
                // (14.4 + 0.25) / 14.65 = 1 and adjustmentNo 0 gives about 0.98294.
                adjustmentFactor = (14.4m + adjustmentNo / 100m) / 14.65m;
            }

            var consumption = currentRead - previousRead;
            // The rollover point is 10 to the power of the dial count, so 4 dials give maxRead
            // 10000.
            var maxRead = Convert.ToInt64(System.Math.Pow(10, meterDials));
            var isRollover = false;
            // A rollover is only considered when the raw difference is more than half the meter
            // range; smaller drops stay negative consumption. For example, previous 9990 and
            // current 10 on 4 dials give -9980, and 9980/10000 = 0.998 passes the test.
            if (System.Math.Abs(consumption / maxRead) > 0.5m)
            {
                // A large jump counts as a rollover only when the read went down, or when the
                // caller says the prior read already rolled over.
                if (isPriorRollover || currentRead < previousRead)
                    isRollover = true;
            }

            if (isRollover)
            {
                // When the read went up but a prior rollover is flagged, the wrapped distance is
                // returned as negative. For example, previous 10 and current 9990 on 4 dials give
                // -(10000 - 9990 + 10) = -20.
                if (currentRead > previousRead)
                    consumption = (maxRead - currentRead + previousRead) * -1;
                else
                    consumption = maxRead - previousRead + currentRead;
            }

            // The multiplier and adjustment are applied after rollover handling, and the result is
            // rounded to 5 decimals. For example, 20 units with multiplier 10 and factor 1 give
            // 200.00000.
            return decimal.Round(consumption * meterMultiplier * adjustmentFactor, 5);
        }

        #region PNG Resources

        /// <summary>
        /// Retrieves names of all png resource defined in specified assembly
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> GetPNGResourceNames(Assembly asm)
        {
            if (asm == null) throw new ArgumentNullException("asm");

            // Only PNGs directly under a top-level "resources" folder are returned; nested folders
            // and other extensions are skipped.
            return from o in GetResourcePaths(asm)
                   where Path.GetDirectoryName(o).Equals("resources", StringComparison.OrdinalIgnoreCase) &&
                   string.IsNullOrEmpty(Path.GetDirectoryName(Path.GetDirectoryName(o))) &&
                   Path.GetExtension(o).Equals(".png", StringComparison.OrdinalIgnoreCase)
                   select Path.GetFileName(o);
        }

        /// <summary>
        /// Retrieves resource paths of all embedded resources defined in specified assembly
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> GetResourcePaths(Assembly asm)
        {
            if (asm == null) throw new ArgumentNullException("asm");

            // get the name of the resource dictionary within the assembly (likely the same as the assembly name)
            var asmName = String.Concat(asm.GetName().Name, ".g.resources");

            // access the resource stream and load into a .NET resource object
            using (var stream = asm.GetManifestResourceStream(asmName))
            {
                // This is a lazy iterator: the stream is opened on the first enumeration and
                // closed when enumeration ends or is disposed.
                using (var rsrcReader = new ResourceReader(stream))
                {
                    foreach (DictionaryEntry dict in rsrcReader)
                        yield return Convert.ToString(dict.Key);
                }
            }
        }

        #endregion

        #region File Version

        /// <summary>
        /// Get file version from a given assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static string GetAssemblyFileVersion(Assembly assembly)
        {
            try
            {
                // Any failure, including a null assembly, yields null rather than an exception.
                return GetFileVersion(assembly.Location);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get file version from a given file
        /// </summary>
        /// <param name="fullFilePath"></param>
        /// <returns></returns>
        public static string GetFileVersion(string fullFilePath)
        {
            // A missing file yields null. The value returned is ProductVersion, not FileVersion.
            if (!File.Exists(fullFilePath)) return null;

            var versionInfo = FileVersionInfo.GetVersionInfo(fullFilePath);
            if (versionInfo == null) return null;

            return versionInfo.ProductVersion;
        }

        /// <summary>
        /// Get assembly attribute value
        /// Must use Assembly.GetExecutingAssembly() for this to return sensible values
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="attributeType"></param>
        /// <returns></returns>
        public static string GetAssemblyAttributeValue(this Assembly assembly, AssemblyAttributeType attributeType)
        {
            Type attributeReflectionType;
            switch (attributeType)
            {
                case AssemblyAttributeType.Title: attributeReflectionType = typeof(AssemblyTitleAttribute); break;
                case AssemblyAttributeType.Description: attributeReflectionType = typeof(AssemblyDescriptionAttribute); break;
                case AssemblyAttributeType.Product: attributeReflectionType = typeof(AssemblyProductAttribute); break;
                case AssemblyAttributeType.Copyright: attributeReflectionType = typeof(AssemblyCopyrightAttribute); break;
                case AssemblyAttributeType.Company: attributeReflectionType = typeof(AssemblyCompanyAttribute); break;
                case AssemblyAttributeType.AssemblyVersion: attributeReflectionType = typeof(AssemblyVersionAttribute); break;
                default: throw new NotImplementedException(attributeType.ToString());
            }

            string value = null;
            // Inherited attributes are not considered, and only the first attribute instance is
            // used. An absent attribute gives null.
            var attributes = assembly.GetCustomAttributes(attributeReflectionType, false);
            if (attributes.Length > 0)
            {
                switch (attributeType)
                {
                    case AssemblyAttributeType.Title: value = ((AssemblyTitleAttribute)attributes[0]).Title; break;
                    case AssemblyAttributeType.Description: value = ((AssemblyDescriptionAttribute)attributes[0]).Description; break;
                    case AssemblyAttributeType.Product: value = ((AssemblyProductAttribute)attributes[0]).Product; break;
                    case AssemblyAttributeType.Copyright: value = ((AssemblyCopyrightAttribute)attributes[0]).Copyright; break;
                    case AssemblyAttributeType.Company: value = ((AssemblyCompanyAttribute)attributes[0]).Company; break;
                    case AssemblyAttributeType.AssemblyVersion: value = ((AssemblyVersionAttribute)attributes[0]).Version; break;
                    default: throw new NotImplementedException(attributeType.ToString());
                }
            }

            return value;
        }

        #endregion

        #region OS CheckingMethods

        /// <summary>
        /// Checks if the executing application is a 64 bit process
        /// </summary>
        /// <returns>true if the current process is 64 bit, otherwise false</returns>
        /// <remarks>
        ///     Works on any Win OS regardless of API level (win95 thru 2008r2)
        /// </remarks>
        public static bool IsRunningAs64Bit()
        {
            if (IntPtr.Size == 8) return true;

            return false;
        }

        /// <summary>
        /// Checks if the OS is 64 bit or not
        /// </summary>
        public static bool GetIs64BitOS()
        {
            // The answer is computed once and cached for the process lifetime.
            if (!_Is64BitOS.HasValue)
            {
                // A 64-bit process can only run on a 64-bit OS. A 32-bit process asks whether it
                // runs under WOW64.
                if (!IsRunningAs64Bit()) // No need for this call if we're executing as a 64-bit process
                {
                    var info = VersionInfo;
                    // The WOW64 check is only made on version 5.1 and later.
                    if (info.MajorVersion >= 6 || (info.MajorVersion == 5 && info.MinorVersion >= 1))
                    {
                        using (var currProcess = Process.GetCurrentProcess())
                        {
                            bool result;
                            // A failed call is treated as a 32-bit OS.
                            if (!NativeMethods.IsWow64Process(currProcess.Handle, out result)) result = false;
                            _Is64BitOS = result;
                        }
                    }
                }
                else
                {
                    _Is64BitOS = true;
                }
            }

            return _Is64BitOS.Value;
        }

        /// <summary>
        /// Version Info
        /// </summary>
        public static OSVersionInfoEx VersionInfo
        {
            get
            {
                if (!_VersionInfo.HasValue)
                {
                    // This is double-checked locking, so GetVersionEx runs at most once even under
                    // concurrent first access.
                    lock (VersionInfoLock)
                    {
                        if (!_VersionInfo.HasValue)
                            _VersionInfo = GetVersionEx();
                    }
                }
                return _VersionInfo.Value;
            }
        }

        /// <summary>
        /// Gets extended version info using the Kernel32 native method
        /// </summary>
        private static OSVersionInfoEx GetVersionEx()
        {
            var info = new OSVersionInfoEx();
            // The native call needs the structure size set before the call, so it can tell which
            // structure version it was given.
            info.VersionInfoSize = Marshal.SizeOf(info);
            NativeMethods.GetVersionEx(ref info);
            return info;
        }

        public static bool GetIsServerOS()
        {
            var info = VersionInfo;
            return (info.MajorVersion >= 6 || info.MinorVersion >= 2) && info.ProductType != VER_NT_WORKSTATION;
        }

        public static bool GetIsXPOS()
        {
            var info = VersionInfo;
            return info.MajorVersion >= 6 || (info.MajorVersion == 5 && info.MinorVersion >= 1);
        }

        public static bool GetIsVistaOS()
        {
            var info = VersionInfo;
            return info.MajorVersion >= 6;
        }

        public static bool GetIsWindows7OS()
        {
            var info = VersionInfo;
            return info.MajorVersion > 6 || (info.MajorVersion == 6 && info.MinorVersion >= 1);
        }

        public static bool GetIsWindows8OS()
        {
            var info = VersionInfo;
            return (info.MajorVersion == 6 && info.MinorVersion >= 2);
        }

        public static DateTime MinSqlSmallDateTime
        {
            get
            {
                if (!_MinSqlSmallDateTime.HasValue)
                    _MinSqlSmallDateTime = new DateTime(1900, 1, 1);
                return _MinSqlSmallDateTime.Value;
            }
        }

        public static DateTime MaxSqlSmallDateTime
        {
            get
            {
                if (!_MaxSqlSmallDateTime.HasValue)
                    _MaxSqlSmallDateTime = new DateTime(2079, 6, 6, 23, 59, 0);
                return _MaxSqlSmallDateTime.Value;
            }
        }
        
        #endregion

        #region msosa.cpp and friends

        /// <summary>
        /// Shortcut SharedUtilities.SetFileAccessControl(fullFilePath, WellKnownSidType.WorldSid, FileSystemRights.FullControl, AccessControlType.Allow);
        /// </summary>
        public static void SetWorldFullFileAccessControl(string fullFilePath)
        {
            SetFileAccessControl(fullFilePath, WellKnownSidType.WorldSid, FileSystemRights.FullControl, AccessControlType.Allow);
        }

        /// <summary>
        /// Convenience method for setting access control on a file for a given account and system rights + control type
        /// </summary>
        public static void SetFileAccessControl(string fullFilePath, WellKnownSidType sidType, FileSystemRights fileSystemRights, AccessControlType accessControlType)
        {
            if (string.IsNullOrEmpty(fullFilePath)) throw new ArgumentNullException("fullFilePath");

            var fi = new FileInfo(fullFilePath);
            var ac = fi.GetAccessControl();
            // The rule is added to the existing ACL rather than replacing it. A null domain is
            // only valid for SIDs that need no domain, such as WorldSid.
            ac.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(sidType, null), fileSystemRights, accessControlType));
            fi.SetAccessControl(ac);
        }

        /// <summary>
        /// Attempts to open an explorer window and select the desried resource
        /// </summary>
        public static void ShowInExplorer(string path)
        {
            if (string.IsNullOrEmpty(path)) throw new ArgumentNullException("path");
            // The path is passed unquoted after /select.
            var cmd = "/e,/select," + path;
            Process.Start("explorer.exe", cmd);
        }

        /// <summary>
        /// Opens control panel pages
        /// </summary>
        public static void OpenControlPanelPage(ControlPanelPageType pageType)
        {
            string path;
            switch (pageType)
            {
                case ControlPanelPageType.InternetProperties: path = "inetcpl.cpl"; break;
                case ControlPanelPageType.ProgramsAndFeatures: path = "appwiz.cpl"; break;
                default: throw new NotImplementedException(pageType.ToString());
            }

            // process start info helps us run .cpl files
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

        #endregion

        #region SDI Printer Stuff

        /// <summary>
        /// Gets the description for the specified port
        /// </summary>
        /// <param name="PortName"></param>
        /// <returns></returns>
        /// <remarks>needed for msosa printing</remarks>
        private static string GetPortDescription(string PortName)
        {
            var ret = "";
            var local_key = Registry.LocalMachine;
            RegistryKey port_key = null;
            // On Windows 7 and later the port is looked up under the RDPBUS device class path;
            // earlier versions use RDPDR. A missing key yields an empty description.
            if (GetIsWindows7OS())
                port_key =
                    local_key.OpenSubKey(
                        @"SYSTEM\CurrentControlSet\Control\DeviceClasses\" +
                        @"{28d78fad-5a12-11d1-ae5b-0000f803a8c2}\##?#Root#RDPBUS#0000#{28d78fad-5a12-11d1-ae5b-0000f803a8c2}\#" + PortName +
                        @"\Device Parameters");
            else
                port_key =
                    local_key.OpenSubKey(
                        @"SYSTEM\CurrentControlSet\Control\DeviceClasses\" +
                        @"{28d78fad-5a12-11d1-ae5b-0000f803a8c2}\##?#Root#RDPDR#0000#{28d78fad-5a12-11d1-ae5b-0000f803a8c2}\#" + PortName +
                        @"\Device Parameters");

            // This assumes a found key holds a "Port Description" value; ToString on a missing
            // value would throw.
            if (port_key != null) ret = port_key.GetValue("Port Description").ToString();
            if (port_key != null) port_key.Close();
            local_key.Close();

            return ret;
        }

        /// <summary>
        /// Gets local printer list
        /// </summary>
        /// <remarks>
        ///	Refer to http://msdn.microsoft.com/en-us/library/aa394363(VS.85).aspx
        /// for additional properties we could read out.
        /// </remarks>
        public static IEnumerable<Win32_Printer> GetPrintersInfo()
        {
            // read cachePrinterQuery setting from registry
            try
            {
                // The registry setting is read once per process. Later registry edits are ignored
                // until restart, and the flag is set before reading, so a failed read is not
                // retried.
                if (!_cachePrinterQuerySettingInitialized)
                {
                    _cachePrinterQuerySettingInitialized = true;

                    // default to enabled (and therefore true) if configuration setting isn't found
                    CachePrinterQuery = true;
                    using (var userKey = Registry.CurrentUser.OpenSubKey(_cachePrinterQueryHkcuRegKey))
                    {
                        // If the value is absent, it defaults to on. If the key is absent, the
                        // result is null and the default of true stays.
                        var keyValObj = userKey?.GetValue(_cachePrinterQueryValueName, _cachePrinterQueryIntValueOn);

                        if (keyValObj != null)
                        {
                            // A value that does not parse as an integer yields 0 and so turns
                            // caching off. Any number other than 0 leaves caching on.
                            int.TryParse(keyValObj.ToString(), out var keyVal);
                            CachePrinterQuery = keyVal != _cachePrinterQueryIntValueOff;
                        }
                    }
                }

                // A forced refresh is a one-shot request: the flag is cleared here so that only
                // this call re-queries. It has no effect when caching is off, because every call
                // already queries.
                if (ForceRefreshPrinterCache && CachePrinterQuery)
                {
                    Logger.Debug("ForceRefreshPrinterCache requested; resetting printers list");
                    ForceRefreshPrinterCache = false;  // reset force flag
                    _Printers = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            // bypass caching printer list functionality when true
            if (!CachePrinterQuery)
            {
                Logger.Debug("CachePrinterQuery disabled; querying WMI in realtime");
                return GetPrintersInfoCore();
            }

            // An empty cached result is not treated as cached, so a failed or empty query is
            // retried on the next call.
            if (_Printers == null || !_Printers.Any())
            {
                Logger.Debug("CachePrinterQuery enabled; attempting to cache printers");
                _Printers = GetPrintersInfoCore();
            }

            return _Printers ?? new List<Win32_Printer>();
        }

        /// <summary>
        /// This always returns a list, possibly empty or partial: query errors are logged and
        /// swallowed, so callers cannot tell a failure from having no printers.
        /// </summary>
        private static IEnumerable<Win32_Printer> GetPrintersInfoCore()
        {
            Logger.Debug("start GetPrintersInfo");
            List<Win32_Printer> printersList = new List<Win32_Printer>();
            try
            {
                bool isRemoteSession = false;
                // The session flag is computed once, before enumeration, and the same value is
                // used for every printer's key.
                if (SystemParameters.IsRemoteSession || printersList.Any(p => p.IsRemotePrinter()))
                {
                    isRemoteSession = true;
                }
                Logger.Debug($"isRemoteSession value: {isRemoteSession}");

                // Firing a WMI query for printers
                const string query = @"SELECT Name, Default, PortName FROM Win32_Printer";
                var q = new ObjectQuery(query);
                // ReturnImmediately with a 10-second timeout bounds how long a stalled spooler can
                // block the query. A timeout lands in the Timedout handler below.
                var options = new EnumerationOptions()
                {
                    ReturnImmediately = true,
                    Timeout = new TimeSpan(0, 0, 10)
                };
                var scope = new ManagementScope(ManagementPath.DefaultPath);

                using (var objSearcher = new ManagementObjectSearcher(scope, q, options))
                {
                    foreach (ManagementObject objPrinter in objSearcher.Get())
                    {
                        var portName = Convert.ToString(objPrinter["PortName"]);
                        var printer = new Win32_Printer()
                        {
                            Name = Convert.ToString(objPrinter["Name"]),
                            IsDefault = Convert.ToBoolean(objPrinter["Default"]),
                            PortName = portName,
                            PortDesc = GetPortDescription(portName),
                            SavedPrinterName = ""
                        };

                        // The key depends on PortName and PortDesc, so it must be computed after
                        // both are filled in.
                        printer.SavedPrinterName = ParsePrinterName(printer, isRemoteSession);
                        Logger.Debug($"adding this printer to the list: Name={printer.Name}, IsDefault={printer.IsDefault}, PortName={printer.PortName}, PortDesc={printer.PortDesc}, SavedPrinterName={printer.SavedPrinterName}");
                        printersList.Add(printer);
                    }
                }
            }
            catch (ManagementException e) when (e.ErrorCode == ManagementStatus.Timedout)
            {
                Logger.Error("WMI - Win32_Printer Query Timeout: Please have IT verify the printers connected to this machine.", e);
            }
            catch (ManagementException e) when (e.ErrorCode == ManagementStatus.Failed)
            {
                Logger.Error("GetPrintersInfo: Failure while fetching printers.  Is the print spooler service disabled or stopped?", e);
            }
            catch (ManagementException e)
            {
                Logger.Error($"GetPrintersInfo: ManagementException while fetching printers. Error code: {e.ErrorCode}", e);
            }
            catch (Exception e)
            {
                Logger.Error(e, "GetPrintersInfo: Generic exception while fetching printers.");
            }

            return printersList;
        }

        /// <summary>
        /// Retrieves the default printer from within the StartUp.Printers collection
        /// </summary>
        public static Win32_Printer GetDefaultPrinter()
        {
            // Returns null when no printer is marked default or the list is empty.
            return GetPrintersInfo().FirstOrDefault(o => o.IsDefault);
        }

        /// <summary>
        /// Retrieves a printer from within the StartUp.Printers collection
        /// </summary>
        public static Win32_Printer GetPrinter(string printerName)
        {
            return GetPrinter(GetPrintersInfo(), printerName);
        }

        /// <summary>
        /// Generates key used to identify a unique printer regardless of current session state.
        /// </summary>
        /// <param name="printer"></param>
        /// <param name="isRemoteSession">is the printer within a TS session?</param>
        /// <returns></returns>
        public static string ParsePrinterName(this Win32_Printer printer, bool isRemoteSession)
        {
            var name = printer.Name;
            Logger.Debug($"start ParsePrinterName; printer name: {name} ; isRemoteSession: {isRemoteSession}");

            // if we're in a TS session and the port name is TS001 for example, use the port desc for the key to get around different 
            // printer redirection servers that use this TS00x port name scheme for physical ports even though the TS sessions will
            // correlate with one another in different servers; am tempted to remove the port name from the key entirely.
            if (isRemoteSession && printer.PortName.StartsWith("TS"))
            {
                Logger.Debug("starts with: 'TS'");
                // This removes the current session's ":# <id>" suffix. For session 3, a
                // description ending in ":# 3" loses that suffix, so the key stays the same across
                // sessions.
                name = printer.PortDesc.Replace($":# {CurrentSessionID}", "");
                Logger.Debug("returning printer name: " + name);
                return name;
            }

            // if we're in a TS session and the port name is like Client:63:\\TCPP001Printer for example, 
            // turn it into TCPP001Printer for the printer key
            if (isRemoteSession && printer.PortName.StartsWith("Client:"))
            {
                Logger.Debug("starts with: 'Client:'");
                // This removes only the current session's prefix. In session 63,
                // "Client:63:\\TCPP001Printer" becomes "\\TCPP001Printer"; a port from another
                // session id keeps its full text.
                name = printer.PortName.Replace($"Client:{CurrentSessionID}:", "");
                Logger.Debug("returning printer name: " + name);
                return name;
            }

            // if we're in a TS session and the port name is ThinPort: for example, append the printer name to 
            // the port name to create the printer key
            if (isRemoteSession && printer.PortName.StartsWith("ThinPort:"))
            {
                Logger.Debug("starts with: 'ThinPort:'");
                // Only the part of the printer name before the first '#' is kept, trimmed. For
                // example, port "ThinPort:" and name "HP # 2" give "ThinPort:HP".
                name = $"{printer.PortName}{name.Split('#')[0].Trim()}";
                Logger.Debug("returning printer name: " + name);
                return name;
            }

            // a RDP session printer with a leading "#" for the printer name isn't a client OS printer, 
            // so don't prepend the "Local:" prefix onto it for the printer key.  So this leaves printers with leading
            // "#" prefixes to be shown by the application as local printers (vs. RDP printers). 
            if (isRemoteSession && name.Trim() == "")
            {
                Logger.Debug("empty printer name?");
                name = name.Trim();
                Logger.Debug("returning printer name: " + name);
                return name;
            }

            // a standard RDP session client OS printer, prepend a "Local:" prefix onto it for the key
            if (isRemoteSession)
            {
                Logger.Debug("treating this as client OS RDP printer redirection");
                name = $"Local:{name}";
                Logger.Debug("returning printer name: " + name);
                return name;
            }

            // if we're not even in a TS session, return the printer name itself as the key
            Logger.Debug("not a remote session; returning " + name);
            // Outside a remote session the key is the plain WMI printer name.
            return name;
        }

        /// <summary>
        /// Retrieves a printer from within the StartUp.Printers collection
        /// </summary>
        public static Win32_Printer GetPrinter(this IEnumerable<Win32_Printer> printers, string printerName)
        {
            return printers.FirstOrDefault(p => p.IsMatchingPrinter(printerName));
        }

        /// <summary>
        /// Returns whether or not specified printer is considered a match
        /// </summary>
        public static bool IsMatchingPrinter(this Win32_Printer printer, string printerName)
        {
            // Matching uses the session-independent key exactly and is case-sensitive, not the
            // display name.
            return printer.SavedPrinterName == printerName;
        }

        /// <summary>
        /// Returns whether or not specified printer is considered a remote printer
        /// </summary>
        public static bool IsRemotePrinter(this Win32_Printer printer)
        {
            // These three port prefixes are the same ones ParsePrinterName treats as
            // session-redirected.
            if (printer.PortName.StartsWith("TS"))
                return true;
            if (printer.PortName.StartsWith("Client:"))
                return true;
            if (printer.PortName.StartsWith("ThinPort:"))
                return true;

            return false;
        }
        #endregion SDI Printer Stuff

        #region Process elevation

        /// <summary>
        /// Checks if the current process is elevated
        /// </summary>
        /// <remarks>
        /// This will always return false for OSes other than Vista+
        /// In addition to that, we use OpenProcessToken() to capture if the
        /// running process is elevated, which is different from if the account
        /// is simply in the Administrator user group; user account control can
        /// block an admin user trying to use elevated privileges when
        /// attempting to do something like activate Crystal Reports, etc.
        /// </remarks>
        public static bool GetIsProcessElevated()
        {
            // The elevation state is cached for the process lifetime; changes after the first call
            // are not seen.
            if (!_IsElevated.HasValue)
                _IsElevated = IsProcessElevated();
            return _IsElevated.Value;
        }
        private static bool? _IsElevated;

        private static bool IsProcessElevated()
        {
            // Before version 6 there is no token elevation, so the result is always false there.
            if (!GetIsVistaOS()) return false;

            var isElevated = false;
            SafeTokenHandle hToken = null;
            var cbTokenIL = 0;
            var pTokenIL = IntPtr.Zero;

            try
            {
                // open the access token associated with our process
                if (!NativeMethods.OpenProcessToken(Process.GetCurrentProcess().Handle, TOKEN_QUERY, out hToken))
                    throw new Win32Exception();

                /*
				 * Retrieve a TOKEN_LEVEL enumeration detailing the elevation/integrity level of the token.
				 * This will be zero on operating systems that do not support UAC.
				 */
                cbTokenIL = Marshal.SizeOf(typeof(TOKEN_ELEVATION));
                // The buffer is sized for TOKEN_ELEVATION and freed in the finally block even when
                // a call throws.
                pTokenIL = Marshal.AllocHGlobal(cbTokenIL);
                if (pTokenIL == IntPtr.Zero)
                    throw new Win32Exception();

                if (!NativeMethods.GetTokenInformation(hToken, TOKEN_INFORMATION_CLASS.TokenElevation, pTokenIL, cbTokenIL, out cbTokenIL))
                    throw new Win32Exception();

                // Any nonzero TokenIsElevated counts as elevated.
                isElevated = ((TOKEN_ELEVATION)Marshal.PtrToStructure(pTokenIL, typeof(TOKEN_ELEVATION))).TokenIsElevated != 0;
            }
            finally
            {
                // Close the access token handle
                if (hToken != null)
                {
                    hToken.Close();
                    hToken = null;
                }

                // Free the TOKEN_LEVEL structure
                if (pTokenIL != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pTokenIL);
                    pTokenIL = IntPtr.Zero;
                    cbTokenIL = 0;
                }
            }
            return isElevated;
        }

        #endregion

        #region RunAs stuff

        /// <summary>
        /// Checks if the current process is being run as an administrator
        /// </summary>
        /// <remarks>
        /// This check is not the same as being a user account in the
        /// Administrators user group and is Vista+ dependent. A true result
        /// does not imply that the process is elevated (e.g. if UAC is enabled
        /// and has not yet been elevated)
        /// </remarks>
        public static bool GetIsRunAsAdmin()
        {
            // This is cached for the process lifetime like the other checks.
            if (!_IsRunAsAdmin.HasValue)
                _IsRunAsAdmin = IsRunAsAdmin();
            return _IsRunAsAdmin.Value;
        }
        private static bool? _IsRunAsAdmin;

        private static bool IsRunAsAdmin()
        {
            var identity = WindowsIdentity.GetCurrent();
            var principal = new System.Security.Principal.WindowsPrincipal(identity);
            // This checks the role against the current process token, so with a filtered UAC token
            // it reflects the reduced token.
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Checks if the user is a member of the administrator user group.
        /// </summary>
        /// <remarks>
        /// This function is different from IsProcessElevated() in that it
        /// checks whether or not the user account's user group membership,
        /// even if user account control wouldn't permit the use of those
        /// privileges (which is what IsProcessElevated checks for).
        /// </remarks>
        public static bool GetIsUserInAdminGroup()
        {
            // This is cached for the process lifetime.
            if (!_IsUserInAdminGroup.HasValue)
                _IsUserInAdminGroup = IsUserInAdminGroup();
            return _IsUserInAdminGroup.Value;
        }
        private static bool? _IsUserInAdminGroup;

        private static bool IsUserInAdminGroup()
        {
            var fInAdminGroup = false;
            SafeTokenHandle hToken = null;
            SafeTokenHandle hTokenToCheck = null;
            var pElevationType = IntPtr.Zero;
            var pLinkedToken = IntPtr.Zero;
            var cbSize = 0;

            try
            {
                // Open the primary access token of the process for query and duplicate
                if (!NativeMethods.OpenProcessToken(Process.GetCurrentProcess().Handle, TOKEN_QUERY | TOKEN_DUPLICATE, out hToken))
                    throw new Win32Exception();

                // Determine whether system is running Windows Vista or later operating systems (major version >= 6) because they support linked tokens, but previous versions (major version < 6) do not.
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    // Running Windows Vista or later (major version >= 6).
                    // Determine token type: limited, elevated, or default.

                    // Allocate a buffer for the elevation type information.
                    cbSize = sizeof(TOKEN_ELEVATION_TYPE);
                    pElevationType = Marshal.AllocHGlobal(cbSize);
                    if (pElevationType == IntPtr.Zero)
                        throw new Win32Exception();

                    // Retrieve token elevation type information.
                    if (!NativeMethods.GetTokenInformation(hToken, TOKEN_INFORMATION_CLASS.TokenElevationType, pElevationType, cbSize, out cbSize))
                        throw new Win32Exception();

                    // Marshal the TOKEN_ELEVATION_TYPE enum from native to .NET.
                    var elevType = (TOKEN_ELEVATION_TYPE)Marshal.ReadInt32(pElevationType);

                    // If limited, get the linked elevated token for further check.
                    if (elevType == TOKEN_ELEVATION_TYPE.TokenElevationTypeLimited)
                    {
                        // Allocate a buffer for the linked token.
                        cbSize = IntPtr.Size;
                        // The linked token is returned as a handle, so the buffer is
                        // pointer-sized.
                        pLinkedToken = Marshal.AllocHGlobal(cbSize);
                        if (pLinkedToken == IntPtr.Zero)
                            throw new Win32Exception();

                        // Get the linked token.
                        if (!NativeMethods.GetTokenInformation(hToken, TOKEN_INFORMATION_CLASS.TokenLinkedToken, pLinkedToken, cbSize, out cbSize))
                            throw new Win32Exception();

                        // Marshal the linked token value from native to .NET.
                        var hLinkedToken = Marshal.ReadIntPtr(pLinkedToken);
                        // The linked handle is wrapped so the finally block closes it.
                        hTokenToCheck = new SafeTokenHandle(hLinkedToken);
                    }
                }

                // CheckTokenMembership requires an impersonation token. If we just got a linked token, it already is an
                // impersonation token.  If we did not get a linked token, duplicate the original into an impersonation
                // token for CheckTokenMembership.
                if (hTokenToCheck == null)
                {
                    // Identification level is enough for a membership check and grants no ability
                    // to act as the user.
                    if (!NativeMethods.DuplicateToken(hToken, SECURITY_IMPERSONATION_LEVEL.SecurityIdentification, out hTokenToCheck))
                        throw new Win32Exception();
                }

                // Create an instance of WindowsIdentity and WindowsPrincipal using the impersonataion or linked token.
                var identity = new WindowsIdentity(hTokenToCheck.DangerousGetHandle());
                var principal = new System.Security.Principal.WindowsPrincipal(identity);
                fInAdminGroup = principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            }
            finally
            {
                // Close the access token handle
                if (hToken != null)
                {
                    hToken.Close();
                    hToken = null;
                }
                // Both the process token and the checked token are closed whether the check
                // succeeds or throws.
                if (hTokenToCheck != null)
                {
                    hTokenToCheck.Close();
                    hTokenToCheck = null;
                }

                // Free the allocated buffer for pElevationType
                if (pElevationType != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pElevationType);
                    pElevationType = IntPtr.Zero;
                }

                // Free the allocated buffer for pLinkedToken
                if (pLinkedToken != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pLinkedToken);
                    pLinkedToken = IntPtr.Zero;
                }
            }
            return fInAdminGroup;
        }

        #endregion
        #region HSDC stuff

        /// <summary>
        /// Calculates the periodic payment amount for the specified amount over the specified
        /// terms and interest rate, expecting a monthly payment mode.
        /// </summary>
        /// <param name="dblPrincipal">principal amount to borrow</param>
        /// <param name="dblAnnualInterest">annual interest rate (e.g. 3 for 3%)</param>
        /// <param name="dblLoanYears">total duration of loan in years</param>
        public static double CalculatePeriodicPayment(double dblPrincipal, double dblAnnualInterest, double dblLoanYears)
        {
            // This overload fixes the schedule at 12 periods per year.
            return CalculatePeriodicPayment(dblPrincipal, dblAnnualInterest, dblLoanYears, 12);
        }

        /// <summary>
        /// Calculates the periodic payment amount for the specified amount over the specified
        /// terms and interest rate.
        /// </summary>
        /// <param name="dblPrincipal">principal amount to borrow</param>
        /// <param name="dblAnnualInterest">annual interest rate (e.g. 3 for 3%)</param>
        /// <param name="intInstallments">total number of installments during the loan period</param>
        /// <param name="intPeriodsPerYear">total number of installments in a year</param>
        public static double CalculatePeriodicPayment(double dblPrincipal, double dblAnnualInterest, int intInstallments, int intPeriodsPerYear)
        {
            // The installment count is turned back into years. For example, 60 installments at 12
            // per year give 5.0, and 18 at 12 give 1.5.
            var loanYears = ((double)intInstallments / intPeriodsPerYear);
            return CalculatePeriodicPayment(dblPrincipal, dblAnnualInterest, loanYears, intPeriodsPerYear);
            /*
             **  Approach to this funciton
             **  I know that the upper level user(s) of this method, will make life easy by
             **  passing in the params exactly properly.
             **  When the method is called, divide the number of installments by the 
             **  number of installments (months for example) in a year?? That way, it's similar
             **  to how if you are thinking about buying a new car and you say "I'm thinking about 
             **  taking out a 5 year loan, etc."  If the user was to do that with this method, 
             **  intInstallments would equal 60 and intPeriodsPerYear would equal 12.
             **
             */
        }

        /// <summary>
        /// Calculates the periodic payment amount for the specified amount over the specified
        /// terms and interest rate.
        /// </summary>
        /// <param name="dblPrincipal">principal amount to borrow</param>
        /// <param name="dblAnnualInterest">annual interest rate (e.g. 3 for 3%)</param>
        /// <param name="dblLoanYears">total duration of loan in years</param>
        /// <param name="intPeriodsPerYear">total number of installments in a year</param>
        public static double CalculatePeriodicPayment(double dblPrincipal, double dblAnnualInterest, double dblLoanYears, int intPeriodsPerYear)
        {
            // A zero or negative term would divide by zero or invert the exponent, so it is
            // rejected.
            if (dblLoanYears <= 0) throw new ArgumentException("", "dblLoanYears");
            // Only 1 to 12 periods per year are accepted; weekly or daily schedules are rejected.
            if (intPeriodsPerYear <= 0 || intPeriodsPerYear > 12) throw new ArgumentException("", "intPeriodsPerYear");

            if (dblAnnualInterest <= 0)
            {
                // 0% or less...
                return dblPrincipal / (intPeriodsPerYear * dblLoanYears);
            }

            // The rate arrives as a percentage, so 6 becomes 0.06.
            dblAnnualInterest = (dblAnnualInterest / 100);

            // This is the standard annuity payment with the rate per period equal to
            // annual/periods. For example, 12000 at 6% over 5 years monthly gives 720 / (12 * (1 -
            // 1.005^-60)), which is about 231.99 per month.
            return (dblPrincipal * dblAnnualInterest) / (intPeriodsPerYear * (1 - System.Math.Pow((1 + (dblAnnualInterest / intPeriodsPerYear)), (-1 * dblLoanYears * intPeriodsPerYear))));
        }
        #endregion

        /// <summary>
        /// Encrypts using the Triple DES algorithm.
        /// </summary>
        /// <param name="o">object on which this extension method is called on (it is irrelevant in this case)</param>
        /// <param name="plainText"></param>
        public static byte[] Encrypt(this object o, string plainText)
        {
            // A new instance is created and disposed for every call; the object the method is
            // called on is not used.
            using (var crypt = new TripleDesCryptography())
            {
                return crypt.Encrypt(plainText);
            }
        }

        /// <summary>
        /// Decrypts using the Triple DES algorithm.
        /// </summary>
        /// <param name="o">object on which this extension method is called on (it is irrelevant in this case)</param>
        public static string Decrypt(this object o, byte[] encrypted)
        {
            using (var crypt = new TripleDesCryptography())
            {
                return crypt.Decrypt(encrypted);
            }
        }

        public static Version GetInternetExplorerVersion()
        {
            Version result = null;

            using (var key = Registry.LocalMachine.OpenSubKey(InternetExplorerKey))
            {
                var internetExplorerVersion = key.GetValue("svcVersion");
                // svcVersion is preferred; Version is only read when svcVersion is absent.
                if (internetExplorerVersion == null) internetExplorerVersion = key.GetValue("Version");

                if (internetExplorerVersion != null)
                {
                    // An unparsable value leaves the result null.
                    Version.TryParse(internetExplorerVersion.ToString(), out result);
                }
            }

            return result;
        }

        public static Version GetBrowserEmulationVersion()
        {
            return GetBrowserEmulationVersion(CurrentProcessName);
        }

        public static Version GetBrowserEmulationVersion(string processName)
        {
            Version result = null;

            using (var key = Registry.CurrentUser.OpenSubKey(BrowserEmulationKey))
            {
                // If the key does not exist, the result stays null rather than 0.0.
                var browserEmulationVersion = key?.GetValue(processName, 0);
                if (browserEmulationVersion != null)
                {
                    var version = 0;
                    int.TryParse(browserEmulationVersion.ToString(), out version);
                    // A stored number is split back into Major = value/1000 and Minor =
                    // value%1000. For example, 11001 reads as 11.1 and 9999 reads as 9.999. If the
                    // process has no value, the default of 0 reads as 0.0.
                    result = new Version(version / 1000, version % 1000);
                }
            }

            return result;
        }

        public static void SetBrowserEmulationVersion(Version version)
        {
            SetBrowserEmulationVersion(CurrentProcessName, version);
        }

        public static void SetBrowserEmulationVersion(string processName, Version version)
        {
            // FEATURE_BROWSER_EMULATION overview
            // http://blogs.msdn.com/b/patricka/archive/2010/03/18/html5-everywhere-part-2-internet-explorer-9-and-the-html5-document-lifecycle.aspx
            // http://blogs.msdn.com/b/patricka/archive/2010/03/18/html5-everywhere-part-3-detecting-browsers-and-object-fallbacks.aspx

            var browserEmulationVersion = (decimal)version.Major * 1000 + version.Minor;

            // Version.Revision is ignored, 9.1.1 is considered 9.1, 9.1.0 will return 9010 but 9.10 returns 9100 - update hack to check for versions less than 10.0
            if (version.Major < 10 && version.Minor == 1)
            {
                // For versions below 10 with minor 1, the stored number is raised by Major*111 -
                // Minor. For example, 9.1 becomes 9001 + 998 = 9999, while 11.1 stays 11001.
                browserEmulationVersion += (version.Major * 111) - version.Minor;
            }

            // CreateSubKey opens the key or creates it if absent, so the first write on a fresh
            // profile succeeds.
            using (var key = Registry.CurrentUser.CreateSubKey(BrowserEmulationKey))
            {
                // The value is stored as a DWORD named after the process, so it applies only to
                // that executable.
                key.SetValue(processName, browserEmulationVersion, RegistryValueKind.DWord);
            }
        }

        public static void UpgradeBrowserEmulation()
        {
            var ieVersion = GetInternetExplorerVersion();
            var emulationVersion = GetBrowserEmulationVersion();

            // Without a readable browser version nothing is written.
            if (ieVersion == null) return;
            // A missing emulation key is treated as 0.0, so it always triggers a write.
            if (emulationVersion == null) emulationVersion = new Version(0, 0);

            // The value is rewritten whenever the stored major differs from the installed
            // browser's major, or the stored minor is not 1. The written version is always the
            // installed major with minor 1.
            if (ieVersion.Major != emulationVersion.Major || emulationVersion.Minor != 1)
            {
                SetBrowserEmulationVersion(new Version(ieVersion.Major, 1));
            }
        }

        /// <summary>
        /// Gets an xml representation of the current data set *including the schema*
        /// </summary>
        public static string GetXmlWithSchema(this DataSet ds)
        {
            using (Stream xmlStream = new MemoryStream())
            {
                // WriteSchema puts the inline schema ahead of the data, so the text can be read
                // back with its types.
                ds.WriteXml(xmlStream, XmlWriteMode.WriteSchema);
                // The stream must be rewound after writing, or the reader would start at the end
                // and return an empty string.
                xmlStream.Seek(0, SeekOrigin.Begin);

                using (var sr = new StreamReader(xmlStream))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}
