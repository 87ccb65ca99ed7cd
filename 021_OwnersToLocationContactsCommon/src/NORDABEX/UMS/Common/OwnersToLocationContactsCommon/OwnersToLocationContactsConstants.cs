/*
 * Exposes the feature's user-facing texts as static properties that forward to the resource class,
 * plus the service endpoint name as a true constant. Every getter does a fresh lookup, so nothing
 * is cached here and each read reflects the resource culture in effect at that moment.
 */
namespace NORDABEX.UMS.Common.OwnersToLocationContactsCommon
{
    using NORDABEX.UMS.Shared.Models;

    /// <summary>
    /// Lookups pass the resource class's Culture override to ResourceManager.GetString; while that
    /// override is null, text follows the calling thread's current UI culture, and a key missing
    /// from the resources yields null rather than an exception.
    /// </summary>
    public static class OwnersToLocationContactsConstants
    {
        /// <summary>
        /// Kept as a const rather than a resource string because the service contract passes it to
        /// its WcfServicePath attribute, and attribute arguments must be compile-time constants;
        /// editing it changes the value that attribute receives.
        /// </summary>
        public const string EndPointSite = "OwnersToLocationContacts";
        /// <summary>
        /// Reads the FormTitle key, not a key named Title.
        /// </summary>
        public static string Title
        {
            get
            {
                return OwnersToLocationContactsResource.FormTitle;
            }
        }
        public static string ContactTypeDescription
        {
            get
            {
                return OwnersToLocationContactsResource.ContactTypeDescription;
            }
        }
        public static string ReviewOwnersDescription
        {
            get
            {
                return OwnersToLocationContactsResource.ReviewOwnersDescription;
            }
        }
        public static string ReviewErrorResults
        {
            get
            {
                return OwnersToLocationContactsResource.ReviewErrorResults;
            }
        }
        public static string WizardDescription
        {
            get
            {
                return OwnersToLocationContactsResource.WizardDescription;
            }
        }
        public static string AddOrCreateNew
        {
            get
            {
                return OwnersToLocationContactsResource.AddOrCreateNew;
            }
        }
        public static string PrintErrorReport
        {
            get
            {
                return OwnersToLocationContactsResource.PrintErrorReport;
            }
        }
        public static string Success
        {
            get
            {
                return OwnersToLocationContactsResource.Success;
            }
        }
        /// <summary>
        /// The ColumnHeader properties each read the key of the same name, with
        /// ColumnHeaderOwnersName the one exception.
        /// </summary>
        public static string ColumnHeaderAccountNumber
        {
            get
            {
                return OwnersToLocationContactsResource.ColumnHeaderAccountNumber;
            }
        }
        /// <summary>
        /// Reads the singular ColumnHeaderOwnerName key, so the property and key names differ by
        /// one letter.
        /// </summary>
        public static string ColumnHeaderOwnersName
        {
            get
            {
                return OwnersToLocationContactsResource.ColumnHeaderOwnerName;
            }
        }
        public static string ColumnHeaderAddress
        {
            get
            {
                return OwnersToLocationContactsResource.ColumnHeaderAddress;
            }
        }
        public static string ColumnHeaderPhoneNumber
        {
            get
            {
                return OwnersToLocationContactsResource.ColumnHeaderPhoneNumber;
            }
        }
        public static string ColumnHeaderEmail
        {
            get
            {
                return OwnersToLocationContactsResource.ColumnHeaderEmail;
            }
        }
        public static string ColumnHeaderLocationNumber
        {
            get
            {
                return OwnersToLocationContactsResource.ColumnHeaderLocationNumber;
            }
        }
        public static string ColumnHeaderLocationAddress
        {
            get
            {
                return OwnersToLocationContactsResource.ColumnHeaderLocationAddress;
            }
        }
        public static string ColumnHeaderErrorMessage
        {
            get
            {
                return OwnersToLocationContactsResource.ColumnHeaderErrorMessage;
            }
        }
        public static string ErrorReport
        {
            get
            {
                return OwnersToLocationContactsResource.ErrorReport;
            }
        }
        public static string NoOwnersFound
        {
            get
            {
                return OwnersToLocationContactsResource.NoOwnersFound;
            }
        }
        public static string UnableCreateXContacts
        {
            get
            {
                return OwnersToLocationContactsResource.UnableCreateXContacts;
            }
        }
        public static string CreateXContactConfirm
        {
            get
            {
                return OwnersToLocationContactsResource.CreateXContactConfirm;
            }
        }
        /// <summary>
        /// Keeps the resource key's lowercase name as the property name; MenuName below reads a
        /// separate resource entry.
        /// </summary>
        public static string mnuOwnersToLocationContacts
        {
            get
            {
                return OwnersToLocationContactsResource.mnuOwnersToLocationContacts;
            }
        }
        public static string MenuName
        {
            get
            {
                return OwnersToLocationContactsResource.MenuName;
            }
        }
    }
}
