using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using NORDABEX.UMS.Shared.Deployment.Models;
using Nordabex.Ums.Security.Cryptography;
using Microsoft.Win32;
using props = NORDABEX.UMS.Shared.Deployment.Properties;

namespace NORDABEX.UMS.Shared.Deployment
{
    /// <summary>
    /// Registry helpers here always work in HKLM's 64-bit view under ManufacturerRegistryPath.
    /// </summary>
    public static class Utilities
    {
        #region Properties

        private enum RegistryOperation
        {
            Get,
            Set,
            Delete
        }

        #endregion

        #region Functions

        /// <summary>
        /// Convert server and target database to base 64-encoded string used as LCP key; capitalizes name of server instance during encryption.
        /// </summary>
        /// <param name="sqlServer">Name of the server/server instance.</param>
        /// <param name="targetDb">Name of the database on server</param>
        /// <returns>Triple DES-encrypted and base 64-encoded string used as LCP Key in various operations.</returns>
        public static string ConvertToLcpKey(string sqlServer, string targetDb)
        {
            // The whole "server|database" string is uppercased, so names that differ only in case
            // give the same key. For example, "sql01\inst" and "Ums" become "SQL01\INST|UMS"
            // before encryption.
            return EncryptToBase64String($"{sqlServer}|{targetDb}".ToUpper());
        }

        /// <summary>
        /// Constructs a LCP registry value for sql connection string by Triple DES-encrypting and base64-encoding it.
        /// </summary>
        /// <param name="connString">SQL connection string.</param>
        /// <returns>Base-64 encoded string containing Triple DES-encrypted sql connection string.</returns>
        public static string ConvertToLcpValue(string connString)
        {
            return EncryptToBase64String(connString);
        }

        /// <summary>
        /// Reverses the work of <see cref="Utilities.ConvertToLcpKey(string, string)"/>: converts LCP key string into its original separate value.
        /// </summary>
        /// <param name="lcpk"><see cref="string"/> representing input LCP Key.</param>
        /// <returns>Triple DES-decrypted and base64-decoded string used as the original value of LCP key.</returns>
        public static string ReverseLcpKey(string lcpk)
        {
            return DecryptFromBase64String(lcpk);
        }

        public static string GetLcpRegistryValue(string sqlServer, string targetDb, bool decrypt = true)
        {
            // Builds the encrypted key from the names, so the lookup finds the entry written for
            // the same server and database in any letter case.
            var lcpKey = ConvertToLcpKey(sqlServer, targetDb);
            return
                GetLcpRegistryValue(lcpKey, decrypt);
        }
        public static string GetLcpRegistryValue(string lcpkey, bool decrypt = true)
        {
            // By the GetRegistryValue signature, "UMS" is the value name and "UMS Database" plus
            // lcpkey are subkeys. The read is of value "UMS" under Software\NORDABEX\UMS
            // Database\{lcpkey}.
            var regValue = GetRegistryValue("UMS", "UMS Database", lcpkey);
            // Returns null when the value or key is missing. With decrypt false, the stored base64
            // text is returned unchanged.
            return (regValue != null)?((decrypt)?(DecryptFromBase64String(regValue.ToString())):(regValue.ToString())):(null);
            
        }



        /// <summary>
        /// Gets passed named value from registry under internally managed manufacturer key under optional sub-key chain.
        /// </summary>
        /// <param name="valueName">Value name to fetch from HKLM registry key.</param>
        /// <param name="fromSubKeys">Optional sub-key chain to descend on Manufacturer registry key.</param>
        /// <returns>Discovered value.</returns>
        public static object GetRegistryValue(string valueName, params string[] fromSubKeys)
        {
            // An empty name returns null without touching the registry.
            if (string.IsNullOrEmpty(valueName))
            {
                return (null);
            }

            return DoRegistryOperation(RegistryOperation.Get, valueName: valueName, value: null, subKeys: fromSubKeys);
        }

