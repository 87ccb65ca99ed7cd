/*
 * Gives static access to the application's localized labels, messages and patterns, with each kind
 * kept in its own named resource table inside one shared resource assembly. A static constructor
 * builds all nine ResourceManager objects once, before any getter runs, and each getter queries
 * one of them. Every getter turns a failed lookup into null instead of throwing, so callers must
 * treat null as "not found", whatever the cause. Overloads that take a number or an enum use the
 * value's integer text as the key.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Globalization;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.FWK.UI
{
    public class ResourceHolder
    {
        /// <summary>
        /// There is one manager per table, and each stays null if the static constructor throws
        /// before reaching its assignment.
        /// </summary>
        private static ResourceManager labelResource;
        private static ResourceManager messageResource;
        private static ResourceManager validationResource;
        private static ResourceManager fileDialogFilterResource;
        private static ResourceManager dialogueMessageTitle;
        private static ResourceManager reportColumnHeaders;
        private static ResourceManager serverResource;
        private static ResourceManager gridColumnHeaders;
        private static ResourceManager helpTopicResource;

        public const string LABEL_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.ClientLabels";
        public const string MESSAGE_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.ClientMessages";
        public const string SERVER_MESSAGE_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.ServerMessages";
        public const string VALIDATION_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.ValidationPatterns";
        public const string FILE_DIALOG_FILTER_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.FileDialogFilters";
        public const string DELETE_TILTES_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.DeleteTitles";
        public const string REPORT_COLUMN_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.ReportColumnHeaders";

        /// <summary>
        /// Names the assembly that holds every table above; Assembly.Load resolves it by this
        /// display name.
        /// </summary>
        public const string RESOURCE_ASSEMBLY = "NORDABEX.UMS.Shared.FCL.Resource";
        public const string GRID_COLUMN_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.ColumnHeaders";
        public const string HELP_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.HelpTopics";

        /// <summary>
        /// All members are static, so an instance carries no state.
        /// </summary>
        public ResourceHolder()
        {
        }

        /// <summary>
        /// Runs once, before the first static member is used. Creating a ResourceManager does not
        /// read its table yet, so a wrong table name shows up later as a failed GetString. A
        /// failing Assembly.Load, however, throws at the first assignment and leaves all nine
        /// managers null. The catch discards that exception, and every getter then returns null.
        /// </summary>
        static ResourceHolder()
        {
            try
            {
                labelResource = new ResourceManager(LABEL_RESOURCE_NAME, Assembly.Load(RESOURCE_ASSEMBLY));
                messageResource = new ResourceManager(MESSAGE_RESOURCE_NAME, Assembly.Load(RESOURCE_ASSEMBLY));
                validationResource = new ResourceManager(VALIDATION_RESOURCE_NAME, Assembly.Load(RESOURCE_ASSEMBLY));
                fileDialogFilterResource = new ResourceManager(FILE_DIALOG_FILTER_RESOURCE_NAME, Assembly.Load(RESOURCE_ASSEMBLY));
                // The delete-title table is held in dialogueMessageTitle and is read by
                // GetDeleteTitles.
                dialogueMessageTitle = new ResourceManager(DELETE_TILTES_RESOURCE_NAME, Assembly.Load(RESOURCE_ASSEMBLY));
                reportColumnHeaders = new ResourceManager(REPORT_COLUMN_RESOURCE_NAME, Assembly.Load(RESOURCE_ASSEMBLY));
                serverResource = new ResourceManager(SERVER_MESSAGE_RESOURCE_NAME, Assembly.Load(RESOURCE_ASSEMBLY));
                gridColumnHeaders = new ResourceManager(GRID_COLUMN_RESOURCE_NAME, Assembly.Load(RESOURCE_ASSEMBLY));
                helpTopicResource = new ResourceManager(HELP_RESOURCE_NAME, Assembly.Load(RESOURCE_ASSEMBLY));
            }
            catch (Exception ex)
            {

            }
        }

        public static string GetString(string key)
        {
            try
            {
                // Looks up the key in the current UI culture. An absent key returns null, and a
                // null key or a missing table throws, which the catch also turns into null.
                return labelResource.GetString(key);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string GetMessage(string key)
        {
            try
            {
                return messageResource.GetString(key);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        // A message by its number, the key it stands under in the message resources.
        public static string GetMessage(int messageID)
        {
            return GetMessage(messageID.ToString(CultureInfo.InvariantCulture));
        }

        public static string GetValidationPatterns(string key)
        {
            try
            {
                return validationResource.GetString(key);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string GetValidationPatterns(StringValidationExpression ValidationExpression)
        {
            try
            {
                // The enum member's numeric value is the key: a member whose value is 3 is looked
                // up as "3". The invariant culture keeps the digits fixed.
                return validationResource.GetString(((int)ValidationExpression).ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static string GetValidationPatterns(ControlEnumerations.ValidationPatterns ValidationExpression)
        {
            try
            {
                // Uses the same key rule as the overload above, for the other validation enum.
                return validationResource.GetString(((int)ValidationExpression).ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string GetFileDialogFilter(ControlEnumerations.FileDialogFilters fileDialogFilter)
        {


            try
            {

                // Filter strings are keyed by the enum's number, in the same way as the validation
                // lookups.
                return fileDialogFilterResource.GetString(((int)fileDialogFilter).ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string GetDeleteTitles(string key)
        {
            try
            {
                return dialogueMessageTitle.GetString(key);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string GetReportColumns(string key)
        {
            try
            {
                return reportColumnHeaders.GetString(key);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string GetMessage(ControlEnumerations.ValidMethods enmValidMethods)
        {
            // The key is the enum's integer value from ToString(). The call is routed through the
            // string overload, so the client message table and its null-on-failure rule apply.
            return GetMessage(((int)enmValidMethods).ToString());
        }

        public static string GetMessage(ControlEnumerations.ClientExceptionName enmClientExceptionName)
        {
            // Takes the same route as the ValidMethods overload, for exception names.
            return GetMessage(((int)enmClientExceptionName).ToString());
        }

        public static string GetServerMessage(string key)
        {
            try
            {
                // Server messages live in a table separate from client messages, so the same key
                // can give different text from GetMessage and GetServerMessage.
                return serverResource.GetString(key);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string GetGridHeaders(string key)
        {
            try
            {
                // Grid headers come from a table separate from the report column headers read by
                // GetReportColumns.
                return gridColumnHeaders.GetString(key);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string GetHelpTopic(string key)
        {
            try
            {
                return helpTopicResource.GetString(key);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
