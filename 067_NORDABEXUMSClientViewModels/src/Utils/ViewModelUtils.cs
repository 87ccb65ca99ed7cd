namespace NORDABEX.UMS.Client.ViewModels.Utils
{
    using System;
    using System.ComponentModel;

    using NORDABEX.UMS.Shared.Models;

    /// <summary>
    /// Holds the fallback synchronisation object used when no control is given to marshal view
    /// model work.
    /// </summary>
    public static class ViewModelUtils
    {
        /// <summary>
        /// Created once on first use of this type, on whichever thread touches it first.
        /// </summary>
        static ViewModelUtils()
        {
            // Default our sync object to the message pump
            ViewModelUtils._DefaultSyncObject = new MessageOnlyWindow();
        }

        private static ISynchronizeInvoke _DefaultSyncObject;
        /// <summary>
        /// This synch object will be used to create ViewModels if verbose contrtol is not given
        /// </summary>
        public static ISynchronizeInvoke DefaultSyncObject
        {
            get
            {
                return _DefaultSyncObject;
            }
            set
            {
                    // Null is rejected so callers can always rely on a usable sync object.
                    if (value == null)
                        throw new ArgumentNullException("value", "DefaultSyncObject cannot be set to null");

                    _DefaultSyncObject = value;
            }
        }
    }
}