        /// <summary>
        /// Gets passed named value from registry under internally managed manufacturer key
        /// </summary>
        /// <param name="valueName">Value name to fetch from HKLM registry key.</param>
        /// <returns>Discovered value.</returns>
        public static object GetRegistryValue(string valueName)
        {
            // Passes a null subkey array, which BuildRegistrySubKeysString treats as no subkeys,
            // so the manufacturer key is read directly.
            return GetRegistryValue(valueName, null);
        }

        /// <summary>
        /// Get the <see cref="DescriptionAttribute"/> value from given <see cref="Enum"/>.
        /// </summary>
        /// <param name="enumValue"><see cref="Enum"/> from which to extract <see cref="DescriptionAttribute"/> value.</param>
        /// <returns>Description value from matched attribute.</returns>
        public static DescriptionAttribute GetEnumDescriptionAttribute(Enum enumValue)
        {
            if (enumValue == null)
            {
                // A null enum is reported through ArgumentException, not ArgumentNullException.
                throw new ArgumentException("enumValue");
            }
            var type = enumValue.GetType();
            // Returns null for a value with no named field, such as an undefined number or a
            // combination of flags, so the method then returns null.
            var info = type.GetField(enumValue.ToString());

            return (
                    info?.GetCustomAttributes(typeof(DescriptionAttribute), false)
                       .FirstOrDefault() as DescriptionAttribute
                );

        }

        /// <summary>
        /// Retrieves resource value with optional format variable tokens replaced
        /// </summary>
        /// <param name="enumValue"><see cref="Enum"/> whose description names the resource to retrieve.</param>
        /// <param name="replacements">Optional variable length array of replacement tokens to use in resource text value.</param>
        /// <returns>Resovled resource string with tokens replaced, if provided.</returns>
        public static string GetEnumResourceMessage(this Enum enumValue, params string[] replacements)
        {
            var descriptionAttribute = GetEnumDescriptionAttribute(enumValue);

            // Falls back to the enum name when there is no description or no resource, so callers
            // always get text.
            if (descriptionAttribute == null) return enumValue.ToString();

            var message = props.Resources.ResourceManager.GetString(descriptionAttribute.Description);
            if (string.IsNullOrEmpty(message)) return enumValue.ToString();

            var retStr = message;
            // Null and empty replacements are dropped before formatting, which shifts later ones
            // down. ("a", "", "b") fills {0} with "a" and {1} with "b". If every replacement is
            // empty, the message is returned with its placeholders unfilled. Fewer arguments than
            // placeholders makes string.Format throw FormatException.
            if (replacements != null && replacements.Any(r => !string.IsNullOrEmpty(r)))
            {
                retStr = string.Format(message, replacements.Where(r => !string.IsNullOrEmpty(r)).ToArray());
            }

            return retStr;
        }

        /// <summary>
        /// Sets named value to registry under internally managed manufacturer key.
        /// </summary>
        /// <param name="valueName">Value name to create under HKLM registry key.</param>
        /// <param name="value">Value to set.</param>
        /// <param name="inSubKeys">Optional sub-key chain to descend on Manufacturer registry key.</param>
        public static void SetRegistryValue(string valueName, object value, params string[] inSubKeys)
        {
            // An empty name does nothing and raises no error.
            if (string.IsNullOrEmpty(valueName))
            {
                return;
            }

            DoRegistryOperation(RegistryOperation.Set, valueName: valueName, value: value, subKeys: inSubKeys);
        }

        /// <summary>
        /// Sets named value to registry under internally managed manufacturer key
        /// </summary>
        /// <param name="valueName">Value name to create under HKLM registry key.</param>
        /// <param name="value">Value to set.</param>
        public static void SetRegistryValue(string valueName, object value)
        {
            SetRegistryValue(valueName, value, null);
        }


        /// <summary>
        /// Deletes named value from registry under internally managed manufacturer key.
        /// </summary>
        /// <param name="valueName">Value name to delete from HKLM registry key.</param>
        /// <param name="fromSubkeys">Optional sub-key chain to descend on Manufacturer registry key.</param>
        public static void DeleteRegistryValue(string valueName, params string[] fromSubkeys)
        {
            // An empty name does nothing and raises no error.
            if (string.IsNullOrEmpty(valueName))
            {
                return;
            }

            DoRegistryOperation(RegistryOperation.Delete, valueName: valueName, value: null, subKeys: fromSubkeys);
        }

