using System;
using System.Resources;
using System.Reflection;

namespace NORDABEX.UMS.ExceptionManager
{
    public class ExceptionResourceReader
    {
        private static ResourceManager labelResource;
        private static ResourceManager messageResource;
        private static ResourceManager serverMessageResource;

        // Added Substitution String  for %% and % symbol in Resx file
        // Becuase we are getting Mapping Error when we pass %FIELD directly to Resx/Messages file, We have Map this mapping
        // We use Special Substitution String to avoid conflict with other existing Text with such string


        static ExceptionResourceReader()
        {
            // Each manager loads the resource assembly by name in the static constructor. If the
            // assembly is missing, the type fails to initialise on first use.
            labelResource = new ResourceManager(ExceptionConstants.EXCEPTION_LABEL_RESOURCE_NAME, Assembly.Load(ExceptionConstants.RESOURCE_ASSEMBLY));
            messageResource = new ResourceManager(ExceptionConstants.EXCEPTION_MESSAGE_RESOURCE_NAME, Assembly.Load(ExceptionConstants.RESOURCE_ASSEMBLY));
            serverMessageResource = new ResourceManager(ExceptionConstants.EXCEPTION_SERVER_MESSAGE_RESOURCE_NAME, Assembly.Load(ExceptionConstants.RESOURCE_ASSEMBLY));
        }

        public static String GetString(String key)
        {
            return labelResource.GetString(key);
        }

        public static String GetMessage(String key)
        {
            return messageResource.GetString(key);
        }

        public static String GetServerMessage(String key)
        {
            return serverMessageResource.GetString(key);
        }

        /// <summary>
        /// This replaces every strFind with strReplace after stripping its colons, then appends a
        /// full stop if the result has no dot anywhere. For example, "%%FIELD%% exists" with
        /// "Name:" gives "Name exists.".
        /// </summary>
        public static String GetValidMessage(string strText, string strFind, string strReplace)
        {
            int FoundAt = strText.IndexOf(strFind);
            string tempText = "";
            int CheckDot = 0;

            while (!FoundAt.Equals(-1))
            {

                // If found ":", remove it from the message
                tempText = tempText + strText.Substring(0, FoundAt) + strReplace.Replace(":", "");
                // Searching resumes after the match, so text inserted from strReplace is never
                // searched again.
                strText = strText.Substring(FoundAt + strFind.Length);

                FoundAt = strText.IndexOf(strFind);

            }
            if (strText.Length > 0) { tempText += strText; }
            CheckDot = tempText.IndexOf(".");
            if (CheckDot.Equals(-1)) { tempText += "."; }
            return tempText;
        }
    }
}
