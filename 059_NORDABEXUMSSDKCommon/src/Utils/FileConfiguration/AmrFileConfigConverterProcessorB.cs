/*
 * Converts FileConfig models to and from an XML format in the urn:UMS-Schema namespace.
 * ToLegacyXml builds a UMS/Configuration/Application tree with one Section element per child of
 * the root section, recursing through fields and nested sections, then serializes it in canonical
 * form and re-indents it. FromLegacyXml turns every Application element into a FileConfig,
 * rebuilding a synthetic root section. It resolves field mapping names against the supplied
 * available fields that allow ClientImport. The two directions differ: the writer emits only
 * Section elements plus a Length attribute, while the reader also reads Footer elements and
 * ignores Length.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;
using System.IO;
using System.Security.Cryptography.Xml;

namespace NORDABEX.UMS.SDK.Common.Utils.FileConfiguration
{
  /// <summary>
  /// Converter to the legacy AMR file importer XML.
  /// </summary>
  public static class AmrFileConfigConverterProcessorB
  {
    /// <summary>
    /// Element names are qualified with this namespace; attributes are written and read
    /// unqualified.
    /// </summary>
    internal static XNamespace Namespace = "urn:UMS-Schema";

    /// <summary>
    /// Converts an instance of <see cref="FileConfig"/> into legacy XML.
    /// </summary>
    /// <param name="fileConfig"><see cref="FileConfig"/> to be processed.</param>
    /// <returns>Legacy AMR file importer XML.</returns>
    internal static string ToLegacyXml(FileConfig fileConfig)
    {
      var xsiNamespace = XNamespace.Get("http://www.w3.org/2001/XMLSchema-instance");
      // Used only as the text of xsi:schemaLocation, which holds a namespace followed by a space
      // and a schema file name.
      var schemaNamespace = XNamespace.Get("urn:UMS-Schema UMSFileOperations.xsd");

      // UMS
      var umsElement = new XElement(Namespace + "UMS",
        new XAttribute(XNamespace.Xmlns + "xsi", xsiNamespace),
        new XAttribute(XNamespace.Xmlns + "ums", Namespace),
        new XAttribute(xsiNamespace + "schemaLocation", schemaNamespace));

      // Configuration
      var configurationElement = new XElement(Namespace + "Configuration");

      // Application
      var applicationFormat = fileConfig.FileConfigType.ToEnum() == FileConfigTypeEnum.Fixed ? "FixedWidth" : "Delimited";

      var applicationElement = new XElement(Namespace + "Application",
        new XAttribute("Name", fileConfig.Name),
        new XAttribute("Format", applicationFormat),
        new XAttribute("Direction", "Import"));

      // The root section itself is not written; only its children become top-level Section
      // elements, which matches the synthetic root that GetFileConfig creates on reading.
      foreach (var s in fileConfig.RootFileConfigSection.ChildSections)
      {
        var sectionElement = GetSectionXml(s, fileConfig.FileConfigType.ToEnum());

        applicationElement.Add(sectionElement);
      }

      configurationElement.Add(applicationElement);
      umsElement.Add(configurationElement);

      // Canonicalization (C14N) drops the XML declaration, so the declaration given here does not
      // survive into the returned text.
      return new XDocument(new XDeclaration("1.0", "utf-8", "yes"), umsElement).ToStringCanonical();
    }

    internal static IEnumerable<FileConfig> FromLegacyXml(string legacyXml, FileConfigContextEnum context, IEnumerable<AvailableFileConfigField> availableFields, IEnumerable<Preprocessor> availablePreprocessors)
    {
      var fileConfigs = new List<FileConfig>();
      var xDoc = XDocument.Parse(legacyXml);

      // Descendants finds Application elements at any depth, producing one FileConfig each in
      // document order. Malformed input makes XDocument.Parse throw XmlException.
      foreach (var xApplication in xDoc.Descendants(Namespace + "Application"))
      {
        var fc = GetFileConfig(xApplication, availableFields);
        fileConfigs.Add(fc);
      }

      return fileConfigs;
    }

    private static FileConfig GetFileConfig(XElement applicationElement, IEnumerable<AvailableFileConfigField> availableFields)
    {
      var fileConfig = new FileConfig();

      // Name and Format are required: if either attribute is missing, .Value throws
      // NullReferenceException.
      fileConfig.Name = applicationElement.Attribute("Name").Value;
      fileConfig.IsEnabled = true;

      var fileConfigTypeVal = applicationElement.Attribute("Format").Value;

      // Matching is case-sensitive, and any other text becomes None.
      if (fileConfigTypeVal == "FixedWidth")
      {
        fileConfig.FileConfigType = new FileConfigType(FileConfigTypeEnum.Fixed);
      }
      else if (fileConfigTypeVal == "Delimited")
      {
        fileConfig.FileConfigType = new FileConfigType(FileConfigTypeEnum.Delimited);
      }
      else
      {
        fileConfig.FileConfigType = new FileConfigType(FileConfigTypeEnum.None);
      }

      // Convert.ToBoolean returns false for a missing attribute, parses True or False in any case,
      // and throws FormatException for other text.
      fileConfig.AlwaysUseCarriageReturn = Convert.ToBoolean(applicationElement.Attribute("AlwaysUseCarriageReturn")?.Value);
      fileConfig.AutoFillMissingRange = Convert.ToBoolean(applicationElement.Attribute("AutoFillMissingRange")?.Value);

      fileConfig.AmrFileConfig = null;
      // The synthetic root has no tracking and holds the top-level sections and footers read from
      // the Application element.
      fileConfig.RootFileConfigSection = new FileConfigSection
      {
        Name = "Root",
        TrackingType = new TrackingType(TrackingTypeEnum.None)
      };
      fileConfig.RootFileConfigSection.ChildSections = GetSections(applicationElement, availableFields);
      // The context is always ClientImport, whatever the XML contains.
      fileConfig.FileConfigContext = new FileConfigContext(FileConfigContextEnum.ClientImport);

      return fileConfig;
    }

    private static ModelCollection<FileConfigSection> GetSections(XElement currentElement, IEnumerable<AvailableFileConfigField> availableFields)
    {
      var fileConfigSections = new ModelCollection<FileConfigSection>();

      // All Section children are added before all Footer children. For example, Section A, Footer
      // F, Section B reads back as A, B, F.
      foreach (var sectionElement in currentElement.Elements(Namespace + "Section"))
      {
        var fileConfigSection = GetSection(sectionElement, availableFields);
        fileConfigSections.Add(fileConfigSection);
      }

      foreach (var footerElement in currentElement.Elements(Namespace + "Footer"))
      {
        var fileConfigSection = GetFooter(footerElement, availableFields);
        fileConfigSections.Add(fileConfigSection);
      }

      return fileConfigSections;
    }

    private static FileConfigSection GetSection(XElement sectionElement, IEnumerable<AvailableFileConfigField> availableFields)
    {
      var section = new FileConfigSection();

      // Name, MappingName and TrackingField are required; a missing one throws
      // NullReferenceException.
      section.Name = sectionElement.Attribute("Name").Value;
      section.MappingName = sectionElement.Attribute("MappingName").Value;
      section.TrackingFieldName = sectionElement.Attribute("TrackingField").Value;

      // A missing or unrecognised TrackingType, compared case-sensitively, reads as None.
      switch (sectionElement.Attribute("TrackingType")?.Value)
      {
        case "OnStart":
          section.TrackingType = new TrackingType(TrackingTypeEnum.OnStart);
          break;

        case "OnChange":
          section.TrackingType = new TrackingType(TrackingTypeEnum.OnChange);
          break;

        case "None":
        default:
          section.TrackingType = new TrackingType(TrackingTypeEnum.None);
          break;
      }

      section.FileConfigFields = GetFields(sectionElement, availableFields);
      // Recursion picks up nested Section and Footer elements, so a section's children can include
      // footers.
      section.ChildSections = GetSections(sectionElement, availableFields);

      return section;
    }

    /// <summary>
    /// Footers always get OnChange tracking, regardless of any TrackingType attribute on the
    /// element.
    /// </summary>
    private static FileConfigSection GetFooter(XElement footerElement, IEnumerable<AvailableFileConfigField> availableFields)
    {
      var section = new FileConfigSection
      {
        Name = footerElement.Attribute("Name").Value,
        MappingName = footerElement.Attribute("MappingName").Value,
        TrackingFieldName = footerElement.Attribute("TrackingField").Value,
        TrackingType = new TrackingType(TrackingTypeEnum.OnChange),
        FileConfigFields = GetFields(footerElement, availableFields),
        ChildSections = GetSections(footerElement, availableFields)
      };

      return section;
    }

    private static ModelCollection<FileConfigField> GetFields(XElement currentElement, IEnumerable<AvailableFileConfigField> availableFields)
    {
      var fileConfigFields = new ModelCollection<FileConfigField>();

      // Only direct Field children are read; fields of nested sections belong to those sections.
      foreach (var fieldElement in currentElement.Elements(Namespace + "Field"))
      {
        var fileConfigSection = GetField(fieldElement, availableFields);
        fileConfigFields.Add(fileConfigSection);
      }

      return fileConfigFields;
    }

    private static FileConfigField GetField(XElement fieldElement, IEnumerable<AvailableFileConfigField> availableFields)
    {
      var field = new FileConfigField();

      var mappingName = fieldElement.Attribute("MappingName")?.Value;

      if (!string.IsNullOrWhiteSpace(mappingName))
      {
        // Single throws InvalidOperationException unless exactly one ClientImport-capable field
        // matches the name case-insensitively. A blank or missing MappingName leaves
        // AvailableFileConfigField as the constructor set it.
        field.AvailableFileConfigField = availableFields
          .Where(af => af.FileConfigContexts.Any(c => c.ToEnum() == FileConfigContextEnum.ClientImport))
          .Single(af => af.Name.Equals(mappingName, StringComparison.OrdinalIgnoreCase));
      }

      // DataType is required. Its text is matched case-sensitively, and unknown values become
      // None.
      var dataType = fieldElement.Attribute("DataType").Value;
      switch (dataType)
      {
        case "String":
          field.DataType = new DataType(DataTypeEnum.String);
          break;

        case "Integer":
          field.DataType = new DataType(DataTypeEnum.Integer);
          break;

        case "Decimal":
          field.DataType = new DataType(DataTypeEnum.Decimal);
          break;

        case "DateTime":
          field.DataType = new DataType(DataTypeEnum.DateTime);
          break;

        case "Currency":
          field.DataType = new DataType(DataTypeEnum.Currency);
          break;

        case "Boolean":
          field.DataType = new DataType(DataTypeEnum.Boolean);
          break;

        case "None":
        default:
          field.DataType = new DataType(DataTypeEnum.None);
          break;
      }

      // StartPosition is required, but Convert.ToInt32 turns a missing Size into 0. Non-numeric
      // text throws FormatException.
      field.StartPosition = Convert.ToInt32(fieldElement.Attribute("StartPosition").Value);
      field.Size = Convert.ToInt32(fieldElement.Attribute("Size")?.Value);
      // The end position is inclusive: start 10 and size 5 give 14, while a missing size gives
      // start minus one, here 9.
      field.EndPosition = field.StartPosition + field.Size - 1;
      field.IsTrackingField = Convert.ToBoolean(fieldElement.Attribute("IsTrackingField")?.Value);
      field.IsOverride = Convert.ToBoolean(fieldElement.Attribute("IsOverride")?.Value);
      field.QuoteString = Convert.ToBoolean(fieldElement.Attribute("QuoteString")?.Value);
      field.Formatter = fieldElement.Attribute("Formatter")?.Value;

      var cryptoProviderVal = fieldElement.Attribute("CryptoProvider")?.Value;

      // The legacy names Encrypt and Decrypt map to the Nordabex providers; anything else,
      // including absence, means None.
      switch (cryptoProviderVal)
      {
        case "Encrypt":
          field.CryptoProvider = new CryptoProvider(CryptoProviderEnum.Encrypt);
          break;

        case "Decrypt":
          field.CryptoProvider = new CryptoProvider(CryptoProviderEnum.Decrypt);
          break;

        case "None":
        default:
          field.CryptoProvider = new CryptoProvider(CryptoProviderEnum.None);
          break;
      }

      // An Override child forces IsOverride on, even when the attribute is false or absent.
      var overrideElement = fieldElement.Element(Namespace + "Override");

      if (overrideElement != null)
      {
        field.IsOverride = true;
        field.OverrideDataPattern = overrideElement.Attribute("Pattern")?.Value;
        field.OverrideValue = overrideElement.Attribute("ReplaceValue")?.Value;
      }

      var paddingElement = fieldElement.Element(Namespace + "Padding");

      if (paddingElement != null)
      {
        var padDirectionVal = paddingElement.Attribute("Direction")?.Value;

        // Custom and None both map to None. Any other value, including a missing Direction, leaves
        // PadDirection at its default, yet PadValue is still read.
        switch (padDirectionVal)
        {
          case "Left":
            field.PadDirection = PadDirectionEnum.Left;
            break;

          case "Right":
            field.PadDirection = PadDirectionEnum.Right;
            break;

          case "Custom":
          case "None":
            field.PadDirection = PadDirectionEnum.None;
            break;

          default:
            break;
        }

        field.PadValue = paddingElement.Attribute("Value")?.Value;
      }

      return field;
    }

    private static XElement GetSectionXml(FileConfigSection section, FileConfigTypeEnum type)
    {
      // For example, fields of sizes 10, 5 and 3 give 18 for fixed width but 3 for delimited.
      var length = GetSectionLength(type, section);
      var sectionElement = new XElement(Namespace + "Section",
        new XAttribute("Name", section.Name),
        new XAttribute("MappingName", section.MappingName),
        new XAttribute("Length", length),
        new XAttribute("TrackingField", section.TrackingFieldName),
        new XAttribute("TrackingType", section.TrackingType.Name));

      // Fields are written before child sections, and child sections recurse with the same file
      // type.
      foreach (var field in section.FileConfigFields)
      {
        var fieldElement = GetFieldXml(field);
        sectionElement.Add(fieldElement);
      }

      foreach (var child in section.ChildSections)
      {
        var childElement = GetSectionXml(child, type);
        sectionElement.Add(childElement);
      }

      return sectionElement;
    }

    private static XElement GetFieldXml(FileConfigField field)
    {
      // Every field must have an AvailableFileConfigField, whose Name fills both Name and
      // MappingName. DataType.Name must match one of the texts the reader's switch accepts.
      var fieldElement = new XElement(Namespace + "Field",
          new XAttribute("Name", field.AvailableFileConfigField.Name),
          new XAttribute("MappingName", field.AvailableFileConfigField.Name),
          new XAttribute("StartPosition", field.StartPosition),
          new XAttribute("Size", field.Size),
          new XAttribute("DataType", field.DataType.Name),
          new XAttribute("IsOverride", field.IsOverride));

      // IsTrackingField and QuoteString are written only when true; the reader treats their
      // absence as false.
      if (field.IsTrackingField.GetValueOrDefault())
      {
        fieldElement.Add(new XAttribute("IsTrackingField", true));
      }

      if (!string.IsNullOrWhiteSpace(field.Formatter))
      {
        fieldElement.Add(new XAttribute("Formatter", field.Formatter));
      }

      if (field.QuoteString == true)
      {
        fieldElement.Add(new XAttribute("QuoteString", true));
      }

      // Written with the names that the reader maps back to the providers.
      if (field.CryptoProvider?.CryptoProviderID == (int)CryptoProviderEnum.Encrypt)
      {
        fieldElement.Add(new XAttribute("CryptoProvider", "Encrypt"));
      }
      else if (field.CryptoProvider?.CryptoProviderID == (int)CryptoProviderEnum.Decrypt)
      {
        fieldElement.Add(new XAttribute("CryptoProvider", "Decrypt"));
      }

      // Null pattern and replacement are written as empty strings, so they read back as empty
      // strings rather than null.
      if (field.IsOverride)
      {
        fieldElement.Add(new XElement(
          Namespace + "Override",
          new XAttribute("Pattern", field.OverrideDataPattern ?? string.Empty),
          new XAttribute("ReplaceValue", field.OverrideValue ?? string.Empty)));
      }

      // Padding is omitted for None. Left and Right come from the enum's ToString and match the
      // reader's cases.
      if (field.PadDirection != PadDirectionEnum.None)
      {
        fieldElement.Add(new XElement(
          Namespace + "Padding",
          new XAttribute("Direction", field.PadDirection.ToString()),
          new XAttribute("Value", field.PadValue ?? string.Empty)));
      }

      return fieldElement;
    }

    private static int GetSectionLength(FileConfigTypeEnum type, FileConfigSection section)
    {
      // Only Delimited counts fields; Fixed and None both sum the field sizes.
      if (type == FileConfigTypeEnum.Delimited)
      {
        return section.FileConfigFields.Count;
      }

      return section.FileConfigFields.Sum(f => f.Size);
    }

    private static string WriteToString(XDocument doc)
    {
      // Indents elements and puts each attribute on its own line.
      var settings = new XmlWriterSettings
      {
        Indent = true,
        NewLineOnAttributes = true
      };

      // To write the generated XML to string.
      using (var strWriter = new StringWriter())
      {
        using (var xmlWriter = XmlWriter.Create(strWriter, settings))
        {
          doc.WriteTo(xmlWriter);
          strWriter.Flush();
          // The XmlWriter flush pushes its buffered output into strWriter, so it must come before
          // the string is taken inside the using block.
          xmlWriter.Flush();

          return strWriter.ToString();
        }
      }
    }

    /// <summary>
    /// Serializes an <see cref="XDocument"/> into its canonical XML string, i.e. the same input will
    /// always produce the same output. Effectively, sorts the XML attributes.
    /// </summary>
    /// <param name="doc">Document to be serialized.</param>
    /// <returns>Canonical XML string.</returns>
    private static string ToStringCanonical(this XDocument doc)
    {
      // The transform takes an XmlDocument, so the XDocument is converted first. The transform
      // then orders attributes and namespace declarations to a fixed canonical order.
      var xmlDocument = doc.ToXmlDocument();
      var transform = new XmlDsigC14NTransform();
      transform.LoadInput(xmlDocument);

      // The canonical output arrives as a stream, which is read as text and parsed again so
      // WriteToString can apply its formatting.
      using (var ms = (MemoryStream)transform.GetOutput())
      {
        var xml = new StreamReader(ms).ReadToEnd();
        var xDoc = XDocument.Parse(xml);
        return WriteToString(xDoc);   // Remove attribute sorting from earlier step. The data result is still sorted, but looks nicer without the attributes being placed on single lines. 
      }
    }

    /// <summary>
    /// Streams the XDocument through its reader into a new XmlDocument.
    /// </summary>
    public static XmlDocument ToXmlDocument(this XDocument xDocument)
    {
      var xmlDocument = new XmlDocument();
      using (var xmlReader = xDocument.CreateReader())
      {
        xmlDocument.Load(xmlReader);
      }
      return xmlDocument;
    }
  }
}
