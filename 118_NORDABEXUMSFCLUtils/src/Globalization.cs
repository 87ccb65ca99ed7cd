namespace NORDABEX.UMS.FCL.Utils
{
    #region

    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Summary description for Globalization.
    /// </summary>
    public class Globalization
    {
        #region Static Fields

        /// <summary>
        /// The label resource.
        /// </summary>
        private static ResourceManager labelResource;

        /// <summary>
        /// The message resource.
        /// </summary>
        private static ResourceManager messageResource;

        /// <summary>
        /// The server message resource.
        /// </summary>
        private static ResourceManager serverMessageResource;

        /// <summary>
        /// The validation resource.
        /// </summary>
        private static ResourceManager validationResource;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes static members of the <see cref="Globalization"/> class.
        /// </summary>
        static Globalization()
        {
            // All four managers read from one shared resource assembly; if it cannot be loaded the
            // static constructor throws and every later use of this class raises
            // TypeInitializationException.
            labelResource = new ResourceManager(
                "NORDABEX.UMS.FCL.Resource.ClientLabels", 
                Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
            messageResource = new ResourceManager(
                "NORDABEX.UMS.FCL.Resource.ClientMessages", 
                Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
            serverMessageResource = new ResourceManager(
                "NORDABEX.UMS.FCL.Resource.ServerMessages", 
                Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
            validationResource = new ResourceManager(
                "NORDABEX.UMS.FCL.Resource.ValidationPatterns", 
                Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Formatter to populate labels and captions from XML Resource files
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetString(string key)
        {
            // ResourceManager returns null for an unknown key and looks it up under the current UI
            // culture, falling back to the neutral resources.
            return labelResource.GetString(key);
        }

        /// <summary>
        /// Formatter to populate local messages from XML Resource file
        /// </summary>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        public static string GetMessage(string key)
        {
            return messageResource.GetString(key);
        }

        /// <summary>
        /// Formatter to populate local messages from XML Resource file
        /// </summary>
        /// <param name="enmValidMethods"></param>
        public static string GetMessage(Enumerations.ValidMethods enmValidMethods)
        {
            // Enumeration values are looked up by their numeric value as text, so ValidMethods
            // value 5 reads key "5"; renumbering an enumeration changes which message is shown.
            return GetMessage(((int)enmValidMethods).ToString());
        }

        /// <summary>
        /// The get message.
        /// </summary>
        /// <param name="enmClientExceptionName">
        /// The enm client exception name.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        public static string GetMessage(Enumerations.ClientExceptionName enmClientExceptionName)
        {
            return GetMessage(((int)enmClientExceptionName).ToString());
        }

        /// <summary>
        /// The get server message.
        /// </summary>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        public static string GetServerMessage(string key)
        {
            return serverMessageResource.GetString(key);
        }
        
        /// <summary>
        /// The get server message.
        /// </summary>
        /// <param name="enmServerExceptionName">
        /// The enm server exception name.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        public static string GetServerMessage(Enumerations.ServerExceptionName enmServerExceptionName)
        {
            return GetServerMessage(((int)enmServerExceptionName).ToString());
        }

        /// <summary>
        /// Validation Patterns to populate from XML Resource file
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetValidationPatterns(string key)
        {
            return validationResource.GetString(key);
        }

        /// <summary>
        /// The get captions.
        /// </summary>
        /// <param name="form">
        /// The form.
        /// </param>
        public static void GetCaptions(Form form)
        {
            var formName = GetString(form.Name);

            if (formName == null)
            {
                return;
            }

            // A caption entry may hold two captions split by '^': the first for new mode and the
            // second for all other modes, for example "Add User^Edit User".
            var captions = formName.Split('^');
            if (captions.Length < 2)
            {
                // If only one criteria was specified, used what was there
                form.Text = formName;
            }
            else
            {
                var formType = form.GetType();
                // Forms with a two-part caption must expose a public "ELDATOProperty" property;
                // otherwise mInfo is null and this throws. Its object in turn must expose
                // "FormMode".
                var mInfo = formType.GetProperty("ELDATOProperty");
                object[] parametersO = new object[0];
                var objFormProperty = mInfo.GetValue(form, parametersO);
                if (objFormProperty != null)
                {
                    // Get the form property class of the form, to find the form mode.
                    var frmPropertyType = objFormProperty.GetType();
                    mInfo = frmPropertyType.GetProperty("FormMode");
                    var objFormMode = mInfo.GetValue(objFormProperty, parametersO);
                    if (objFormMode != null)
                    {
                        var mode = objFormMode.ToString();
                        // Form mode 1 is new, matching formMode 1 in AddRowToDataTable.
                        if (mode.Trim().Equals("1"))
                        {
                            // New
                            form.Text = captions[0];
                        }
                        else
                        {
                            form.Text = captions[1];
                        }
                    }
                    else
                    {
                        form.Text = captions[0];
                    }
                }
                else
                {
                    // Without a form property, only the first caption is used
                    form.Text = captions[0];
                }
            }
        }

        /// <summary>
        /// The get valid message.
        /// </summary>
        /// <param name="strText">
        /// The str text.
        /// </param>
        /// <param name="strFind">
        /// The str find.
        /// </param>
        /// <param name="strReplace">
        /// The str replace.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        public static string GetValidMessage(string strText, string strFind, string strReplace)
        {
            // Every occurrence of strFind is replaced with strReplace stripped of colons, for
            // example ("Enter {0}", "{0}", "Name:") gives "Enter Name.".
            var indexPosition = strText.IndexOf(strFind);
            var retString = string.Empty;
            var indexValue = 0;
            while (indexPosition != -1)
            {
                retString += strText.Substring(0, indexPosition) + strReplace.Replace(":", string.Empty);
                strText = strText.Substring(indexPosition + strFind.Length);
                indexPosition = strText.IndexOf(strFind);
            }

            if (strText.Length > 0)
            {
                retString += strText;
            }

            indexValue = retString.IndexOf(".");
            // A full stop is appended only when the text has none anywhere, not just at its end.
            if (indexValue.Equals(-1))
            {
                retString += ".";
            }

            return retString;
        }

        /// <summary>
        /// The get captions.
        /// </summary>
        /// <param name="captionKey">
        /// The caption key.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        public static string GetCaptions(string captionKey)
        {
            return GetString(captionKey);
        }

        /// <summary>
        /// Gets the server message and populates it with the given items
        /// </summary>
        /// <param name="key">
        /// key for extracting server message from the resx file.
        /// </param>
        /// <param name="items">
        /// Item to be populated.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        public static string GetFormattedServerMessage(string key, params string[] items)
        {
            var serverMessageTemplate = GetServerMessage(key);

            if (string.IsNullOrWhiteSpace(serverMessageTemplate))
            {
                // With no template found the items are returned joined by commas, so the caller
                // still gets some text rather than null.
                return string.Join(",", items ?? new string[0]);
            }
            
            // Template placeholders beyond the number of items throw FormatException.
            var formattedServerMessage = string.Format(serverMessageTemplate, items);

            return formattedServerMessage;
        }
        #endregion
    }
}
