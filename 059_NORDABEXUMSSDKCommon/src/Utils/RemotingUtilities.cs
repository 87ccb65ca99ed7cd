/*
 * Collects remoting registrations from the *.rem XML files in one directory. Each file must hold a
 * Remoting element with a Server or Client child, chosen by the requested type. Every child of
 * that element gives one UMSRemotingEntry when its Type and ObjectURI are present and the type
 * loads. Problems never stop the scan: each one adds a line to Message, and the entry or file is
 * skipped.
 */
using System.Collections.Generic;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.SDK.Common.Utils
{
    public static class RemotingUtilities
    {
        public enum RemotingConfigurationType
        {
            Server,
            Client
        }

        /// <summary>
        /// Message gets one line for each problem, and when nothing went wrong it is whatever the
        /// builder holds, since no line is ever added. A missing directory gives an empty result
        /// and a single message line.
        /// </summary>
        public static IEnumerable<UMSRemotingEntry> GetRemotingConfigurations(RemotingConfigurationType RemotingConfigurationType, string Directory, out string Message)
        {
            var result = new List<UMSRemotingEntry>();
            var sb = new System.Text.StringBuilder();
            IEnumerable<string> remFiles;
            if (System.IO.Directory.Exists(Directory))
            {
                // Only files directly in the directory are searched, not subfolders.
                remFiles = System.IO.Directory.GetFiles(Directory, "*.rem");
            }
            else
            {
                remFiles = new string[] { };
                sb.AppendInNewLine("Directory " + Directory + " does not exist");
            }
            foreach (var remFile in remFiles)
            {
                System.Xml.Linq.XDocument xDocument = null;
                try
                {
                    // A file that cannot be read or parsed leaves xDocument null and is reported
                    // below instead of throwing.
                    xDocument = System.Xml.Linq.XDocument.Load(remFile);
                }
                catch { }
                if (xDocument == null)
                {
                    sb.AppendInNewLine(remFile + " is not valid XML");
                    continue;
                }
                var remotingElement = xDocument.Root.Element("Remoting");
                if (remotingElement == null)
                {
                    sb.AppendInNewLine(remFile + " missing Remoting node");
                    continue;
                }
                var elementName = (RemotingConfigurationType == RemotingConfigurationType.Server) ? "Server" : "Client";
                var serverClientElement = remotingElement.Element(elementName);
                if (serverClientElement == null)
                {
                    sb.AppendInNewLine(remFile + " missing " + elementName + " node");
                    continue;
                }
                // An entry is added only if all checks pass. Its element name is used only in
                // messages, so any element name is accepted.
                foreach (var defItemElement in serverClientElement.Elements())
                {
                    var typeElement = defItemElement.Element("Type");
                    var objectUriElement = defItemElement.Element("ObjectURI");
                    if (typeElement == null)
                    {
                        sb.AppendInNewLine(defItemElement.Name + " missing Type node");
                        continue;
                    }
                    if (objectUriElement == null)
                    {
                        sb.AppendInNewLine(defItemElement.Name + " missing ObjectURI node");
                        continue;
                    }
                    if (string.IsNullOrEmpty(typeElement.Value))
                    {
                        sb.AppendInNewLine(defItemElement.Name + " Type node empty");
                        continue;
                    }
                    if (string.IsNullOrEmpty(objectUriElement.Value))
                    {
                        sb.AppendInNewLine(defItemElement.Name + " ObjectURI node empty");
                        continue;
                    }
                    System.Type type = null;
                    try
                    {
                        // A type name that is not assembly-qualified is searched for only in this
                        // assembly and the core library. A name that cannot be found, or one that
                        // throws, ends with type null.
                        type = System.Type.GetType(typeElement.Value);
                    }
                    catch { }
                    if (type == null)
                    {
                        sb.AppendInNewLine("Cannot load Type " + typeElement.Value);
                        continue;
                    }
                    result.Add(new UMSRemotingEntry(type, objectUriElement.Value));
                }
            }
            Message = sb.ToString();
            return (result);
        }
    }

    /// <summary>
    /// Immutable pair of the loaded type and its object URI, with both values set once in the
    /// constructor.
    /// </summary>
    public class UMSRemotingEntry
    {
        private readonly System.Type _Type;
        private readonly string _ObjectURI;

        public System.Type Type { get { return _Type; } }
        public string ObjectURI { get { return _ObjectURI; } }

        public UMSRemotingEntry(System.Type Type, string ObjectURI)
        {
            this._Type = Type;
            this._ObjectURI = ObjectURI;
        }
    }
}
