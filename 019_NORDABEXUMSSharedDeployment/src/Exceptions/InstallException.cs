/*
 * Raises an install failure that carries a result code, a looked-up message and an
 * internal-failure flag, and records the code in the registry. The shorter constructors chain into
 * the full one, which fills the code and message before writing the registry value. Each step
 * catches its own errors, so those steps never make construction throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Shared.Deployment.Exceptions
{
    public class InstallException : Exception
    {
        public int InstallResult { get; private set; }

        public string InstallExceptionMessage { get; private set; }

        public bool HasInternalFailure { get; private set; }

        public InstallException(Enum installResultEnum, params string[] replacements) : this(installResultEnum, null, replacements) {}

        public InstallException(Enum installResultEnum, string message, params string[] replacements) : this(installResultEnum, message, null, replacements) {}

        public InstallException(Enum installResultEnum, string message, Exception innerException, params string[] replacements) : base(message, innerException)
        {
            SetInstallOptionsResult(installResultEnum, replacements);
            SetErrorInRegistry(installResultEnum);
        }

        private void SetInstallOptionsResult(Enum installResultEnum, params string[] replacements)
        {
            try
            {
                InstallResult = Convert.ToInt32(installResultEnum);
            }
            catch (Exception ex)
            {
                // If the enum cannot be converted, InstallResult becomes -1 and the message lookup
                // is skipped, since there is no valid code to describe.
                SetInternalFailure(ex.Message);
                return;
            }

            try
            {
                InstallExceptionMessage = installResultEnum.GetEnumResourceMessage(replacements);
            }
            catch {}
        }

        private void SetErrorInRegistry(Enum installResultEnum)
        {
            try
            {
                var type = (installResultEnum ?? throw new ArgumentException(nameof(installResultEnum))).GetType();

                // Picks the first map entry whose key is a prefix of the enum type name, so a key
                // "Database" would match DatabaseApplyResult. Wrapping each entry in a nullable
                // pair makes FirstOrDefault return null when nothing matches, instead of a default
                // pair.
                var registryKv = SharedCommonCollections.ProductMagicStringToRegistryValueNameExceptionIpcMap.Where(m => type.Name.StartsWith(m.Key)).Select(m => new KeyValuePair<string, string>?(m)).FirstOrDefault();
                if (registryKv.HasValue)
                    Utilities.SetRegistryValue(registryKv.Value.Value, Convert.ToInt32(installResultEnum));
            }
            catch { }
        }

        private void SetInternalFailure(string message)
        {
            HasInternalFailure = true;
            InstallResult = -1;
            InstallExceptionMessage = $"InstallException internal failure: {message}";
        }
    }
}