        /// <summary>
        /// Deletes named value from registry under internally managed manufacturer key.
        /// </summary>
        /// <param name="name">Value name to delete from HKLM registry key.</param>
        public static void DeleteRegistryValue(string name)
        {
            DeleteRegistryValue(name, null);
        }

        /// <summary>
        /// Converts a value such as a connection string or other command-line value into a Base64 encoded string so that we don't wreck the command line of processes launched.
        /// </summary>
        /// <param name="arg">Original string.</param>
        /// <returns> Converted string.</returns>
        public static string ConvertToProcessorArgument(this string arg)
        {
                // Encodes the UTF-16 bytes as base64, so the result contains only letters, digits,
                // '+', '/' and '='. It has no spaces or quotes that could split a command line.
                // For example, "ab" becomes the bytes 61 00 62 00, which encode to "YQBiAA==".
                return Convert.ToBase64String(Encoding.Unicode.GetBytes(arg));
        }

        /// <summary>
        /// Unconverts a value such as a connection string or other command-line value into a Base64 encoded string so that we don't wreck the command line of processes launched.
        /// </summary>
        /// <param name="arg">Original string.</param>
        /// <returns> Converted string.</returns>
        public static string ConvertFromProcessorArgument(this string arg)
        {
            // Must use the same Unicode encoding as ConvertToProcessorArgument. Input that is not
            // valid base64 throws FormatException.
            return Encoding.Unicode.GetString(Convert.FromBase64String(arg));
        }

        /// <summary>
        /// Given a DB stage value from an exception, determine what point in the stage we failed at, considering the recovery level.
        /// </summary>
        /// <param name="applyStageValue">Vlaue as passed back by database installer.</param>
        /// <param name="databaseRecoveryLevel">Recovery level passed to database installer.</param>
        /// <returns>A mappable representation of apply stage.</returns>
        public static DatabaseApplyResult MapDatabaseApplyStageValueToDatabaseApplyResultEnumByDatabaseRecoveryLevel(int applyStageValue, DatabaseRecoveryLevel databaseRecoveryLevel)
        {
            // This stays the result when no branch below assigns one, for example with NoRecovery
            // when PrePublish is not set.
            var applyResult = DatabaseApplyResult.UnknownError;
            switch (databaseRecoveryLevel)
            {
                // Without backup there are no backup stages to check; only reaching PrePublish is
                // reported, as a publish failure.
                case DatabaseRecoveryLevel.NoRecovery:
                        if (PassedCheckStage(applyStageValue, DatabaseApplyStage.PrePublish))
                            applyResult = DatabaseApplyResult.PublishFailed;
                    break;
                case DatabaseRecoveryLevel.FullBackup_NoRestore:
                case DatabaseRecoveryLevel.CopyOnlyBackup_NoRestore:
                    // Checks stages in order of execution and reports the first one that was not
                    // reached. If all backup stages passed but PrePublish was not set, the result
                    // stays UnknownError.
                    if (!PassedCheckStage(applyStageValue, DatabaseApplyStage.PreBackup))
                        applyResult = DatabaseApplyResult.PreBackupFailure;
                    else if (!PassedCheckStage(applyStageValue, DatabaseApplyStage.PostBackup))
                        applyResult = DatabaseApplyResult.BackupFailed;
                    else if (!PassedCheckStage(applyStageValue, DatabaseApplyStage.VerifiedBackup))
                        applyResult = DatabaseApplyResult.VerifyFailed;
                    else if (PassedCheckStage(applyStageValue, DatabaseApplyStage.PrePublish))
                        applyResult = DatabaseApplyResult.PublishFailed;
                    break;
                case DatabaseRecoveryLevel.FullBackup_WithRestore:
                case DatabaseRecoveryLevel.CopyOnlyBackup_WithRestore:
                // Any unlisted recovery level is treated as a restore level. A missing PreRestore
                // bit is reported as PublishFailed, which places the failure before the restore.
                default:
                    if (!PassedCheckStage(applyStageValue, DatabaseApplyStage.PreBackup))
                        applyResult = DatabaseApplyResult.PreBackupFailure;
                    else if (!PassedCheckStage(applyStageValue, DatabaseApplyStage.PostBackup))
                        applyResult = DatabaseApplyResult.BackupFailed;
                    else if (!PassedCheckStage(applyStageValue, DatabaseApplyStage.VerifiedBackup))
                        applyResult = DatabaseApplyResult.VerifyFailed;
                    else if (!PassedCheckStage(applyStageValue, DatabaseApplyStage.PreRestore))
                        applyResult = DatabaseApplyResult.PublishFailed;
                    else if (!PassedCheckStage(applyStageValue, DatabaseApplyStage.PostRestore))
                        applyResult = DatabaseApplyResult.RestoreFailed;
                    else if (!PassedCheckStage(applyStageValue, DatabaseApplyStage.PostMultiUser))
                        applyResult = DatabaseApplyResult.FailedMultiUser;
                    else
                        applyResult = DatabaseApplyResult.SuccessfulRestore;
                    break;
            }
            return applyResult;
        }

