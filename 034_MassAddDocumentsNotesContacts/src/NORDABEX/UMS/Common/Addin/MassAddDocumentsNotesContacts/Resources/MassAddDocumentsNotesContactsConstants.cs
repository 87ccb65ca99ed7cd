/*
 * Holds the string constants that the service contract uses for its WCF namespace and service
 * path. Because they are const, their values are compiled into every assembly that references
 * them.
 */
namespace NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources
{
    public static class MassAddDocumentsNotesContactsConstants
    {
        public const string ClientAddinId = "71bbca9b-aa6c-4191-b40f-b3eb34ecc393";
        public const string ServerAddinId = "c2e90680-32f8-410a-bb5e-e40460f3641e";
        public const string Namespace = "NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts";
        public const string ServiceBasePath = "MassAddDocumentsNotesContacts";
    }
}
