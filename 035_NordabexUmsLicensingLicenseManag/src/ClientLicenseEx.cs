/*
 * Turns a Desaware ClientLicense into a LicenseResult, taking feature metadata from the
 * certificate text in the license file; any exception instead yields an empty result holding the
 * message, with IsVerified false.
 */
using Nordabex.Ums.Licensing.LicenseManager.Internals;
using Desaware.MachineLicense40;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Nordabex.Ums.Licensing.LicenseManager
{
    internal static class ClientLicenseEx
    {
        public static LicenseResult ToLicenseResult(this ClientLicense license)
        {
            // Created before the try so the catch always has an object to fill.
            var result = new LicenseResult();
            try
            {
                if (license == null)
                {
                    // The exception message is just "license", which becomes Status.
                    throw new ArgumentException(nameof(license));
                }

                var certificate = CertificateWrapper.Parse(File.ReadAllText((license.LicenseFilePath)));

                // A SubscriptionExpiration of -1 marks a non-subscription license, and expired
                // means zero subscription days remain.
                result = new LicenseResult(license.Licensed,
                                           license.SubscriptionExpiration != -1,
                                           license.SubscriptionDaysRemaining,
                                           license.InstallationDate,
                                           license.ExpirationDate,
                                           license.SubscriptionDaysRemaining,
                                           license.SubscriptionDaysRemaining == 0,
                                           license.ApplicationName,
                                           "UMS License",
                                           certificate.ServerMetaData);
            }
            catch (Exception e)
            {
                result.Status = e.Message;
                result.IsVerified = false;
            }
            return result;
        }
    }
}
