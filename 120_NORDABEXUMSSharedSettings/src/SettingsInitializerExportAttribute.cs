/*
 * Marks a class as a MEF export of ISettingsInitializer and, through MetadataAttribute, publishes
 * Identifier as export metadata. Construction fails unless the identifier parses as a GUID.
 */
using System;
using System.ComponentModel.Composition;
using System.Security.Cryptography;
using NORDABEX.UMS.Shared.Settings.Interfaces;

namespace NORDABEX.UMS.Shared.Settings {
  [MetadataAttribute]
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
  public class SettingsInitializerExportAttribute : ExportAttribute {

    /// <summary>
    /// Settings should define a GUID to identify themselves.
    /// </summary>
    public string Identifier { get; private set; }

    public SettingsInitializerExportAttribute(string GuidIdentifier) : base(typeof(ISettingsInitializer)) {
      EnsureGuid(GuidIdentifier);
      Identifier = GuidIdentifier;
    }

    private void EnsureGuid(string GuidIdentifier) {
      // The parsed value is discarded; new Guid throws FormatException on a malformed string or
      // ArgumentNullException on null.
      Guid TestGuid = new Guid(GuidIdentifier);
    }

  }

}
