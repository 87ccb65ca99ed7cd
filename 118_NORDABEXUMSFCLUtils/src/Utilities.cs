/*
 * Gathers helpers for the data layer. They read values from XML with XPath, serialize Query arrays
 * to XML, and turn database errors and server message codes into display text through
 * Globalization.GetServerMessage. They also build a WHERE clause from filter XML and keep
 * per-machine and per-user settings as small XML files in user-and-assembly isolated storage. The
 * settings methods use instance fields as a shared buffer: CreateUpdateSetting reads an existing
 * file into them, overlays one value, rewrites the file from them and then resets them. That work
 * runs under a static lock that ReadSetting also takes. The message helpers fill %%FIELD%%
 * placeholders in server texts with values the caller passes as a comma-separated string.
 */
namespace NORDABEX.UMS.FCL.Utils
{
    using System;
    using System.Data.SqlClient;
    using System.Data;
    using System.IO.IsolatedStorage;
    using System.Xml;
    using System.Xml.XPath;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Transactions;
    using static NORDABEX.UMS.FCL.Utils.Enumerations;

    /// <summary>
    /// Utilities class
    /// </summary>
    public sealed class Utilities
    {       
        /// <summary>
        /// The lock is static, so every Utilities instance in the process serializes its
        /// isolated-storage work on this one object. A ReadSetting call therefore cannot run while
        /// CreateUpdateSetting has deleted a settings file but not yet rewritten it.
        /// </summary>
        private static readonly object IsolatedStorageLock = new object();

        /// <summary>
        /// This  function helps in getting the XML values from the node
        /// </summary>
        /// <param name="inXPathNav">Xml node</param>
        /// <param name="inElement">Element name</param>
        /// <returns></returns>
        public string GetXMLValue(XPathNavigator inXPathNav, string inElement)
        {
            // Only the first match is used. The iterator is advanced once, and if the selection
            // found at least one node, that node's string value is returned. No match gives null,
            // not an empty string.
            XPathNodeIterator iterator = inXPathNav.Select(inElement);
            iterator.MoveNext();
            if (iterator.Count > 0)
            {
                return iterator.Current.Value;
            }
            else
            {
                return null;
            }
        }

        public string GetXMLForQueries(Query[] arrQuery)
        {
            string xmlQuery = null;
            // The serializer is built for the array's runtime type, and the whole array is written
            // into a memory buffer. The buffer is then decoded as UTF-8.
            XmlSerializer queryXMLSerializer = new XmlSerializer(arrQuery.GetType());
            MemoryStream memoryStream = new MemoryStream();
            queryXMLSerializer.Serialize(memoryStream, arrQuery);
            xmlQuery = new UTF8Encoding().GetString(memoryStream.ToArray());
            memoryStream.Close();
            // Removing Environment.NewLine sequences turns the serializer's indented output into a
            // single line of XML.
            return xmlQuery.Replace(Environment.NewLine, "");
        }

        /// <summary>
        /// Get the exception message from the SQLException
        /// </summary>
        /// <param name="sqle"></param>
        /// <returns></returns>
        public static string GetExceptionMessage(SqlException sqle)
        {
            // Localized text is looked up by the SQL Server error number turned into a string; for
            // example, Number 50000 becomes the key "50000". When no text is registered, the
            // provider's own message is returned.
            string errorMessage = Globalization.GetServerMessage(sqle.Number.ToString());
            if (string.IsNullOrEmpty(errorMessage)) return sqle.Message; else return errorMessage;
        }
        public static string GetDataExceptionMessage(DbException de)
        {
            // SQL Server exceptions go through the Number-based lookup. Exceptions from any other
            // provider are looked up by ErrorCode and fall back to their Message.
            if (de is SqlException) return GetExceptionMessage(de as SqlException);
            else
            {
                string errorMessage = Globalization.GetServerMessage(de.ErrorCode.ToString());
                if (string.IsNullOrEmpty(errorMessage)) return de.Message; else return errorMessage;
            }            
        }
        /// <summary>
        /// Gets the prerequisite message from the database 
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static string GetPrerequisiteMessage(int errorCode, string message)
        {
            // When no text is registered for the code, FormatMessage receives null and the result
            // is an empty string, not the raw field text.
            string errorMessage = FormatMessage(Globalization.GetServerMessage(errorCode.ToString()), message);            
            return errorMessage;
        }

