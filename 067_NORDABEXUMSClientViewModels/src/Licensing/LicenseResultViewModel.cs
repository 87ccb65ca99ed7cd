/*
 * Presents a LicenseResult read-only for display, passing each value straight through from the
 * wrapped model. IsValidLicense is computed on every read by LicensingManager, separately from the
 * stored IsLicensed and IsExpired flags. DisplayName picks the text shown for the license entry.
 */
using System;
using NORDABEX.UMS.Shared.Models.Licensing;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.ViewModels.Licensing
{
    public class LicenseResultViewModel : ViewModelBase<LicenseResult>, IDisplayName
    {
        public string ApplicationName
        {
            get { return Model.ApplicationName; }
        }

        public string ApplicationDescription
        {
            get { return Model.ApplicationDescription; }
        }

        public bool IsLicensed
        {
            get { return Model.IsLicensed; }
        }

        public bool IsSubscriptionLicense
        {
            get { return Model.IsSubscriptionLicense; }
        }

        public int SubscriptionDays
        {
            get { return Model.SubscriptionDays; }
        }

        public int ExpiryDays
        {
            get { return Model.ExpiryDays; }
        }

        public DateTime InstallDate
        {
            get { return Model.InstallDate; }
        }

        public DateTime ExpiryDate
        {
            get { return Model.ExpiryDate; }
        }

        /// <summary>
        /// Exposed under a different name from the model's Locations property.
        /// </summary>
        public int ServiceLocations
        {
            get { return Model.Locations; }
        }

        public bool IsExpired
        {
            get { return Model.IsExpired; }
        }

        /// <summary>
        /// Has no backing field and raises no change notification; the result reflects the model at
        /// the moment of reading.
        /// </summary>
        public bool IsValidLicense
        {
            get 
            {              
                return LicensingManager.IsLicensed(Model);
            }
        }

        public LicenseResultViewModel(LicenseResult LicenseResult) : base(LicenseResult)
        {
        }
        #region IDisplayName
        /// <summary>
        /// Falls back to ApplicationName when the description is null or empty; e.g. a description
        /// of "" and a name of "Reports" gives "Reports".
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (String.IsNullOrEmpty(this.ApplicationDescription))
                    return this.ApplicationName;
                else
                    return this.ApplicationDescription;
            }
        }
        #endregion      
    }
}
