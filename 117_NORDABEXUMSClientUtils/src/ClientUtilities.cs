/*
 * Collects client-side helpers that are independent of one another and share no state apart from
 * two registry constants. Query arrays are serialized to single-line XML, and single values are
 * read back from result XML by XPath. SQL errors and prerequisite codes become user text through
 * the server-message resources in Globalization, with a field list spliced into a %%FIELD%%
 * marker. Address parts are joined into multi-line postal text that skips empty parts, a process
 * is started for a file name, and a per-user browser emulation registry value is written once for
 * the client executable.
 */
using NORDABEX.UMS.Shared;
using NORDABEX.UMS.FWK.UI;
using Microsoft.Win32;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// This class is used for utility functions. It used to build a query by serializing a Query object.
    /// Also used to parse the query result. Its just an utility class the application can be crafted without this 
    /// class.
    /// </summary>
    public sealed class ClientUtilities
    {
        /// <summary>
        /// Per-user registry key that holds one value per executable file name; Registry.GetValue
        /// and SetValue take the full path, including the HKEY_CURRENT_USER root.
        /// </summary>
        const string IEBrowserEmulationKey = @"HKEY_CURRENT_USER\Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION\";
        /// <summary>
        /// Used as the registry value name, so the entry is keyed by this executable file name.
        /// </summary>
        const string UmsProcessName = @"NORDABEX.UMS.Client.Presentation.exe";

        /// <summary>
        /// Holds no state; an instance is needed only to call the two instance methods GetXMLValue
        /// and GetXMLForQueries.
        /// </summary>
        public ClientUtilities()
        {
        }
        /// <summary>
        /// Takes the query results which is XMLdocument (string) and returns the appropriate elements value from the xml.
        /// </summary>
        /// <param name="inXPathNav">The in X path navigation.</param>
        /// <param name="inElement">The in element.</param>
        /// <returns>returns the appropriate elements value from the xml.</returns>
        public string GetXMLValue(XPathNavigator inXPathNav, string inElement)
        {
            // inElement is an XPath expression evaluated against the navigator's current node; an
            // invalid expression throws here.
            XPathNodeIterator inXPathIter = inXPathNav.Select(inElement);
            // Positions the iterator on the first match so Current refers to it; Count is the
            // total number of matches, so with several matches only the first one's value is
            // returned.
            inXPathIter.MoveNext();

            if (inXPathIter.Count > 0)
            {
                // Value is the node's string value, which for an element joins all its descendant
                // text, e.g. <A><B>1</B><C>2</C></A> gives "12".
                return inXPathIter.Current.Value;
            }
            // No match gives null rather than an empty string, so callers can tell a missing
            // element from an empty one.
            return null;
        }
        /// <summary>
        /// Takes the query object as a param and returns the serialized query (xml).
        /// </summary>
        /// <param name="arrQuery">The arr query.</param>
        /// <returns>returns the serialized query object (string)</returns>
        public string GetXMLForQueries(Query[] arrQuery)
        {
            // The serializer is built for the runtime array type, so the output has one root
            // element wrapping one element per Query, each carrying its public QueryName and
            // QueryParams properties.
            XmlSerializer serializer = new XmlSerializer(arrQuery.GetType());

            MemoryStream ms = new MemoryStream();
            serializer.Serialize(ms, arrQuery);
            // The serialized bytes are decoded as UTF-8 into the returned string.
            string xmlString = new UTF8Encoding().GetString(ms.ToArray());
            ms.Close();

            // Removing Environment.NewLine joins the serialized lines into one; only line breaks
            // are removed, not other whitespace.
            return xmlString.Replace(Environment.NewLine, "");
        }

        /// <summary>
        /// Gets the exception message.
        /// </summary>
        /// <param name="sqle">The sqle.</param>
        /// <returns></returns>
        public static string GetExceptionMessage(SqlException sqle)
        {
            // SQL error numbers are the keys of the server-message resource, e.g. error 50001
            // looks up the entry named "50001".
            string sErrorNumber = sqle.Number.ToString();

            string strTempMessage;
            strTempMessage = Globalization.GetServerMessage(sErrorNumber);

            // A missing entry (null) or one holding only whitespace falls back to the text
            // supplied with the SqlException.
            if (strTempMessage != null && strTempMessage.Trim().Length > 0)
            {
                return strTempMessage;
            }
            else
            {
                return sqle.Message;
            }
        }

        /// <summary>
        /// Looks up the server message for errorCode and fills its %%FIELD%% marker with the
        /// comma-separated names in message; when no resource entry exists, FormatMessage returns
        /// an empty string.
        /// </summary>
        public static string GetPrerequisiteMessage(int errorCode, string message)
        {
            string strMessage;
            strMessage = Globalization.GetServerMessage(errorCode.ToString());
            return FormatMessage(strMessage, message);
        }


        /// <summary>
        /// Formats the message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="fieldInfo">The field info.</param>
        /// <returns></returns>
        private static string FormatMessage(string message, string fieldInfo)
        {

            // Either input missing yields an empty string, not null, so callers can display the
            // result directly.
            if (message == null || fieldInfo == null)
                return "";
            // Colons are stripped from the whole field list, so "Name:" shows as "Name"; only the
            // ends of the list are trimmed, so a space after a comma stays inside the quotes of
            // the next name.
            fieldInfo = fieldInfo.Replace(":", "");
            fieldInfo = fieldInfo.Trim();

            string replace = "%%FIELD%%";
            string[] fieldArray = fieldInfo.Split(new char[] { ',' });
            string strMessage = "";

            // Only the first %%FIELD%% marker is replaced; a message without one is returned
            // unchanged.
            int index = message.IndexOf(replace);
            if (index > -1)
            {
                message = message.Remove(index, replace.Length);

                // Each name is quoted; names before the last two get ", " and the second-to-last
                // gets " & ". For "A,B,C": i=0 adds "A" and ", ", i=1 adds "B" and " & ", i=2 adds
                // "C", giving "A", "B" & "C". A single name gets no separator.
                for (int i = 0; i <= fieldArray.Length - 1; i++)
                {
                    strMessage = strMessage + "\"" + fieldArray[i] + "\"";

                    if (i <= fieldArray.Length - 3)
                    {
                        strMessage += ", ";
                    }

                    if (i == fieldArray.Length - 2)
                    {
                        strMessage += " & ";
                    }
                }

                // The joined list is inserted at the position the marker was removed from.
                message = message.Insert(index, strMessage);

            }

            return message;
        }

        /// <summary>
        /// Starts the process.
        /// </summary>
        /// <param name="owner">The owner window for error dialogs.</param>
        /// <param name="fileName">The file to start.</param>
        public static void StartProcess(IWin32Window owner, string fileName)
        {
            // Passing null arguments leaves ProcessStartInfo.Arguments unset.
            StartProcess(owner, fileName, null);
        }

        public static void StartProcess(IWin32Window owner, string fileName, string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(fileName);
            // With an owner, any error dialog the system shows while starting the process is
            // parented to that window; without one, no parent handle is set.
            if (owner != null)
            {
                startInfo.ErrorDialogParentHandle = owner.Handle;
            }

            if (!string.IsNullOrEmpty(arguments))
            {
                startInfo.Arguments = arguments;
            }

            // The started Process object is not kept; failures to start surface to the caller as
            // exceptions from Process.Start.
            System.Diagnostics.Process.Start(startInfo);
        }


        #region Address Formatting

        /// <summary>
        /// Delegates to the full overload with no building or unit, so no building/unit line is
        /// produced.
        /// </summary>
        public static string FormatAddress(string CustomerName, string StreetNo, string StreetName, string StreetSuffix
            , string LocationAdrs2, string LocationAdrs3, string LocationAdrs4, string City, string StateAbv, string ZIPCode
            , string CountyName, string CountryName)
        {
            return FormatAddress(CustomerName, StreetNo, StreetName, StreetSuffix, null, null, LocationAdrs2, LocationAdrs3, LocationAdrs4, City, StateAbv, ZIPCode, CountyName, CountryName);
        }

        public static string FormatAddress(string CustomerName, string StreetNo, string StreetName, string StreetSuffix, string BuildingNo, string UnitNo
            , string LocationAdrs2, string LocationAdrs3, string LocationAdrs4, string City, string StateAbv, string ZIPCode
            , string CountyName, string CountryName)
        {
            StringBuilder Fullergn3 = new StringBuilder();
            if (!string.IsNullOrEmpty(CustomerName))
            {
                Fullergn3.AppendLine(CustomerName);
            }
            if (!string.IsNullOrEmpty(StreetNo))
            {
                Fullergn3.Append(StreetNo + " ");
            }
            Fullergn3.Append(StreetName);
            if (!string.IsNullOrEmpty(StreetSuffix))
            {
                Fullergn3.AppendLine(" " + StreetSuffix);
            }
            else
            {
                Fullergn3.AppendLine();
            }
            // Building and unit labels come from ResourceHolder, e.g. building "B" and unit "4"
            // give "<BLDG> B <UNIT> 4"; the joining space is added only when both are present.
            if (!string.IsNullOrEmpty(BuildingNo) || !string.IsNullOrEmpty(UnitNo))
            {
                if (!string.IsNullOrEmpty(BuildingNo))
                {
                    Fullergn3.Append(ResourceHolder.GetString("BLDG"));
                    Fullergn3.Append(" ");
                    Fullergn3.Append(BuildingNo);
                    if (!string.IsNullOrEmpty(UnitNo))
                    {
                        Fullergn3.Append(" ");
                    }
                }
                if (!string.IsNullOrEmpty(UnitNo))
                {
                    Fullergn3.Append(ResourceHolder.GetString("UNIT"));
                    Fullergn3.Append(" ");
                    Fullergn3.Append(UnitNo);
                }
                Fullergn3.AppendLine();
            }
            if (!string.IsNullOrEmpty(LocationAdrs2))
            {
                Fullergn3.AppendLine(LocationAdrs2);
            }
            if (!string.IsNullOrEmpty(LocationAdrs3))
            {
                Fullergn3.AppendLine(LocationAdrs3);
            }
            if (!string.IsNullOrEmpty(LocationAdrs4))
            {
                Fullergn3.AppendLine(LocationAdrs4);
            }
            // The state follows the city as ", ST" only when City is set, and the ZIP only when a
            // state is set, e.g. "Town", "ST", "12345" gives "Town, ST 12345". A ZIP without a
            // state, or a state without a city, is dropped.
            if (!string.IsNullOrEmpty(City))
            {
                Fullergn3.Append(City);
                if (!string.IsNullOrEmpty(StateAbv))
                {
                    Fullergn3.Append(", " + StateAbv);
                    if (!string.IsNullOrEmpty(ZIPCode))
                    {
                        Fullergn3.AppendLine(" " + ZIPCode);
                    }
                    else
                    {
                        Fullergn3.AppendLine();
                    }
                }
                else
                {
                    Fullergn3.AppendLine();
                }
            }
            if (!string.IsNullOrEmpty(CountyName))
            {
                Fullergn3.AppendLine(CountyName);
            }
            if (!string.IsNullOrEmpty(CountryName))
            {
                Fullergn3.AppendLine(CountryName);
            }

            return Fullergn3.ToString();
        }

        /// <summary>
        /// Variant taking one preformatted street line, Address1, written on its own line; unlike
        /// the other overload, it writes nothing when every part is empty.
        /// </summary>
        public static string FormatAddress(string CustomerName, string Address1
            , string LocationAdrs2, string LocationAdrs3, string LocationAdrs4, string City, string StateAbv, string ZIPCode
            , string CountyName, string CountryName)
        {
            StringBuilder Fullergn3 = new StringBuilder();
            if (!string.IsNullOrEmpty(CustomerName))
            {
                Fullergn3.AppendLine(CustomerName);
            }


            if (!string.IsNullOrEmpty(Address1))
            {
                Fullergn3.AppendLine(Address1);
            }

            if (!string.IsNullOrEmpty(LocationAdrs2))
            {
                Fullergn3.AppendLine(LocationAdrs2);
            }
            if (!string.IsNullOrEmpty(LocationAdrs3))
            {
                Fullergn3.AppendLine(LocationAdrs3);
            }
            if (!string.IsNullOrEmpty(LocationAdrs4))
            {
                Fullergn3.AppendLine(LocationAdrs4);
            }
            // Same city, state and ZIP nesting as the other overload.
            if (!string.IsNullOrEmpty(City))
            {
                Fullergn3.Append(City);
                if (!string.IsNullOrEmpty(StateAbv))
                {
                    Fullergn3.Append(", " + StateAbv);
                    if (!string.IsNullOrEmpty(ZIPCode))
                    {
                        Fullergn3.AppendLine(" " + ZIPCode);
                    }
                    else
                    {
                        Fullergn3.AppendLine();
                    }
                }
                else
                {
                    Fullergn3.AppendLine();
                }
            }
            if (!string.IsNullOrEmpty(CountyName))
            {
                Fullergn3.AppendLine(CountyName);
            }
            if (!string.IsNullOrEmpty(CountryName))
            {
                Fullergn3.AppendLine(CountryName);
            }

            return Fullergn3.ToString();
        }

        /// <summary>
        /// Bill-group layout: like the Address1 overload, but CareOf is written with a trailing
        /// space and no line break, so "Attn" and "PO Box 9" give "Attn PO Box 9". If CustomerAdrs1
        /// is empty, the CareOf text runs into the next line written.
        /// </summary>
        public static string FormatBillGroupAddress(string CustomerName, string CareOf, string CustomerAdrs1
            , string CustomerAdrs2, string CustomerAdrs3, string CustomerAdrs4, string CustomerCity, string CustomerStateAbv, string CustomerZIPCode
            , string CustomerCountyName, string CustomerCountryName)
        {
            StringBuilder Fullergn3 = new StringBuilder();
            if (!string.IsNullOrEmpty(CustomerName))
            {
                Fullergn3.AppendLine(CustomerName);
            }
          
            if (!string.IsNullOrEmpty(CareOf))
            {
                Fullergn3.Append(CareOf + " ");
            }
            if (!string.IsNullOrEmpty(CustomerAdrs1))
            {
                Fullergn3.AppendLine(CustomerAdrs1);
            }
            if (!string.IsNullOrEmpty(CustomerAdrs2))
            {
                Fullergn3.AppendLine(CustomerAdrs2);
            }
            if (!string.IsNullOrEmpty(CustomerAdrs3))
            {
                Fullergn3.AppendLine(CustomerAdrs3);
            }
            if (!string.IsNullOrEmpty(CustomerAdrs4))
            {
                Fullergn3.AppendLine(CustomerAdrs4);
            }
            if (!string.IsNullOrEmpty(CustomerCity))
            {
                Fullergn3.Append(CustomerCity);
                if (!string.IsNullOrEmpty(CustomerStateAbv))
                {
                    Fullergn3.Append(", " + CustomerStateAbv);
                    if (!string.IsNullOrEmpty(CustomerZIPCode))
                    {
                        Fullergn3.AppendLine(" " + CustomerZIPCode);
                    }
                    else
                    {
                        Fullergn3.AppendLine();
                    }
                }
                else
                {
                    Fullergn3.AppendLine();
                }
            }
            if (!string.IsNullOrEmpty(CustomerCountyName))
            {
                Fullergn3.AppendLine(CustomerCountyName);
            }
            if (!string.IsNullOrEmpty(CustomerCountryName))
            {
                Fullergn3.AppendLine(CustomerCountryName);
            }

            return Fullergn3.ToString();
        }

        #endregion


        /// <summary>
        /// Returns true when the value already exists or was just written; any registry failure is
        /// published through the exception manager and reported as false rather than thrown.
        /// </summary>
        public static bool EnsureBrowserCompatSettings()
        {
            try
            {
                // GetValue returns the supplied default, null, when either the key or the value is
                // missing, so an existing value is never overwritten, whatever its data.
                if (Registry.GetValue(IEBrowserEmulationKey, UmsProcessName, null) == null)
                {
                    // SetValue creates the key path if needed and stores the value as a DWORD.
                    Registry.SetValue(IEBrowserEmulationKey, UmsProcessName, 0, RegistryValueKind.DWord);
                }
                
                return true;
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }
            
            return false;
        }
    }
}