        /// <summary>
        /// Check to see if the integer supplied passed the stage represented by that bit in a bit-field.
        /// </summary>
        /// <param name="stageValue">A serialized bit-field of passed stages of db restore process.</param>
        /// <param name="enumValue">The stage we're examining.</param>
        /// <returns> <see langword="true" /> the stage value passed; otherwise <see langword="false" />.</returns>
        public static bool PassedCheckStage(int stageValue, Enum enumValue)
        {
            // Every bit of the stage must be set in stageValue. For example, stageValue 5 (binary
            // 101) passes a stage of 4 but fails a stage of 2. A stage valued 0 always passes.
            // Convert.ToInt32 throws OverflowException for enum values outside the int range.
            var stageBits = Convert.ToInt32(enumValue);
            var passThrough = ((stageValue & stageBits) == stageBits);
            return passThrough;
        }

        /// <summary>
        /// Gets the stale deletable auto update directories.
        /// </summary>
        /// <param name="serverBasePath">The server installation path to get archived server installation updates.</param>
        /// <returns>The stale auto update directory list.</returns>
        public static IEnumerable<DirectoryInfo> GetStaleDeletableAutoUpdateDirectories(string serverBasePath)
        {
            var allDirectories = new List<DirectoryInfo>();
            
            // Each source is gathered in its own try so a failure in one does not drop the others.
            // The result is never null; it can be empty.
            try
            {
                var serverDirs = GetAllAutoUpdateStorageDirectories(GetServerUpdatesArchiveSubDirectories(serverBasePath), true);
                if (serverDirs != null && serverDirs.Any())
                {
                    allDirectories.AddRange(serverDirs);
                }
            }
            catch
            {
            /*ignored*/
            }

            try
            {
                var databaseDirs = GetAllAutoUpdateStorageDirectories(GetDatabaseProgDataAutoUpdateSubDirectories(), true);
                if (databaseDirs != null && databaseDirs.Any())
                {
                    allDirectories.AddRange(databaseDirs);
                }
            }
            catch
            {
            /*ignored*/
            }

            try
            {
                var serverDirs = GetAllAutoUpdateStorageDirectories(GetServerProgDataAutoUpdateSubDirectories(), true);
                if (serverDirs != null && serverDirs.Any())
                {
                    allDirectories.AddRange(serverDirs);
                }
            }
            catch
            {
            /*ignored*/
            }

            return allDirectories;
        }

