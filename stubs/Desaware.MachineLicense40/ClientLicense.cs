// Stand-in for Desaware.MachineLicense40 (outside licensing library, not served).
// Only the members that the UMS licence manager calls. It always refuses: VerifyLicense never
// reports ShowervValid and UpdateLicense never reports ShowirInstallSucceeded.
using System;

namespace Desaware.MachineLicense40
{
    /// <summary>
    /// Result of checking an installed licence certificate.
    /// </summary>
    public enum ValidationStatus
    {
        ShowervValid = 0,
        NotLicensed = 1
    }

    /// <summary>
    /// Result of installing or updating a licence certificate.
    /// </summary>
    public enum InstallErrorResults
    {
        ShowirInstallSucceeded = 0,
        InstallRefused = 1
    }

    /// <summary>
    /// A machine licence for one application, read from its certificate file.
    /// </summary>
    public class ClientLicense
    {
        private const string Refused = "No licensing library is available on this machine; the licence is refused.";

        public ClientLicense(string applicationName)
        {
            ApplicationName = applicationName;
            SubscriptionExpiration = -1;
        }

        public string ApplicationName { get; private set; }

        public string LicenseFilePath { get; set; }

        public bool Licensed { get { return false; } }

        public int SubscriptionExpiration { get; private set; }

        public int SubscriptionDaysRemaining { get { return 0; } }

        public DateTime InstallationDate { get { return DateTime.MinValue; } }

        public DateTime ExpirationDate { get { return DateTime.MinValue; } }

        public ValidationStatus VerifyLicense(bool showUI)
        {
            return ValidationStatus.NotLicensed;
        }

        public InstallErrorResults UpdateLicense(bool showUI)
        {
            return InstallErrorResults.InstallRefused;
        }

        public string GetResultDescription(ValidationStatus status)
        {
            return status == ValidationStatus.ShowervValid ? "Valid" : Refused;
        }

        public string GetResultDescription(InstallErrorResults result)
        {
            return result == InstallErrorResults.ShowirInstallSucceeded ? "Install succeeded" : Refused;
        }
    }
}
