using Desaware.MachineLicense40;
using System;

namespace Nordabex.Ums.Licensing.LicenseManager
{
    /// <summary>
    /// Implements function calls to Desaware Machine License library.
    /// </summary>
    public static class LicenseManagerService
    {
        /// <summary>
        /// Verify the license from the given file name.
        /// </summary>
        /// <param name="LicenseName">The Licene file name to be verified. Accepts only file name without path.</param>
        /// <returns>Returns <see cref="LicenseResult"/> with the verification result.</returns>
        public static LicenseResult VerifyLicense(string LicenseName)
        {
            // Built empty so the failure paths below can fill in Status and IsVerified on a fresh
            // object.
            LicenseResult result = new LicenseResult();
            try
            {
                ClientLicense cLicense = GetLicense(LicenseName);
                // Anything other than ShowervValid counts as a failure, and the library's
                // description of that status becomes Status.
                ValidationStatus validationStatus = cLicense.VerifyLicense(false);
                if (validationStatus != ValidationStatus.ShowervValid)
                {
                    result.IsVerified = false;
                    result.Status = cLicense.GetResultDescription(validationStatus);
                    return result;
                }
                // This replaces the result object entirely, so IsVerified has to be set after this
                // line. ToLicenseResult does not set it on success.
                result = cLicense.ToLicenseResult();
                result.IsVerified = true;
            }
            catch (System.Exception ex)
            {
                // Any exception, such as a missing file or an unreadable certificate, ends up in
                // Status instead of being thrown. Callers must check IsVerified.
                result.Status = ex.Message;
                result.IsVerified = false;
            }

            return result;
        }

        /// <summary>
        /// Updates the license for the given license object
        /// </summary>
        /// <param name="license">License to be updated. To update obtain an instance from method <see cref="GetLicense(string)"/> for the applicable license and update required feature using Desaware.MachineLicense40 library</param>
        /// <returns>Returns <see cref="LicenseResult"/> object with update results</returns>
        public static LicenseResult UpdateLicense(ClientLicense license)
        {
            // IsVerified stays false whether the update succeeds or fails. Only Status tells them
            // apart: it is null after a successful update.
            LicenseResult result = new LicenseResult();
            try
            {
                InstallErrorResults updateResult = license.UpdateLicense(false);

                if (updateResult != InstallErrorResults.ShowirInstallSucceeded)
                {
                    // Thrown only so the catch below turns the library's description into Status.
                    throw new Exception(license.GetResultDescription(updateResult));
                }
            }
            catch (System.Exception ex)
            {
                result.Status = ex.Message;
            }
            return result;

        }

        /// <summary>
        /// Gets License object for the given license name.
        /// </summary>
        /// <param name="licenseName">License file name to be Verified. Only file name accepted. Should not contain path</param>
        /// <returns></returns>
        public static ClientLicense GetLicense(string licenseName)
        {
            return new ClientLicense(licenseName)
            {
                LicenseFilePath = GetLicenseFilePath(licenseName)
            };
        }

        /// <summary>
        /// Gets the license file path for the given license name.
        /// </summary>
        /// <param name="licenseName">License file name to be Verified. Only file name accepted. Should not contain path</param>
        /// <returns></returns>
        public static string GetLicenseFilePath(string licenseName)
        {
            // The ".dlsc" extension is added here, so licenseName must not include it. For
            // example, "UMSLICENSE" becomes "<folder>\UMSLICENSE.dlsc".
            return System.IO.Path.Combine(GetLicenseFolderPath(), $"{licenseName}.dlsc");
        }

        /// <summary>
        /// Gets the folder where license information stored in a local machine
        /// </summary>
        /// <returns></returns>
        public static string GetLicenseFolderPath()
        {
            // A trailing separator is appended. Path.Combine gives the same result with or without
            // it.
            return NORDABEX.UMS.Shared.Settings.SettingsManager.DefaultSettingsManager.CommonAppDataDirectory + "\\";
        }
    }
}
