/*
 * Reads one named application's file settings from a UMS configuration document and exposes them
 * as read-only properties. ReadConfigurationXml and ReadConfigurationFile both parse the XML and
 * pass it to ReadConfiguration. That method finds the Application element by its Name attribute
 * and fills in direction, format, flags and delimiter. It then builds a Section from the first
 * Section child element. Every property keeps its default until one of these calls succeeds, and a
 * missing application or section element, or a bad delimiter, raises SDKException.
 */
using System;
using System.Xml;
using NORDABEX.UMS.SDK.Common.Exceptions;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
    public class Application : IApplication
    {
        private string strName;
        private ISection secSection;
        private FileFormat fmtFormat;
        private FileDirection dirDirection;
        private char chrDelimiter;
        private bool blnAutoFillMissingRange;
        private bool blnAlwaysUseCarriageReturn;

        public string Name
        {
            get { return strName; }
        }

        public ISection Section
        {
            get { return secSection; }
        }

        public FileFormat Format
        {
            get { return fmtFormat; }
        }

        public char Delimiter
        {
            get { return chrDelimiter; }
        }

        public FileDirection Direction
        {
            get { return dirDirection; }
        }

        public bool AutoFillMissingRange
        {
            get { return blnAutoFillMissingRange; }
        }

        public bool AlwaysUseCarriageReturn
        {
            get { return blnAlwaysUseCarriageReturn; }
        }

        /// <summary>
        /// Parses the configuration from an XML string held in memory; malformed XML fails in
        /// LoadXml before any property is set.
        /// </summary>
        public void ReadConfigurationXml(string configXml, string applicationName)
        {
            XmlDocument objDoc = new XmlDocument();
            objDoc.LoadXml(configXml);
            ReadConfiguration(objDoc, applicationName);
        }

        /// <summary>
        /// Works the same as ReadConfigurationXml but loads the document from a file path.
        /// </summary>
        public void ReadConfigurationFile(string configFilePath, string applicationName)
        {
            XmlDocument objDoc = new XmlDocument();
            objDoc.Load(configFilePath);
            ReadConfiguration(objDoc, applicationName);
        }

        public void ReadConfiguration(XmlDocument objDoc, string applicationName)
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(objDoc.NameTable);
            // XPath needs a prefix bound to the schema namespace, otherwise the element names in
            // the path would not match elements in urn:UMS-Schema.
            nsmgr.AddNamespace("ums", "urn:UMS-Schema");

            XmlNode applicationNode = objDoc.SelectSingleNode(@"/ums:UMS/ums:Configuration/ums:Application[@Name=""" + applicationName + @"""]", nsmgr);

            if (applicationNode == null)
                throw new SDKException();

            strName = applicationName;
            dirDirection = ParseDirection(applicationNode.Attributes["Direction"]);
            fmtFormat = ParseFileFormat(applicationNode.Attributes["Format"]);
            // Defaults to true, and only a present attribute that bool.Parse reads as false turns
            // it off; a value other than true or false makes bool.Parse throw FormatException.
            blnAutoFillMissingRange = !(applicationNode.Attributes["AutoFillMissingRange"] != null && !bool.Parse(applicationNode.Attributes["AutoFillMissingRange"].Value));
            // Defaults to false and becomes true only when the attribute is present and parses as
            // true.
            blnAlwaysUseCarriageReturn = applicationNode.Attributes["AlwaysUseCarriageReturn"] != null && bool.Parse(applicationNode.Attributes["AlwaysUseCarriageReturn"].Value);

            // A delimited file needs exactly one delimiter character: "|" is accepted, while a
            // missing attribute, an empty value or "||" raise SDKException. Other formats leave
            // the delimiter unset.
            if (Format == FileFormat.Delimited)
            {
                if (applicationNode.Attributes["Delimiter"] == null) throw new SDKException();
                if (applicationNode.Attributes["Delimiter"].Value.Length == 1)
                    chrDelimiter = Convert.ToChar(applicationNode.Attributes["Delimiter"].Value);
                else
                    throw new SDKException();
            }

            // Only the first Section child of the application element is used as the root section.
            applicationNode = applicationNode.SelectSingleNode("ums:Section", nsmgr);

            if (applicationNode == null)
                throw new SDKException();

            // Direction must already be parsed at this point because the Section is constructed
            // with it before loading.
            secSection = new Section(Direction);
            secSection.LoadSection(applicationNode, nsmgr);
        }

        /// <summary>
        /// Any value other than the exact, case-sensitive text Import yields Export, and so does a
        /// missing attribute.
        /// </summary>
        private FileDirection ParseDirection(XmlAttribute direction)
        {
            if (direction == null)
                return FileDirection.Export;
            else
                if (direction.Value == FileDirection.Import.ToString())
                    return FileDirection.Import;
                else
                    return FileDirection.Export;
        }

        /// <summary>
        /// Matches the attribute exactly and case-sensitively against the enum names Delimited, XML
        /// and Custom; a missing or unmatched value yields FixedWidth.
        /// </summary>
        private FileFormat ParseFileFormat(XmlAttribute format)
        {
            if (format == null)
                return FileFormat.FixedWidth;
            else
                if (format.Value == FileFormat.Delimited.ToString())
                    return FileFormat.Delimited;
                else if (format.Value == FileFormat.XML.ToString())
                    return FileFormat.XML;
                else if (format.Value == FileFormat.Custom.ToString())
                    return FileFormat.Custom;
            else
                    return FileFormat.FixedWidth;
        }
    }
}