        /// <summary>
        /// Gets the server update archive's subdirectories by the server installation path.
        /// </summary>
        /// <param name="serverBasePath">The server installation path to get archived server installation updates.</param>
        /// <returns>The directory list of subdirectories.</returns>
        private static IEnumerable<DirectoryInfo> GetServerUpdatesArchiveSubDirectories(string serverBasePath)
        {
            try
            {
                // Looks in {serverBasePath}\Updates\Archive. A missing folder or a bad path yields
                // null instead of an exception.
                var archive = new DirectoryInfo(Path.Combine(new DirectoryInfo(serverBasePath).FullName, "Updates", "Archive"));
                // EnumerateDirectories is lazy, so access errors can surface later when the caller
                // enumerates; GetAllAutoUpdateStorageDirectories catches those.
                var dirs = archive.EnumerateDirectories();
                return dirs;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the database auto update subdirectories.
        /// </summary>
        /// <returns>The directory list of data auto update storage.</returns>
        private static IEnumerable<DirectoryInfo> GetDatabaseProgDataAutoUpdateSubDirectories()
        {
            try
            {
                // Resolves to {CommonApplicationData}\NORDABEX\AutoUpdate\UMS Database; a missing
                // folder yields null.
                var autoUpdd = new DirectoryInfo(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "NORDABEX", "AutoUpdate"), "UMS Database"));
                var dirs = autoUpdd.EnumerateDirectories();
                return dirs;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the server auto update subdirectories.
        /// </summary>
        /// <returns>The directory list of data auto update storage.</returns>
        private static IEnumerable<DirectoryInfo> GetServerProgDataAutoUpdateSubDirectories()
        {
            try
            {
                // Resolves to {CommonApplicationData}\NORDABEX\AutoUpdate\UMS Server; a missing
                // folder yields null.
                var autoUpds = new DirectoryInfo(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "NORDABEX", "AutoUpdate"), "UMS Server"));
                var dirs = autoUpds.EnumerateDirectories();
                return dirs;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the stale, obsolete auto update storage directories based by the valid directories and flag to except latest or not.
        /// </summary>
        /// <param name="directoryInfos">The valid directory to search.</param>
        /// <param name="exceptLatest">if set to <c>true</c> [except the latest directory from the deletable update directories].</param>
        /// <returns>The stale auto update directory list.</returns>
        private static IEnumerable<DirectoryInfo> GetAllAutoUpdateStorageDirectories(IEnumerable<DirectoryInfo> directoryInfos, bool exceptLatest = false)
        {
            // Null or empty input returns null. Count() enumerates the directories here and again
            // below.
            if (directoryInfos == null || directoryInfos.Count() < 1)
            {
                return null;
            }

            try
            {
                // A quick length filter before the regex; only 24-character names can match the
                // timestamp format.
                var filtered1 = directoryInfos.Where(x => (x.Name.Length == SharedCommonConstants.CommonDateTimeStringFormat.Length));

                var commonPattern = new Regex(@"^[0-9]{4}\-[0-9]{2}\-[0-9]{2}\-[0-9]{2}\-[0-9]{2}\-[0-9]{2}\-[0-9]{4}$");
                var directories = filtered1.Where(x => commonPattern.IsMatch(x.Name))
                                           .OrderBy(x => x.Name);

                // Sorts by name, oldest first. With exceptLatest, the newest folder is kept out of
                // the result, so a single matching folder gives an empty list. ToList materialises
                // the result so enumeration errors are caught here.
                return (exceptLatest) ? directories.Take(directories.Count() - 1).ToList() : directories.ToList();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Helper method used to set/get/delete keys in registry under specified sub-key chain under "our" Manufacturer top-level key.
        /// </summary>
        /// <param name="registryOperation"><see cref="RegistryOperation"/> representing operation to perform.</param>
        /// <param name="valueName">The registry "named value" to set, get or delete.</param>
        /// <param name="value"><see cref="object"/> to set as value; not used in delete operation.</param>
        /// <param name="subKeys">Optional subkey chain to use under manufacturer; if null, the manufacturer key is used by itself.</param>
        /// <returns>Found value when <paramref name="registryOperation"/> is <see cref="RegistryOperation.Get"/>; otherwise <see langword="null"/>.</returns>
        private static object DoRegistryOperation(RegistryOperation registryOperation, string valueName, object value, params string[] subKeys)
        {
            object retvalue = null;

            if (string.IsNullOrEmpty(valueName))
            {
                return retvalue;
            }
            var subkeys_string = BuildRegistrySubKeysString(subKeys);

            // The 64-bit view is forced so a 32-bit process reads and writes the same keys as a
            // 64-bit one, not the WOW6432Node copy.
            using (var byPlatformrkRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            {
                switch (registryOperation)
                {
                    case RegistryOperation.Get:
                        {
                            // The key is opened read-only; a missing key gives null.
                            using (var manufacturerKey1 = byPlatformrkRegistryKey.OpenSubKey(subkeys_string, false))
                            {
                                retvalue = manufacturerKey1?.GetValue(valueName);
                            }
                        }
                        break;
                    case RegistryOperation.Set:
                        {
                            // Opens the key for writing first and creates the whole key chain only
                            // if it does not exist.
                            using (var manufacturerKey1 = byPlatformrkRegistryKey.OpenSubKey(subkeys_string, true))
                            {
                                if (manufacturerKey1 != null)
                                {
                                    manufacturerKey1.SetValue(valueName, value);
                                }
                                else
                                {
                                    using (var manufacturerKey2 = byPlatformrkRegistryKey.CreateSubKey(subkeys_string))
                                    {
                                        manufacturerKey2?.SetValue(valueName, value);
                                    }
                                }
                            }
                        }
                        break;
                    case RegistryOperation.Delete:
                        {
                            using (var manufacturerKey1 = byPlatformrkRegistryKey.OpenSubKey(subkeys_string, true))
                            {
                                // A missing key is skipped, but DeleteValue throws
                                // ArgumentException when the key exists and the value does not.
                                manufacturerKey1?.DeleteValue(valueName);
                            }
                        }

                        break;
                }
            }

            return retvalue;
        }

        /// <summary>
        /// String joins the registry subkey string parts to a single must-split path string
        /// </summary>
        /// <param name="subKeys">parts of registry subkey path to join</param>
        /// <returns>Joined subkeys into namual key string (rooted to manufacturer's key).</returns>
        private static string BuildRegistrySubKeysString(params string[] subKeys)
        {
            var sb = new StringBuilder();
            var SLASH = '\\';
            // Example: ("UMS", "UMS Database") builds "Software\NORDABEX\UMS\UMS Database". Null
            // or empty parts are skipped.
            sb.Append($@"{SharedCommonConstants.ManufacturerRegistryPath}{SLASH}");

            if (subKeys != null && subKeys.Any(x => !string.IsNullOrEmpty(x)))
                foreach (var subKey in subKeys.Where(x => !string.IsNullOrEmpty(x)))
                {
                    sb.Append($"{subKey}{SLASH}");
                }

            // Removes the trailing separator added after the last part, so the path never ends
            // with a backslash.
            return sb.ToString().TrimEnd(SLASH);
        }

        /// <summary>
        /// Internal routine which uses Triple DES to encrypt string to base64-encoded representation.
        /// </summary>
        /// <param name="value">Raw value to encrypt and encode.</param>
        /// <returns>Resulting text with Triple DES-encryption and base64-encoded for safe storage and retrieval.</returns>
        private static string EncryptToBase64String(string value)
        {
            // The instance is disposed after each call, so no cryptography state is kept between
            // calls.
            using (var tdec = new TripleDesCryptography())
            {
                return tdec.EncryptToBase64String(value);
            }
        }

        /// <summary>
        /// Internal routine which uses Triple DES to decrypt string from base64-encoded representation.
        /// </summary>
        /// <param name="value">Original text value to decrypt.</param>
        /// <returns>Resulting text with Triple DES/Base64 original as standard text string.</returns>
        private static string DecryptFromBase64String(string value)
        {
            // Input that is not valid base64 throws FormatException before decryption.
            return TripleDesCryptography.Decipher(Convert.FromBase64String(value));
        }
        #endregion
    }
}
