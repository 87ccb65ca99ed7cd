/*
 * Converts file configuration models to and from an XML layout in the "urn:amr-schema" namespace,
 * in both directions. ToLegacyXml builds an XDocument from one FileConfig: a GENERAL block, track
 * fields, preprocessors, and a FIELDS tree of sections and fields, printed as indented text with
 * no XML declaration. FromLegacyXml parses such text into one FileConfig per top-level
 * configuration element, looking up each field and preprocessor by name in the lists the caller
 * supplies. The reading helpers all resolve "amr:" XPath prefixes through the static
 * namespaceManager, which FromLegacyXml sets at its start, so they can only run inside that
 * method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NORDABEX.UMS.Shared.Models;
using NLog;
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using System.IO;

namespace NORDABEX.UMS.SDK.Common.Utils.FileConfiguration
{
    public static class AmrFileConfigConverterProcessorA
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Namespace used for every element the writer creates. The reader matches the same URI
        /// through the "amr" prefix registered in namespaceManager.
        /// </summary>
        private static XNamespace ns = "urn:amr-schema";
        /// <summary>
        /// Maps field names found in XML to the names looked up in the available field list, used
        /// only while reading. For example, a node named CURRENT_READ_SECOND is resolved as
        /// CURRENT_READ_SECONDS.
        /// </summary>
        private static Dictionary<string, string> replacements = new Dictionary<string, string>
        {
            { "CURRENT_READ_SECOND", "CURRENT_READ_SECONDS"},
        };

        #region ToLegacyXml

        /// <summary>
        /// Static and shared by all reading helpers. It is replaced at the start of each
        /// FromLegacyXml call, and each XPath query below depends on it having the "amr" prefix
        /// bound.
        /// </summary>
        static XmlNamespaceManager namespaceManager;

        /// <summary>
        /// Builds the full XML for one configuration and returns it as formatted text.
        /// fileConfig.Name becomes an element name twice, so it must be a valid XML name, or the
        /// XElement constructor throws. FileConfigType, RootFileConfigSection and FileConfigContext
        /// are read without null checks.
        /// </summary>
        internal static string ToLegacyXml(FileConfig fileConfig)
        {
            // Only type ID 2 is written as delimited ("D"). Every other ID is written as fixed
            // ("F"). The reader maps these two letters back to Delimited and Fixed.
            string fileType = fileConfig.FileConfigType.FileConfigTypeID == 2 ? "D" : "F";

            // Skeleton: an AMR root declaring the "amr" prefix, an APPLN_TYPE entry listing the
            // name with DEFAULT="N", and a configuration element named after the config holding
            // GENERAL with FILEFORMAT and LINES. Later steps find this element again by name and
            // append to it.
            var xDoc = new XDocument(
                new XElement(ns + "AMR",
                    new XAttribute(XNamespace.Xmlns + "amr", ns),
                    new XElement(ns + "APPLN_TYPE",
                        new XElement(ns + fileConfig.Name, new XAttribute("DEFAULT", "N"), fileConfig.Name)
                    ),
                    new XElement(ns + fileConfig.Name,
                        new XElement(ns + "GENERAL",
                        new XElement(ns + "FILEFORMAT", new XAttribute("FORMAT", fileType), new XAttribute("DELIMITER", fileConfig.Delimiter ?? string.Empty)),
                            new XElement(ns + "LINES", new XAttribute("NO", fileConfig.Lines))
                        )
                    )
                )
            );

            // Track fields come from the whole section tree, root included, so a field tracked by
            // several sections appears once.
            var trackFieldXml = GetTrackFieldsXml(fileConfig.RootFileConfigSection);
            xDoc.Root.Element(ns + fileConfig.Name).Add(trackFieldXml);
            
            // CLIENT is written only when set. The reader treats a missing CLIENT node as a null
            // client.
            if (fileConfig.Client != null)
            {
                var clientXml = new XElement(ns + "CLIENT", new XAttribute("NAME", fileConfig.Client));
                xDoc.Root.Element(ns + fileConfig.Name).Element(ns + "GENERAL").Add(clientXml);
            }

            // METER_DETAILS is optional as a whole. The reader returns a null AmrFileConfig when
            // the element is absent.
            if (fileConfig.AmrFileConfig != null)
            {
                var meterDetailsXml = new XElement(ns + "METER_DETAILS",
                                                    new XAttribute("DIALS", fileConfig.AmrFileConfig.Dials),
                                                    new XAttribute("DECIMALS", fileConfig.AmrFileConfig.Decimals));
                xDoc.Root.Element(ns + fileConfig.Name).Element(ns + "GENERAL").Add(meterDetailsXml);

                // A null IsUsed writes no ISUSED attribute. A bool value is written as "true" or
                // "false", which the reader accepts.
                if (fileConfig.AmrFileConfig.IsUsed.HasValue)
                {
                    var isUsedAttribute = new XAttribute("ISUSED", fileConfig.AmrFileConfig.IsUsed);
                    xDoc.Root.Element(ns + fileConfig.Name).Element(ns + "GENERAL").Element(ns + "METER_DETAILS").Add(isUsedAttribute);
                }
            }

            // The flag is written twice, as an ISRESEQUANCE attribute on GENERAL and as a
            // RESEQUANCE child element. FromLegacyXml reads only the attribute on GENERAL.
            if (fileConfig.IsResequence.HasValue)
            {
                var isResequanceValue = fileConfig.IsResequence.GetValueOrDefault() ? "Y" : "N";
                var reSeqenceXml = new XElement(ns + "RESEQUANCE", new XAttribute("ISRESEQUANCE", isResequanceValue));
                xDoc.Root.Element(ns + fileConfig.Name).Element(ns + "GENERAL").Add(new XAttribute("ISRESEQUANCE", isResequanceValue), reSeqenceXml);
            }

            // VALIDVALUES is written only alongside VALUE. Without a RecordIdLengthValue, valid
            // values are not written at all.
            if (fileConfig.RecordIdLengthValue.HasValue)
            {
                var recordIdLengthXml = new XElement(ns + "RECORDIDLENGTH", new XAttribute("VALUE", fileConfig.RecordIdLengthValue));
                if (fileConfig.RecordIdLengthValidValues != null)
                {
                    recordIdLengthXml.Add(new XAttribute("VALIDVALUES", fileConfig.RecordIdLengthValidValues));
                }
                xDoc.Root.Element(ns + fileConfig.Name).Element(ns + "GENERAL").Add(recordIdLengthXml);
            }

            // The PREPROCESSORS container is created even for an empty collection. On reading, an
            // empty container gives an empty collection rather than null.
            if (fileConfig.ConfigPreprocessors != null)
            {
                xDoc.Root.Element(ns + fileConfig.Name).Add(new XElement(ns + "PREPROCESSORS"));
                
                foreach(var processor in fileConfig.ConfigPreprocessors)
                {
                    // Each entry records the preprocessor's Description and its sequence number.
                    // The reader resolves Description back to a Preprocessor by exact match.
                    var processorXml = new XElement("PREPROCESSOR", 
                                                    new XAttribute("TYPE", processor.Preprocessor.Description),
                                                    new XAttribute("SEQUENCE", processor.Seq));
                    xDoc.Root.Element(ns + fileConfig.Name).Element(ns + "PREPROCESSORS").Add(processorXml);
                }
            }

            // Nested sections are appended to FIELDS first, then the root's own fields. The reader
            // splits them by the SECTION_HEADER attribute, not by position, so this order is not
            // relied on when reading back.
            xDoc.Root.Element(ns + fileConfig.Name).Add(new XElement(ns + "FIELDS"));
            // The context ID is cast to the enum so field writers can add the intake- or
            // export-specific data.
            var sections = GetSectionsXml(fileConfig.RootFileConfigSection.ChildSections, (FileConfigContextEnum)fileConfig.FileConfigContext.FileConfigContextID);
            xDoc.Root.Element(ns + fileConfig.Name).Element(ns + "FIELDS").Add(sections);

            foreach (var field in fileConfig.RootFileConfigSection.FileConfigFields)
            {
                var fieldXml = GetFieldXml(field, (FileConfigContextEnum)fileConfig.FileConfigContext.FileConfigContextID);
                xDoc.Root.Element(ns + fileConfig.Name).Element(ns + "FIELDS").Add(fieldXml);
            }

            return PrintFormattedXml(xDoc);
        }

        /// <summary>
        /// Recursively turns sections into elements named after each section. Each element is
        /// marked SECTION_HEADER="Y" and has its own FIELDS child holding the section's fields
        /// followed by its nested sections. An empty input gives an empty list.
        /// </summary>
        private static IEnumerable<XElement> GetSectionsXml(ModelCollection<FileConfigSection> sections, FileConfigContextEnum context)
        {
            var retList = new List<XElement>();

            foreach (var currSection in sections)
            {
                var sectionXml = new XElement(ns + currSection.Name, new XAttribute("SECTION_HEADER", "Y"), new XElement(ns + "FIELDS"));
                
                // A tracking attribute is written only when a field name is set and the type is
                // OnChange or BeforeChange. Any other tracking type writes neither attribute.
                if(!string.IsNullOrEmpty(currSection.TrackingFieldName))
                {
                    if(currSection.TrackingType.Equals(TrackingTypeEnum.OnChange))
                    {
                        sectionXml.Add(new XAttribute("ONCHANGE", currSection.TrackingFieldName));
                    }
                    else if(currSection.TrackingType.Equals(TrackingTypeEnum.BeforeChange))
                    {
                        sectionXml.Add(new XAttribute("BEFORECHANGE", currSection.TrackingFieldName));
                    }
                }

                foreach (var field in currSection.FileConfigFields)
                {
                    var fieldXml = GetFieldXml(field, context);
                    sectionXml.Element(ns + "FIELDS").Add(fieldXml);
                }

                // Nested sections are written inside this section's FIELDS, which is where the
                // reader's GetChildSections looks for them.
                var nestedSections = GetSectionsXml(currSection.ChildSections, context);

                if (nestedSections != null)
                {
                    sectionXml.Element(ns + "FIELDS").Add(nestedSections);
                }

                retList.Add(sectionXml);
            }

            return retList;
        }
        
        /// <summary>
        /// Wraps the distinct tracked field names in TRACK_FIELDS, one empty element per name.
        /// </summary>
        private static XElement GetTrackFieldsXml(FileConfigSection rootSection)
        {
            var trackFieldNodes = GetTrackFieldNames(rootSection).Select(n => new XElement(n));
            return new XElement(ns + "TRACK_FIELDS", trackFieldNodes);
        }

        /// <summary>
        /// Collects tracking field names depth-first: the section's own name, then each child's
        /// list. Distinct keeps the first occurrence. For example, if the root has none, child A
        /// tracks METER_ID, A's child tracks METER_ID again and child B tracks DATE, the result is
        /// METER_ID, DATE.
        /// </summary>
        private static List<string> GetTrackFieldNames(FileConfigSection section)
        {
            var trackFields = new List<string>(); // Returning list to ensure distinct fields, only create one entry if used on multiple sections.

            // Sections with no tracking type, or type None, contribute nothing, even if a
            // TrackingFieldName is set.
            if (section.TrackingType != null && !section.TrackingType.Equals(TrackingTypeEnum.None))
            {
                trackFields.Add(section.TrackingFieldName);
            }

            foreach(var childSection in section.ChildSections)
            {
                var childTrackFields = GetTrackFieldNames(childSection);
                trackFields = trackFields.Concat(childTrackFields).ToList();
            }

            return trackFields.Distinct().ToList();
        }

        /// <summary>
        /// Writes one field as an element named after its available field. It always carries SIZE,
        /// START_POSN, END_POSN and FILLER, and optional blocks are added only when all of their
        /// inputs are present.
        /// </summary>
        private static XElement GetFieldXml(FileConfigField field, FileConfigContextEnum context)
        {
            XElement fieldXml = new XElement(ns + field.AvailableFileConfigField.Name,
                                                        new XAttribute("SIZE", field.Size),
                                                        new XAttribute("START_POSN", field.StartPosition.ToString()),
                                                        new XAttribute("END_POSN", field.EndPosition.ToString()));

            // A null Filler is written as an empty string. The reader treats anything but "Y" as
            // false, so null comes back as false.
            if (field.Filler.HasValue)
            {
                fieldXml.Add(new XAttribute("FILLER", (field.Filler.Value ? "Y" : "N")));
            }
            else
            {
                fieldXml.Add(new XAttribute("FILLER", string.Empty));
            }

            // Write FLEX Intake / Override Specific Data
            if (context == FileConfigContextEnum.FlexIntake)
            {
                // Override data is written only in the FlexIntake context. The pattern and
                // replacement default to empty strings so both attributes always exist there.
                fieldXml.Add(new XAttribute("OVERRIDE", (field.IsOverride ? "Y" : "N")),
                            new XElement(ns + "OVERRIDEDATA",
                                        new XAttribute("PATTERN", field.OverrideDataPattern ?? string.Empty),
                                        new XAttribute("REPLACEVALUE", field.OverrideValue ?? string.Empty)));
            }

            // Padding needs both a value and a direction other than None. A value without a
            // direction is dropped.
            if(!string.IsNullOrEmpty(field.PadValue) && field.PadDirection != PadDirectionEnum.None)
            {
                fieldXml.Add(new XAttribute("PADDING", "Y"),
                                new XElement(ns + "PADDING",
                                            new XAttribute("VALUE", field.PadValue),
                                            new XAttribute("DIRECTION", field.PadDirection.ToChar())));
            }

            // Match-and-replace is written only when both the match and the replacement are
            // non-empty.
            if(!string.IsNullOrEmpty(field.MatchValue) && !string.IsNullOrEmpty(field.MatchReplace))
            {
                fieldXml.Add(new XAttribute("MATCHANDREPLACE", "Y"),
                                new XElement(ns + "MATCHANDREPLACE",
                                            new XAttribute("MATCH", field.MatchValue),
                                            new XAttribute("REPLACE", field.MatchReplace)));
            }

            // The TRANSFORM block requires all seven inputs. If any one is null or empty, no
            // transform is written and the reader sees all transform properties as null.
            if(!string.IsNullOrEmpty(field.TransformInputType) && !string.IsNullOrEmpty(field.TransformOutputType) && !string.IsNullOrEmpty(field.TransformOperator) && !string.IsNullOrEmpty(field.TransformOperationType) && field.TransformOutputFormat != null && !string.IsNullOrEmpty(field.ExpressionBase) && !string.IsNullOrEmpty(field.ExpressionField))
            {
                fieldXml.Add(new XAttribute("TRANSFORM", "Y"),
                                new XElement(ns + "TRANSFORM",
                                            new XAttribute("INPUTTYPE", field.TransformInputType),
                                            new XAttribute("OUTPUTTYPE", field.TransformOutputType),
                                            new XAttribute("TRANSFORMOPERATOR", field.TransformOperator),
                                            new XAttribute("TRANSFORMOPERATIONTYPE", field.TransformOperationType),
                                            new XAttribute("OUTPUTFORMAT", field.TransformOutputFormat),
                                            new XElement(ns + "EXPRESSION",
                                                        new XAttribute("BASE", field.ExpressionBase),
                                                        new XAttribute("FIELD", field.ExpressionField))));
            }

            // The attribute name DATEFORMATE is the one FromLegacyXml reads back into DateFormat.
            if (!string.IsNullOrEmpty(field.DateFormat))
            {
                fieldXml.Add(new XAttribute("DATEFORMATE", field.DateFormat));
            }

            if (!string.IsNullOrEmpty(field.Export))
            {
                fieldXml.Add(new XAttribute("EXPORT", field.Export));
            }

            if (!string.IsNullOrEmpty(field.Exclude))
            {
                fieldXml.Add(new XAttribute("EXCLUDE", field.Exclude));
            }

            // Write Flex Export Data
            if (context == FileConfigContextEnum.FlexExport)
            {
                fieldXml.Add(new XElement(ns + "INVALIDDATA", 
                                        new XAttribute("PATTERN", field.InvalidDataPattern ?? string.Empty),
                                        new XAttribute("REPLACEVALUE", field.InvalidDataValue ?? string.Empty)));
            }

            if (!string.IsNullOrEmpty(field.EcodeType))
            {
                fieldXml.Add(new XAttribute("ECODE_TYPE", field.EcodeType));
            }

            // The bool value is written as "true" or "false". The reader accepts "true" (or "Y")
            // as set.
            if (field.SplitDate.HasValue)
            {
                fieldXml.Add(new XAttribute("SPLITDATE", field.SplitDate.Value));
            }

            // Only the name of the actual field is stored. The reader resolves it against the
            // available fields like the field's own name.
            if (field.ActualField != null)
            {
                fieldXml.Add(new XAttribute("ACTUAL_FIELD", field.ActualField.Name));
            }

            return fieldXml;
        }

        /// <summary>
        /// Serialises without an XML declaration and with indentation. The writer is flushed before
        /// reading the StringWriter so buffered output is included in the returned string.
        /// </summary>
        private static string PrintFormattedXml(XDocument xdoc)
        {
            var sw = new StringWriter();
            var xws = new XmlWriterSettings() { OmitXmlDeclaration = true, Indent = true };

            using (XmlWriter xw = XmlWriter.Create(sw, xws))
            {
                xdoc.WriteTo(xw);
                xw.Flush();
                sw.Flush();
                
                return sw.ToString();
            }
        }

        #endregion

        #region From Legacy XML
        /// <summary>
        /// Parses legacy XML into models, one per configuration element under the document's first
        /// node. Because ToLegacyXml omits the declaration, that node is the AMR root of its own
        /// output. Unknown field names, unknown preprocessor types, and missing required attributes
        /// throw.
        /// </summary>
        internal static IEnumerable<FileConfig> FromLegacyXml(string legacyXml, FileConfigContextEnum context, IEnumerable<AvailableFileConfigField> availableFields, IEnumerable<Preprocessor> availablePreprocessors)
        {
            logger.Debug("Begin conversion from legacy XML to model");
            var retList = new List<FileConfig>();
            var xmlDoc = ToXmlDocument(legacyXml);

            // Rebinding the shared manager here is what makes every later "amr:" query in the
            // helpers resolve. The helpers must not be called before this line runs.
            namespaceManager = new XmlNamespaceManager(xmlDoc.NameTable);
            namespaceManager.AddNamespace("amr", "urn:amr-schema");

            // Comments, APPLN_TYPE and a top-level FIELDS are skipped. Every other child element
            // becomes a FileConfig, so a document written by ToLegacyXml yields exactly one.
            foreach (XmlNode childNode in xmlDoc.ChildNodes[0].ChildNodes)
            {
                if (childNode.GetType().FullName == "System.Xml.XmlComment")
                {
                    continue;
                }

                if ((childNode as XmlElement)?.LocalName == "APPLN_TYPE")
                {
                    continue;
                }

                if ((childNode as XmlElement)?.LocalName == "FIELDS")
                {
                    continue;
                }

                var node = (XmlElement)childNode;
                logger.Debug("Processing XML node with local name of {NodeLocalName}", node?.LocalName);
                var fileConfig = new FileConfig();
                fileConfig.Name = node.LocalName;
                fileConfig.IsSystem = false;
                // Context comes from the caller, not from the XML, since the writer does not store
                // it.
                fileConfig.FileConfigContext.FileConfigContextID = (int)context;

                var fileFormatNode = node.SelectSingleNode("amr:GENERAL/amr:FILEFORMAT", namespaceManager);
                var fileType = fileFormatNode.Attributes["FORMAT"].Value;
                FileConfigTypeEnum fileConfigType;

                // "F" maps to Fixed and "D" to Delimited. Any other letter maps to None instead of
                // failing.
                switch(fileType)
                {
                    case "F":
                        fileConfigType = FileConfigTypeEnum.Fixed;
                        break;
                    case "D":
                        fileConfigType = FileConfigTypeEnum.Delimited;
                        break;
                    default:
                        fileConfigType = FileConfigTypeEnum.None;
                        break;
                }

                fileConfig.FileConfigType = new FileConfigType(fileConfigType);
                fileConfig.Delimiter = fileFormatNode.Attributes["DELIMITER"]?.Value;

                var generalNode = node.SelectSingleNode("amr:GENERAL", namespaceManager);
                var preprocessorsNode = node.SelectSingleNode("amr:PREPROCESSORS", namespaceManager);

                // Reads only the attribute on GENERAL, not the RESEQUANCE child. When the
                // attribute is absent, IsResequence keeps its default.
                if (generalNode.Attributes["ISRESEQUANCE"] != null)
                {
                    fileConfig.IsResequence = (generalNode.Attributes["ISRESEQUANCE"].Value == "Y" ? true : false);
                }

                // LINES/NO is required. A missing element throws a NullReferenceException, and a
                // non-numeric value throws a FormatException.
                fileConfig.Lines = Convert.ToInt32(generalNode.SelectSingleNode("amr:LINES", namespaceManager).Attributes["NO"].Value);
                fileConfig.Client = generalNode.SelectSingleNode("amr:CLIENT", namespaceManager)?.Attributes["NAME"]?.Value;
                // Every parsed configuration is enabled and non-system, whatever the XML says.
                fileConfig.IsEnabled = true;

                // RecordIdLengthValue is set only when VALUE exists. VALIDVALUES is read
                // separately, so it can be set even without VALUE.
                if (generalNode.SelectSingleNode("amr:RECORDIDLENGTH", namespaceManager)?.Attributes["VALUE"]?.Value != null)
                {
                    fileConfig.RecordIdLengthValue = Convert.ToInt32(generalNode.SelectSingleNode("amr:RECORDIDLENGTH", namespaceManager).Attributes["VALUE"].Value);
                }

                fileConfig.RecordIdLengthValidValues = generalNode.SelectSingleNode("amr:RECORDIDLENGTH", namespaceManager)?.Attributes["VALIDVALUES"]?.Value;
                fileConfig.AmrFileConfig = GetAmrFileConfig(generalNode.SelectSingleNode("amr:METER_DETAILS", namespaceManager));
                fileConfig.ConfigPreprocessors = GetConfigPreprocessors(preprocessorsNode, availablePreprocessors);

                logger.Debug("Parsed top level info");
                logger.Debug("Starting parsing of sections");

                // Without a FIELDS element, root is null and RootFileConfigSection keeps whatever
                // the new FileConfig holds by default.
                var root = GetRootDetails(node.SelectSingleNode("amr:FIELDS", namespaceManager), availableFields);
                
                if(root != null)
                {
                    fileConfig.RootFileConfigSection = root;
                }

                retList.Add(fileConfig);
            }

            return retList;
        }

        /// <summary>
        /// Returns null when METER_DETAILS is missing. When it is present, DIALS and DECIMALS are
        /// required integers. ISUSED counts as true only for "Y" or "true".
        /// </summary>
        private static AmrFileConfig GetAmrFileConfig(XmlNode node)
        {
            if (node == null)
            {
                return null;
            }

            var amrConfig = new AmrFileConfig();
            amrConfig.Dials = Convert.ToInt32(node.Attributes["DIALS"].Value);
            amrConfig.Decimals = Convert.ToInt32(node.Attributes["DECIMALS"].Value);
            // IsUsed is always assigned a bool here, so a missing attribute gives false rather
            // than null.
            amrConfig.IsUsed = node.Attributes["ISUSED"]?.Value == "Y" || node.Attributes["ISUSED"]?.Value == "true";

            return amrConfig;
        }

        /// <summary>
        /// Returns null when there is no PREPROCESSORS element. Otherwise each child's TYPE must
        /// match exactly one available preprocessor Description, or Single throws.
        /// </summary>
        private static ModelCollection<ConfigPreprocessor> GetConfigPreprocessors(XmlNode node, IEnumerable<Preprocessor> availablePreprocessors)
        {
            if (node == null)
            {
                return null;
            }

            var retCollection = new ModelCollection<ConfigPreprocessor>();

            foreach (XmlNode processorNode in node.ChildNodes)
            {
                var processorDescription = processorNode.Attributes["TYPE"].Value;
                var availableProcessor = availablePreprocessors.Single(ap => ap.Description == processorDescription);

                var configProcessor = new ConfigPreprocessor();
                configProcessor.Preprocessor = availableProcessor;
                configProcessor.Seq = Convert.ToInt32(processorNode.Attributes["SEQUENCE"].Value);

                retCollection.Add(configProcessor);
            }

            return retCollection;
        }

        /// <summary>
        /// Builds the synthetic "root" section from the top FIELDS element: section-header children
        /// become child sections, and all other elements become root fields.
        /// </summary>
        private static FileConfigSection GetRootDetails(XmlNode node, IEnumerable<AvailableFileConfigField> availableFields)
        {
            if (node == null)
            {
                return null;
            }

            var retSection = new FileConfigSection();
            retSection.Name = "root";
            retSection.ChildSections = GetChildSections(node.ChildNodes, availableFields);
            retSection.FileConfigFields = GetRootFields(node.ChildNodes, availableFields);

            return retSection;
        }

        /// <summary>
        /// Returns null for a null node list, which callers take to mean keep the existing
        /// ChildSections. Only children marked SECTION_HEADER="Y" are turned into sections, and
        /// each one's own FIELDS are searched recursively for deeper sections.
        /// </summary>
        private static ModelCollection<FileConfigSection> GetChildSections(XmlNodeList nodes, IEnumerable<AvailableFileConfigField> availableFields)
        {
            if (nodes == null)
            {
                return null;
            }

            var retList = new ModelCollection<FileConfigSection>();

            foreach (var childNode in nodes)
            {
                // Ignore Comments
                if (childNode.GetType().FullName == "System.Xml.XmlComment")
                {
                    continue;
                }

                var node = (XmlElement)childNode;

                if (node.Attributes["SECTION_HEADER"]?.Value == "Y")
                {
                    var sectionDetails = GetSectionDetails(node, availableFields);

                    if (sectionDetails != null)
                    {
                        // Handle Grabbing Child Sections and assigning them to FileCOnfigSection.ChildSections
                        var childSections = GetChildSections(node.SelectSingleNode("amr:FIELDS", namespaceManager)?.ChildNodes, availableFields);

                        if(childSections != null)
                        {
                            sectionDetails.ChildSections = childSections;
                        }

                        retList.Add(sectionDetails);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Collects every non-comment child that is not a section header as a field of the root.
        /// Each one is resolved against the available fields.
        /// </summary>
        private static ModelCollection<FileConfigField> GetRootFields(XmlNodeList nodes, IEnumerable<AvailableFileConfigField> availableFields)
        {
            var retList = new ModelCollection<FileConfigField>();

            foreach (var childNode in nodes)
            {
                // Ignore Comments
                if (childNode.GetType().FullName == "System.Xml.XmlComment")
                {
                    continue;
                }

                var node = (XmlElement)childNode;

                if (node.Attributes["SECTION_HEADER"]?.Value != "Y")
                {
                    var fieldDetails = GetFieldDetails(node, availableFields);

                    if (fieldDetails != null)
                    {
                        retList.Add(fieldDetails);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Reads a section's name, tracking and direct fields. Nested sections are attached by
        /// GetChildSections, not here.
        /// </summary>
        private static FileConfigSection GetSectionDetails(XmlNode node, IEnumerable<AvailableFileConfigField> availableFields)
        {
            if (node == null)
            {
                return null;
            }

            var retSection = new FileConfigSection();

            retSection.Name = node.LocalName;
            
            // ONCHANGE wins when both attributes are present. With neither, TrackingType and
            // TrackingFieldName keep their defaults.
            if (node.Attributes["ONCHANGE"]?.Value != null)
            {
                retSection.TrackingType = new TrackingType(TrackingTypeEnum.OnChange);
                retSection.TrackingFieldName = node.Attributes["ONCHANGE"].Value;
            }
            else if (node.Attributes["BEFORECHANGE"]?.Value != null)
            {
                retSection.TrackingType = new TrackingType(TrackingTypeEnum.BeforeChange);
                retSection.TrackingFieldName = node.Attributes["BEFORECHANGE"].Value;
            }

            // A section sits inside the FIELDS of its parent, so the grandparent is the owning
            // element. A section directly under the config "ABC" gets "ABC", and one inside
            // section METER's FIELDS gets "METER".
            retSection.ParentSectionName = node.ParentNode?.ParentNode?.LocalName;
            var fieldNodes = node.SelectSingleNode("amr:FIELDS", namespaceManager)?.ChildNodes;

            foreach (var childNode in fieldNodes)
            {
                // Ignore Comments
                if (childNode.GetType().FullName == "System.Xml.XmlComment")
                {
                    continue;
                }

                var fieldNode = (XmlElement)childNode;

                // We only care about fields here, not sections
                if (fieldNode.Attributes["SECTION_HEADER"]?.Value != "Y")
                {
                    var fieldDetails = GetFieldDetails(fieldNode, availableFields);

                    if (fieldDetails != null)
                    {
                        retSection.FileConfigFields.Add(fieldDetails);
                    }
                }
            }

            return retSection;
        }

        /// <summary>
        /// Returns the replacement from the replacements table when one exists and logs the
        /// mapping. Any other name is returned unchanged.
        /// </summary>
        private static string FieldNameMapper(string nodeName)
        {
            if (replacements.ContainsKey(nodeName))
            {
                var replacementFieldName = replacements[nodeName];
                logger.Debug("Mapped {OriginalFieldName} field to be processed as {ReplacementFieldName}", nodeName, replacementFieldName);

                return replacementFieldName;
            }
            else
            {
                return nodeName;
            }
        }

        /// <summary>
        /// Builds one field from its element. The element name picks the available field after
        /// mapping, SIZE, START_POSN and END_POSN are required integers, and every other property
        /// is optional and stays null or false when absent.
        /// </summary>
        private static FileConfigField GetFieldDetails(XmlNode node, IEnumerable<AvailableFileConfigField> availableFields)
        {
            logger.Debug("Migrating XML node with localName of {XmlLocalName}", node.LocalName);
            var retField = new FileConfigField();
            retField.AvailableFileConfigField = SafeGetAvailableFileConfigField(availableFields, node.LocalName);

            var actualFieldName = node.Attributes["ACTUAL_FIELD"]?.Value;
            retField.ActualField = SafeGetAvailableFileConfigField(availableFields, actualFieldName);
            retField.IsOverride = node.Attributes["OVERRIDE"]?.Value == "Y";
            // Anything other than "Y", including "N", empty or absent, gives false, so Filler is
            // never null after reading.
            retField.Filler = node.Attributes["FILLER"]?.Value == "Y";
            retField.Export = node.Attributes["EXPORT"]?.Value;
            retField.Size = int.Parse(node.Attributes["SIZE"].Value);
            retField.StartPosition = int.Parse(node.Attributes["START_POSN"].Value);
            retField.EndPosition = int.Parse(node.Attributes["END_POSN"].Value);
            retField.DateFormat = node.Attributes["DATEFORMATE"]?.Value;
            retField.Exclude = node.Attributes["EXCLUDE"]?.Value;
            retField.EcodeType = node.Attributes["ECODE_TYPE"]?.Value;
            // "Y" or "true" gives true, and anything else, including absence, gives false.
            retField.SplitDate = node.Attributes["SPLITDATE"]?.Value == "Y" || node.Attributes["SPLITDATE"]?.Value == "true";

            retField.OverrideDataPattern = node.SelectSingleNode("amr:OVERRIDEDATA", namespaceManager)?.Attributes["PATTERN"]?.Value;
            retField.OverrideValue = node.SelectSingleNode("amr:OVERRIDEDATA", namespaceManager)?.Attributes["REPLACEVALUE"]?.Value;

            retField.PadValue = node.SelectSingleNode("amr:PADDING", namespaceManager)?.Attributes["VALUE"]?.Value;
            // Direction is assigned only when a parse result exists. Otherwise PadDirection keeps
            // its default.
            var padDirection = node.SelectSingleNode("amr:PADDING", namespaceManager)?.Attributes["DIRECTION"]?.Value?.ToPadDirectionEnum();
            if (padDirection.HasValue)
            {
                retField.PadDirection = padDirection.Value;
            }

            retField.MatchValue = node.SelectSingleNode("amr:MATCHANDREPLACE", namespaceManager)?.Attributes["MATCH"]?.Value;
            retField.MatchReplace = node.SelectSingleNode("amr:MATCHANDREPLACE", namespaceManager)?.Attributes["REPLACE"]?.Value;

            retField.TransformInputType = node.SelectSingleNode("amr:TRANSFORM", namespaceManager)?.Attributes["INPUTTYPE"]?.Value;
            retField.TransformOutputType = node.SelectSingleNode("amr:TRANSFORM", namespaceManager)?.Attributes["OUTPUTTYPE"]?.Value;
            retField.TransformOperator = node.SelectSingleNode("amr:TRANSFORM", namespaceManager)?.Attributes["TRANSFORMOPERATOR"]?.Value;
            retField.TransformOperationType = node.SelectSingleNode("amr:TRANSFORM", namespaceManager)?.Attributes["TRANSFORMOPERATIONTYPE"]?.Value;
            retField.TransformOutputFormat = node.SelectSingleNode("amr:TRANSFORM", namespaceManager)?.Attributes["OUTPUTFORMAT"]?.Value;
            retField.ExpressionBase = node.SelectSingleNode("amr:TRANSFORM/amr:EXPRESSION", namespaceManager)?.Attributes["BASE"]?.Value;
            retField.ExpressionField = node.SelectSingleNode("amr:TRANSFORM/amr:EXPRESSION", namespaceManager)?.Attributes["FIELD"]?.Value;

            retField.InvalidDataPattern = node.SelectSingleNode("amr:INVALIDDATA", namespaceManager)?.Attributes["PATTERN"]?.Value;
            retField.InvalidDataValue = node.SelectSingleNode("amr:INVALIDDATA", namespaceManager)?.Attributes["REPLACEVALUE"]?.Value;

            return retField;
        }

        /// <summary>
        /// A null name returns null, which is how an absent ACTUAL_FIELD becomes a null
        /// ActualField. A known name must match exactly one available field after mapping.
        /// </summary>
        private static AvailableFileConfigField SafeGetAvailableFileConfigField(IEnumerable<AvailableFileConfigField> availableFields, string fieldName)
        {
            if (fieldName == null)
            {
                return null;
            }

            string mappedName = FieldNameMapper(fieldName);

            try
            {
                return availableFields.Single(af => af.Name == mappedName);
            }
            catch(Exception ex)
            {
                var wrapperEx = new Exception($"AMR Migration Error: Unknown field '{mappedName}'", ex);
                logger.Error(wrapperEx);

                throw wrapperEx;
            }
        }

        /// <summary>
        /// LoadXml throws XmlException on malformed text, and this is not caught, so it reaches the
        /// caller of FromLegacyXml.
        /// </summary>
        private static XmlDocument ToXmlDocument(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);

            return doc;
        }

        #endregion
    }
}