        /// <summary>
        /// Formats the message text
        /// </summary>
        /// <param name="message"></param>
        /// <param name="fieldInfo"></param>
        /// <returns></returns>
        private static string FormatMessage(string message, string fieldInfo)
        {
            // If either input is null, the result is an empty string.
            if (message == null || fieldInfo == null)
                return "";

            // Colons are removed and the ends trimmed before the text is split on commas. Spaces
            // that follow inner commas stay inside the quoted names.
            fieldInfo = fieldInfo.Replace(":", "");
            fieldInfo = fieldInfo.Trim();
            string replaceString = "%%FIELD%%";
            string[] fieldNames = fieldInfo.Split(',');
            string fieldList = "";

            // Only the first %%FIELD%% is replaced; any later ones stay in the text unchanged.
            int index = message.IndexOf(replaceString);
            if (index > -1)
            {
                message = message.Remove(index, replaceString.Length);
                // The names are joined as a quoted English list. For "A,B,C", position 0 is
                // followed by ", " and position 1 by " & ", giving "A", "B" & "C". For "A,B" the
                // result is "A" & "B", and a single name is simply quoted.
                for (int i = 0; i <= fieldNames.Length - 1; i++)
                {
                    fieldList += "\"" + fieldNames[i] + "\"";
                    if (i <= (fieldNames.Length - 3))
                    {
                        fieldList += ", ";
                    }
                    if (i == (fieldNames.Length - 2))
                    {
                        fieldList += " & ";
                    }
                }
                message = message.Insert(index, fieldList);
            }
            return message;
        }

