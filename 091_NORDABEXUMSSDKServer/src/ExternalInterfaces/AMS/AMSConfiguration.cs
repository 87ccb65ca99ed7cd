/*
 * Reads and writes the AMS configuration XML for one AMS type through stored procedures.
 * GetConfigurationXML takes the first row returned by FetchAMSData, parses its configuration text
 * and adds the row's version to the root as a Base64 "RowVersion" attribute, so the version
 * travels with the document. The XDocument overload of the persist method serializes the document
 * and passes it to the string overload. That overload sends the type, XML, user and row version to
 * a stored procedure and reports any failure as an SDKException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Linq;
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.FCL.Utils;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.AMS
{
    public static class AMSConfiguration
    {
        public static XDocument GetConfigurationXML(AMSType AMSType)
        {
            // Only the first row is used and any further rows are ignored; a null or empty table
            // gives null instead of an exception.
            DataTable dtAMSData = FetchAMSData(AMSType);
            //no AMS data found
            if (dtAMSData == null || dtAMSData.Rows.Count == 0) return null;
            string amsConfig = dtAMSData.Rows[0].GetValue<string>("AMSConfiguration");
            // Null or empty configuration text also returns null before any parsing is attempted.
            if (string.IsNullOrEmpty(amsConfig)) return null;
            byte[] rowVersion = dtAMSData.Rows[0].GetValue<byte[]>("Version_No");
            string rowVersionToString;
            // A null or zero-length version becomes an empty string, so the RowVersion attribute
            // is present whenever a document is returned; for example, an 8-byte version becomes a
            // 12-character Base64 string.
            if (rowVersion != null && rowVersion.Length > 0)
                rowVersionToString = Convert.ToBase64String(rowVersion);
            else rowVersionToString = string.Empty;
            XDocument xd;
            try
            {
                // Any exception raised while parsing or adding the attribute, such as malformed
                // XML, is rethrown as SDKException 6024 with the original as the inner exception.
                xd = XDocument.Parse(amsConfig);
                xd.Root.Add(new XAttribute("RowVersion", rowVersionToString));
            }
            catch (Exception e)
            {
                throw new SDKException(6024, e);
            }
            return xd;
        }

        public static DataTable FetchAMSData(AMSType enmAMSType)
        {
            // The enum is passed to the procedure as its underlying integer value.
            SqlParameter parAMSTypeID = new SqlParameter("@i_AMSTypeID", (int)enmAMSType);
            return DBHelper.ExecuteDataTable("[dbo].[cusip_GetAMSProviders_rd]", new SqlParameter[] { parAMSTypeID });
        }

        /// <summary>
        /// Stores the AMS Configuration XDocument
        /// </summary>
        /// <param name="amsType"></param>
        /// <param name="configurationXML"></param>
        /// <param name="userAltered"></param>
        /// <param name="rowVersion"></param>
        public static void PersistAMSConfiguration(AMSType amsType, XDocument configurationXML, int userAltered, byte[] rowVersion)
        {
            // XDocument.ToString() produces indented text without an XML declaration, and it
            // includes any RowVersion attribute still on the root.
            PersistAmsConfiguration(amsType, configurationXML.ToString(), userAltered, rowVersion);
        }

        /// <summary>
        /// Stores the AMS Configuration XDocument without using XmlDocument class
        /// </summary>
        public static void PersistAmsConfiguration(AMSType amsType, string configXml, int userAltered, byte[] rowVersion)
        {
            var sqlParams = DataStoreHelper.CreateParameters();
            DataStoreHelper.AddInParameter(sqlParams, InputParameter.AMSTypeID, (int)amsType);
            DataStoreHelper.AddInParameter(sqlParams, InputParameter.AMSConfiguration, configXml);
            DataStoreHelper.AddInParameter(sqlParams, InputParameter.UserAltered, userAltered);
            // A null row version is sent as an empty array, so the parameter always carries a
            // value.
            sqlParams.AddRowVersionParameter(ParameterDirection.InputOutput, rowVersion == null ? new byte[0] : rowVersion);

            // The return-code and error-message parameters are added before execution so their
            // values can be read once the procedure has run.
            var returnCodeParm = sqlParams.AddReturnCodeParameter();
            var errorMessageParm = sqlParams.AddErrorMessageParameter();

            try
            {
                DataStoreHelper.ExecuteNonQuery(sqlParams, StoredProcedure.AmsConfigurationPersist);

                // Check if any kind of error occurred
                var returnCode = (int)returnCodeParm.Value;
                // Only a positive return code is treated as an error. The SDKException thrown here
                // is caught by the handler below and wrapped again, so it becomes the inner
                // exception.
                if (returnCode > 0)
                    throw new SDKException(returnCode, DataStoreHelper.GetSafeString(errorMessageParm));
            }
            catch (Exception e)
            {
                // Every failure, including database errors and a return value that can't be cast
                // to int, reaches the caller as this message with the cause attached.
                throw new SDKException("Could not persist AMS Configuration", e);
            }
        }
    }
}
