using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Permissions;

namespace Nordabex.Ums.Licensing.LicenseManager
{
    /// <summary>
    /// Marked serializable, so every field must stay serializable, including whatever IDictionary
    /// is stored in _features.
    /// </summary>
    [Serializable]
    public class LicenseResult
    {
        public LicenseResult() { }

        /// <summary>
        /// Argument order matters because several neighbouring parameters share a type. The
        /// features dictionary is stored by reference, not copied.
        /// </summary>
        public LicenseResult(bool isLicensed, bool isSubscriptionLicense, int subscriptionDays, DateTime installDate, DateTime expiryDate, int expiryDays, bool isExpired, string applicationName, string applicationDescription, IDictionary features)
        {
            this.blnIsLicensed = isLicensed;
            this.blnIsSubscriptionLicense = isSubscriptionLicense;
            this.intSubscriptionDays = subscriptionDays;
            this.dtInstallDate = installDate;
            this.dtExpiryDate = expiryDate;
            this.intExpiryDays = expiryDays;
            this.blnIsExpired = isExpired;
            this.strApplicationName = applicationName;
            this.strApplicationDescription = applicationDescription;
            this._features = features;
        }

        /// <summary>
        /// Gets the full product name for this Application.
        /// </summary>
        public string ApplicationName { get { return this.strApplicationName; } }
        /// <summary>       
        /// Gets the full product description from the installed certificate for this application.
        /// </summary>
        public string ApplicationDescription { get { return this.strApplicationDescription; } }
        /// <summary>                       
        /// Gets a boolean indicating whether the application is licensed or not.
        /// </summary>
        public bool IsLicensed { get { return this.blnIsLicensed; } }
        /// <summary>                       
        /// Gets a boolean indicating whether the license is a Subscription License.
        /// </summary>
        public bool IsSubscriptionLicense { get { return this.blnIsSubscriptionLicense; } }
        /// <summary>                       
        /// Gets the number of remaining days in the Subscription period.
        /// </summary>
        public int SubscriptionDays { get { return this.intSubscriptionDays; } }
        /// <summary>                       
        /// Gets the number of days remaining until this certificate expires.
        /// </summary>
        public int ExpiryDays { get { return this.intExpiryDays; } }
        /// <summary>                      
        /// The date of initial installation of the certificate.
        /// </summary>
        public DateTime InstallDate { get { return this.dtInstallDate; } }
        /// <summary>                      
        /// Gets the date that this certificate expires.
        /// </summary>
        public DateTime ExpiryDate { get { return this.dtExpiryDate; } }
        /// <summary>                     
        /// Gets the number of licensed locations.
        /// </summary>
        public int Locations { get { return this.Feature<int>("Locations"); } }
        /// <summary>
        /// Gets the number of licensed users.
        /// </summary>
        public int Users { get { return this.Feature<int>("Users"); } }
        /// <summary>
        /// Gets the number of licensed field service techs.
        /// </summary>
        public int FieldServiceTechs { get { return this.Feature<int>("Field Service Techs"); } }
        /// <summary>                     
        /// Gets a boolean indicating whether the certificate is currently expired.
        /// </summary>
        public bool IsExpired { get { return this.blnIsExpired; } }

        /// <summary>
        /// Gets a dictionary of the additional features included in this certificate
        /// </summary>
        public IDictionary Features
        {
            // May be null. In that case Locations, Users and FieldServiceTechs return 0, because
            // Feature<T> falls back to default(T).
            get { return this._features; }
        }

        /// <summary>
        /// Null unless a failure path set it. It then holds the library's result description or the
        /// exception message.
        /// </summary>
        public string Status { get; internal set; }

        /// <summary>
        /// Only this assembly can set it. A default-constructed result reports false.
        /// </summary>
        public bool IsVerified { get; internal set; }

        #region "Fields"

        /// <summary>
        /// These fields are internal so GetFeatureAsLicenseResult can build per-feature copies with
        /// object initializers. Outside the assembly they are read through the read-only
        /// properties.
        /// </summary>
        internal bool blnIsLicensed;
        internal bool blnIsSubscriptionLicense;
        internal int intSubscriptionDays;
        internal int intExpiryDays;
        internal DateTime dtInstallDate;
        internal DateTime dtExpiryDate;
        internal bool blnIsExpired;
        internal string strApplicationName;
        internal string strApplicationDescription;
        internal IDictionary _features;

        #endregion //Fields


    }
}