        /// <summary>
        /// Returns the trimmed text of the element named strSettingName under the file's root. The
        /// result is an empty string when the folder, file or element is missing. Neither name may
        /// be null, because Trim is called on both.
        /// </summary>
        public string ReadSetting(string strSettingName, string strMachineName, string strUserName)
        {
            lock (IsolatedStorageLock)
            {
                string strReturn = string.Empty;

                // The store is scoped to the current user and this assembly, so another user or
                // assembly does not see these files.
                IsolatedStorageFile isoStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);

                string type = UMS_Machines_Users;
                string root = NODE_UMS_Machines_Users;
                string filename = DIR_UMS_Machines_Users + strMachineName + UNDER_SCORE + strUserName.Trim() + XML_EXTENSION;

                // if UMSSettings had Machine
                if (!string.IsNullOrEmpty(strMachineName.Trim()))
                {
                    if (string.IsNullOrEmpty(strUserName.Trim()))
                    {
                        type = UMS_Machines;
                        filename = DIR_UMS_Machines + strMachineName + XML_EXTENSION;
                        root = NODE_UMS_Machines;
                    }
                }
                else
                {
                    type = UMS_Users;
                    filename = DIR_UMS_Users + strUserName + XML_EXTENSION;
                    root = NODE_UMS_Users;
                }

                // The category folder is checked first. If it is missing, the file lookup is
                // skipped and an empty string is returned.
                string[] dirs = isoStore.GetDirectoryNames(type);

                if (dirs.Length == 0)
                {
                    return strReturn;
                }

                // GetFileNames receives the full relative path, so a non-empty result means this
                // particular file exists.
                string[] files = isoStore.GetFileNames(filename);

                if (files.Length == 0)
                {
                    return strReturn;
                }

                using (IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(filename, FileMode.Open, isoStore))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(isoStream);

                    // The root is found with a descendant XPath such as //UMS_Machines. This
                    // matches the root element name that CreateUpdateSetting writes.
                    XmlNode node = doc.SelectSingleNode(root);

                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        // The loop has no break, so if an element name repeats, the later value
                        // overwrites the earlier one.
                        if (childNode.Name == strSettingName)
                        {
                            strReturn = childNode.InnerText.Trim();
                        }
                    }
                }
                return strReturn;
            }
        }

        /// <summary>
        /// Rewrites the whole settings file for the chosen category with one value changed.
        /// Existing values are loaded into the instance fields and the file is deleted. Then
        /// strSettingName is set to strSettingValue, and every field of that category is written
        /// back. The method returns true once the file is written; any failure leaves as a rethrown
        /// exception.
        /// </summary>
        public bool CreateUpdateSetting(string strSettingName, string strSettingValue, string strMachineName, string strUserName)
        {

            lock (IsolatedStorageLock)
            {
                bool blnReturn = false;

                try
                {
                    IsolatedStorageFile isoStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);

                    // The scope is completed only after the file has been written and the buffer
                    // fields cleared.
                    using (System.Transactions.TransactionScope scope = new TransactionScope())
                    {
                        // Path selection mirrors ReadSetting. A null machine or user name throws
                        // at Trim.
                        string type = UMS_Machines_Users;
                        string filename = DIR_UMS_Machines_Users + strMachineName + UNDER_SCORE + strUserName.Trim() + XML_EXTENSION;

                        // if UMSSettings had Machine
                        if (!string.IsNullOrEmpty(strMachineName.Trim()))
                        {
                            if (string.IsNullOrEmpty(strUserName.Trim()))
                            {
                                type = UMS_Machines;
                                filename = DIR_UMS_Machines + strMachineName + XML_EXTENSION;
                            }
                        }
                        else
                        {
                            type = UMS_Users;
                            filename = DIR_UMS_Users + strUserName + XML_EXTENSION;
                        }

                        string[] dirs = isoStore.GetDirectoryNames(type);

                        if (dirs.Length == 0)
                        {
                            // The category folder is created on the first save, so the file stream
                            // below can be opened inside it.
                            isoStore.CreateDirectory(type);
                        }

                        // Check old and fetch the setting into dummy local variables
                        string[] files = isoStore.GetFileNames(filename);
                        // If reading the old file fails, the error is swallowed and the file is
                        // still deleted. The fields keep whatever they already held before the new
                        // value is overlaid.
                        if (files.Length != 0)
                        {
                            try
                            {
                                ReadOldSettingToLocalVariables(type, filename, ref isoStore);
                            }
                            catch 
                            {
                                // Catching and ignoring
                            }
                            // The file is deleted before it is reopened with OpenOrCreate. This
                            // way the new content is never followed by leftover bytes from a
                            // longer old file.
                            isoStore.DeleteFile(filename);
                        }

                        // The overlay happens after the old values are loaded, so the requested
                        // value wins. An unrecognized name changes no field, and the file is
                        // rewritten with its old values.
                        CopySettingToLocal(strSettingName, strSettingValue);

                        using (IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(filename, FileMode.OpenOrCreate, isoStore))
                        {
                            XmlWriterSettings xmlsettings = new XmlWriterSettings();
                            xmlsettings.Indent = true;
                            using (XmlWriter write = XmlWriter.Create(isoStream, xmlsettings))
                            {
                                // Each category writes a fixed set of elements named after
                                // UMSSettings members, under a root that carries a Name attribute.
                                // A value set for a setting of another category sits in its field
                                // but is not written to this file.
                                if (type == UMS_Machines_Users)
                                {
                                    write.WriteStartElement(UMS_Machines_Users);
                                    write.WriteAttributeString(NAME, strMachineName + UNDER_SCORE + strUserName);
                                    write.WriteStartElement(UMSSettings.Company.ToString());
                                    write.WriteString(Company);
                                    write.WriteEndElement();

                                    write.WriteStartElement(UMSSettings.Skin.ToString());
                                    write.WriteString(Skin);
                                    write.WriteEndElement();

                                    write.WriteStartElement(UMSSettings.DefaultPrinter.ToString());
                                    write.WriteString(DefaultPrinter);
                                    write.WriteEndElement();

                                    write.WriteStartElement(UMSSettings.UserBatchEntryColumnOrder.ToString());
                                    write.WriteString(UserBatchEntryColumnOrder);
                                    write.WriteEndElement();
                                }
                                else if (type == UMS_Machines)
                                {
                                    write.WriteStartElement(UMS_Machines);
                                    write.WriteAttributeString(NAME, strMachineName);
                                    write.WriteStartElement(UMSSettings.LastLoggedInUser.ToString());
                                    write.WriteString(LastLoggedInUser);
                                    write.WriteEndElement();

                                    write.WriteStartElement(UMSSettings.MachineName.ToString());
                                    write.WriteString(MachineName);
                                    write.WriteEndElement();

                                    write.WriteStartElement(UMSSettings.MachineID.ToString());
                                    write.WriteString(MachineID);
                                    write.WriteEndElement();
                                }
                                else if (type == UMS_Users)
                                {
                                    write.WriteStartElement(UMS_Users);
                                    write.WriteAttributeString(NAME, strUserName);
                                    write.WriteStartElement(UMSSettings.DoNotShowCompanyChangeMessage.ToString());
                                    write.WriteString(DoNotShowCompanyChangeMessage);
                                    write.WriteEndElement();

                                    write.WriteStartElement(UMSSettings.DoNotShowCompanyChangeResult.ToString());
                                    write.WriteString(DoNotShowCompanyChangeResult);
                                    write.WriteEndElement();

                                    write.WriteStartElement(UMSSettings.ShowTaskPane.ToString());
                                    write.WriteString(ShowTaskPane);
                                    write.WriteEndElement();
                                }

                                // Closes the root element opened by whichever branch ran; each
                                // child element was already closed right after its text.
                                write.WriteEndElement();
                                write.Flush();

                                blnReturn = true;
                            }

                            // Resets the buffer, so the next call starts from the defaults rather
                            // than this file's values. The static lock keeps another call from
                            // using the fields in between.
                            ClearLocalVariables();

                            scope.Complete();
                        }
                    }
                }
                catch (Exception ex)
                {
                    blnReturn = false;
                    throw ex;
                }

                return blnReturn;
            }
        }

        /// <summary>
        /// Returns buffer fields to the defaults their initializers use; for example,
        /// DoNotShowCompanyChangeMessage goes back to "0" and DoNotShowCompanyChangeResult back to
        /// "Yes".
        /// </summary>
        private void ClearLocalVariables()
        {
            LastLoggedInUser = string.Empty;

            DoNotShowCompanyChangeMessage = "0";
            DoNotShowCompanyChangeResult = "Yes";
            ShowTaskPane = string.Empty;
            Company = string.Empty;
            Skin = string.Empty;
            DefaultPrinter = string.Empty;

            MachineName = string.Empty;
        }

        /// <summary>
        /// Loads the category's existing values into the buffer fields. Each branch opens the file,
        /// finds its root with the matching //UMS_ XPath and copies the trimmed text of the
        /// elements it knows; other elements are ignored. A missing root throws when its children
        /// are read, and CreateUpdateSetting swallows that error.
        /// </summary>
        private void ReadOldSettingToLocalVariables(string type, string fileName, ref IsolatedStorageFile isoStore)
        {
            if (type.Equals(UMS_Machines_Users))
            {
                using (IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(fileName, FileMode.Open, isoStore))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(isoStream);

                    XmlNode root = doc.SelectSingleNode(NODE_UMS_Machines_Users);

                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == UMSSettings.Company.ToString())
                        {
                            Company = node.InnerText.Trim();
                        }
                        if (node.Name == UMSSettings.Skin.ToString())
                        {
                            Skin = node.InnerText.Trim();
                        }
                        if (node.Name == UMSSettings.DefaultPrinter.ToString())
                        {
                            DefaultPrinter = node.InnerText.Trim();
                        }
                        if (node.Name == UMSSettings.UserBatchEntryColumnOrder.ToString())
                        {
                            UserBatchEntryColumnOrder = node.InnerText.Trim();
                        }
                    }
                }
            }
            else if (type.Equals(UMS_Machines))
            {
                using (IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(fileName, FileMode.Open, isoStore))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(isoStream);

                    XmlNode root = doc.SelectSingleNode(NODE_UMS_Machines);

                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == UMSSettings.LastLoggedInUser.ToString())
                        {
                            LastLoggedInUser = node.InnerText.Trim();
                        }
                        if (node.Name == UMSSettings.MachineName.ToString())
                            MachineName = node.InnerText.Trim();
                        if (node.Name == UMSSettings.MachineID.ToString())
                            MachineID = node.InnerText.Trim();
                    }
                }
            }
            else if (type.Equals(UMS_Users))
            {
                using (IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(fileName, FileMode.Open, isoStore))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(isoStream);

                    XmlNode root = doc.SelectSingleNode(NODE_UMS_Users);

                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == UMSSettings.DoNotShowCompanyChangeMessage.ToString())
                        {
                            DoNotShowCompanyChangeMessage = node.InnerText.Trim();
                        }
                        if (node.Name == UMSSettings.DoNotShowCompanyChangeResult.ToString())
                        {
                            DoNotShowCompanyChangeResult = node.InnerText.Trim();
                        }
                        if (node.Name == UMSSettings.ShowTaskPane.ToString())
                        {
                            ShowTaskPane = node.InnerText.Trim();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a UMSSettings name to its buffer field by exact, case-sensitive comparison. At most
        /// one field changes per call.
        /// </summary>
        private void CopySettingToLocal(string strSettingName, string strSettingValue)
        {
            if (strSettingName.Equals(UMSSettings.LastLoggedInUser.ToString()))
            {
                LastLoggedInUser = strSettingValue;
            }
            else if (strSettingName.Equals(UMSSettings.DoNotShowCompanyChangeMessage.ToString()))
            {
                DoNotShowCompanyChangeMessage = strSettingValue;
            }
            else if (strSettingName.Equals(UMSSettings.DoNotShowCompanyChangeResult.ToString()))
            {
                DoNotShowCompanyChangeResult = strSettingValue;
            }
            else if (strSettingName.Equals(UMSSettings.ShowTaskPane.ToString()))
            {
                ShowTaskPane = strSettingValue;
            }
            else if (strSettingName.Equals(UMSSettings.Company.ToString()))
            {
                Company = strSettingValue;
            }
            else if (strSettingName.Equals(UMSSettings.Skin.ToString()))
            {
                Skin = strSettingValue;
            }
            else if (strSettingName.Equals(UMSSettings.DefaultPrinter.ToString()))
            {
                DefaultPrinter = strSettingValue;
            }
            else if (strSettingName.Equals(UMSSettings.UserBatchEntryColumnOrder.ToString()))
            {
                UserBatchEntryColumnOrder = strSettingValue;
            }
            else if (strSettingName.Equals(UMSSettings.MachineName.ToString()))
            {
                MachineName = strSettingValue;
            }
        }

        #region Variables

        /// <summary>
        /// These buffer fields hold one category's values between reading the old file and writing
        /// the new one. Their initial values are what gets written when a file has no earlier value
        /// for them.
        /// </summary>
        private string LastLoggedInUser = string.Empty;
        
        private string DoNotShowCompanyChangeMessage = "0";
        private string DoNotShowCompanyChangeResult = "Yes";
        private string ShowTaskPane = string.Empty;
        private string Company = string.Empty;
        private string Skin = string.Empty;
        private string DefaultPrinter = string.Empty;
        private string UserBatchEntryColumnOrder = string.Empty;
        private string MachineName = string.Empty;
        private string MachineID = string.Empty;


        /// <summary>
        /// The category names serve both as directory names and as the root element names of the
        /// settings files.
        /// </summary>
        private string UMS_Machines_Users = "UMS_Machines_Users";
        private string UMS_Machines = "UMS_Machines";
        private string UMS_Users = "UMS_Users";

        private string XML_EXTENSION = ".xml";
        private string UNDER_SCORE = "_";

        /// <summary>
        /// The folder prefixes end in a backslash, which acts as the path separator inside the
        /// isolated store.
        /// </summary>
        private string DIR_UMS_Machines_Users = "UMS_Machines_Users" + "\\";
        private string DIR_UMS_Machines = "UMS_Machines" + "\\";
        private string DIR_UMS_Users = "UMS_Users" + "\\";

        /// <summary>
        /// These XPath expressions locate each file's root element; the leading // matches it at
        /// any depth.
        /// </summary>
        private string NODE_UMS_Machines_Users = "//UMS_Machines_Users";
        private string NODE_UMS_Machines = "//UMS_Machines";
        private string NODE_UMS_Users = "//UMS_Users";

        private string NAME = "Name";
        
        #endregion

        /// <summary>
        /// Sets the message for the code and value
        /// </summary>
        /// <param name="code"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetServerMessage(int code, string value)
        {
            // For this code, the caller's value is returned as it is, and no lookup is made.
            if (code == 90001) return value;
            // The server text is looked up by code. If no text is found, the raw value is
            // returned; if no value is given, the text is returned unfilled.
            string msg = Globalization.GetServerMessage(code.ToString());

            if (string.IsNullOrEmpty(msg)) return value;
            if (string.IsNullOrEmpty(value)) return msg;

            // The value is split on commas into arguments. If the text has no %%FIELD%%, the
            // arguments fill string.Format's {0}, {1}, and so on.
            string[] arguments = value.Split(',');

            int pos = msg.LastIndexOf("%%FIELD%%");

            if (pos == -1)
            {
                return string.Format(msg, arguments);
            }

            // Placeholders are filled from the last one backwards, using arguments from the last
            // one backwards. For the text "%%FIELD%% must precede %%FIELD%%" and the value
            // "Start,End", the second placeholder becomes End and then the first becomes Start.
            // The loop stops when placeholders or arguments run out, so extra leading arguments
            // are dropped and surplus placeholders remain.
            int length = arguments.Length;
            do
            {
                length--;
                msg = msg.Remove(pos, "%%FIELD%%".Length);
                msg = msg.Insert(pos, arguments[length]);
                pos = msg.LastIndexOf("%%FIELD%%");
            } while ((pos > -1) && (length > 0));            

            return msg;
        }

        /// <summary>
        /// Function returns the SQL Where clause from the xml passed from the XML Filter
        /// </summary>
        /// <param name="limitsXml"></param>
        /// <returns></returns>
        public static string GenerateSqlWhereClauseFromXml(string limitsXml)
        {
            // Puts WHERE on its own line, between newlines, ahead of the condition text that
            // CFilter builds from the same filter XML.
            return Environment.NewLine + "WHERE" + Environment.NewLine + new CFilter().GenerateFilter(limitsXml);
        }

        public static bool CheckIfBillGroupFilter(string limitsXml)
        {
            Utilities utils = new Utilities();
            // Malformed filter XML throws from the XPathDocument constructor.
            XPathDocument xpDoc = new XPathDocument(new StringReader(limitsXml));

            XPathNavigator xPathNav = xpDoc.CreateNavigator();

            string filterById = utils.GetXMLValue(xPathNav, "//IsBillGroup");

            // The result is true only when the first IsBillGroup element anywhere in the XML has
            // the exact text "1". A missing element gives null and therefore false.
            return filterById == "1" ? true : false;
        }
    }
}
