using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NORDABEX.UMS.Shared.Models.FileConfiguration;

namespace NORDABEX.UMS.SDK.Common.Utils.FileConfiguration
{
    /// <summary>
    /// For translating between AMR file config objects and xml strings.
    /// </summary>
    public static class AmrFileConfigConverter
    {
        /// <summary>
        /// Converts the FileConfig to its equivalent legacy xml string.
        /// </summary>
        /// <param name="fileConfig">The FileConfig (describes the file configuration).</param>
        /// <returns>The string XML expected by UOD/E1</returns>
        public static string ToLegacyXml(FileConfig fileConfig)
        {
            // Unit and Export share processor A and only Import goes to processor B, so a new
            // context value must be added to both switches here.
            var context = fileConfig.FileConfigContext.ToEnum();
            switch (context)
            {
                case FileConfigContextEnum.Unit:
                case FileConfigContextEnum.Export:
                    return AmrFileConfigConverterProcessorA.ToLegacyXml(fileConfig);
                case FileConfigContextEnum.Import:
                    return AmrFileConfigConverterProcessorB.ToLegacyXml(fileConfig);
            }
            // Reached only for a context outside Unit, Export and Import, since every listed case
            // returns.
            throw new Exception("Unknown context");
        }

        /// <summary>
        /// Converts a Legacy Xml string to its equivalent FileConfig object, given additional objects used.
        /// </summary>
        /// <param name="legacyXml">The XML string expected by UOD/E1.</param>
        /// <param name="context">The context.</param>
        /// <param name="availableFields">The fields that can be output or parsed. (Available in DB.)</param>
        /// <param name="availablePreprocessors">The available preprocessors. (Available in DB.)</param>
        /// <returns>
        /// The FileConfig object.
        /// </returns>
        /// <exception cref="System.Exception">Unknown context</exception>
        public static IEnumerable<FileConfig> FromLegacyXml(
            string legacyXml,
            FileConfigContextEnum context,
            IEnumerable<AvailableFileConfigField> availableFields,
            IEnumerable<Preprocessor> availablePreprocessors
        )
        {
            // Unlike ToLegacyXml, the context comes from the caller rather than the object, so a
            // wrong context sends the XML to the wrong processor.
            switch (context)
            {
                case FileConfigContextEnum.Unit:
                case FileConfigContextEnum.Export:
                    return AmrFileConfigConverterProcessorA.FromLegacyXml(legacyXml, context, availableFields, availablePreprocessors);
                case FileConfigContextEnum.Import:
                    return AmrFileConfigConverterProcessorB.FromLegacyXml(legacyXml, context, availableFields, availablePreprocessors);
            }
            throw new Exception("Unknown context");
        }
        
        /// <summary>
        /// Guesses the import context from file contents.
        /// 
        /// NOTE: Guesses the context of un-converted XML! Intended for XML strings copied directly from Reads.config.
        /// </summary>
        /// <param name="legacyXml">The legacy xml.</param>
        /// <returns>The import context</returns>
        public static FileConfigContextEnum GetAmrImportContextFromFileContents(string legacyXml)
        {
            try
            {
                var document = XDocument.Parse(legacyXml);
                var ns = AmrFileConfigConverterProcessorB.Namespace;
                // Only an Application element with Name "NSIGHT" in the processor B namespace
                // marks an import. If any Application element lacks a Name attribute, Value throws
                // and the catch returns Export.
                var isUnknown = document.Descendants(ns + "Application").Any(e => e.Attribute("Name").Value == "NSIGHT");

                // The guess never returns Unit; any XML without the NSIGHT marker is treated as
                // Export.
                return isUnknown ? FileConfigContextEnum.Import : FileConfigContextEnum.Export;
            }
            catch
            {
                // Malformed or null XML falls back to Export rather than failing, so callers can't
                // tell unparseable input from a genuine non-NSIGHT layout.
                return FileConfigContextEnum.Export;
            }
        }
    }
}
