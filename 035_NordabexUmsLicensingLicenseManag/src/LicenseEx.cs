/*
 * Extension helpers that read typed values from a LicenseResult's Features dictionary and turn one
 * feature into its own LicenseResult, copying the parent's dates and flags.
 */
using System;

namespace Nordabex.Ums.Licensing.LicenseManager
{
    internal static class LicenseEx
    {
        public static LicenseResult GetFeatureAsLicenseResult(this LicenseResult lr, string featureName)
        {
            return new LicenseResult
            {
                strApplicationName = featureName,
                strApplicationDescription = featureName,
                blnIsExpired = lr.IsExpired,
                IsVerified = lr.IsVerified,
                dtExpiryDate = lr.ExpiryDate,
                intExpiryDays = lr.intExpiryDays,
                intSubscriptionDays=lr.SubscriptionDays,
                blnIsSubscriptionLicense = lr.IsSubscriptionLicense,
                dtInstallDate = lr.InstallDate,
                blnIsLicensed = lr.Feature<bool>(featureName)
            };
        }

        public static T Feature<T>(this LicenseResult lr, string featureName)
        {
            if (lr.Features != null && lr.Features.Contains(featureName))
            {
                // Convert.ChangeType turns stored values into T, e.g. "5" into 5; a null
                // dictionary or missing key returns default, so absent features read as false or
                // 0.
                return (T)Convert.ChangeType(lr.Features[featureName], typeof(T));
            }
            return default(T);
        }
    }
}
