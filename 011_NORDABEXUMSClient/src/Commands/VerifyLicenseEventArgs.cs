using System;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// Event data for a menu command's licence check: the handler reads the licences from
    /// <see cref="Manager"/> and sets <see cref="IsValid"/>.
    /// </summary>
    public class VerifyLicenseEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the licensing manager that holds the licences to check.
        /// </summary>
        public LicensingManager Manager { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the command is licensed.
        /// </summary>
        public bool IsValid { get; set; }

        public VerifyLicenseEventArgs(LicensingManager manager)
        {
            Manager = manager;
        }
    }
}
