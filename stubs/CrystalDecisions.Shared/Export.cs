// Stand-in for the Crystal Reports runtime (CrystalDecisions.Shared): export formats and options.
namespace CrystalDecisions.Shared
{
    /// <summary>The formats a report can be exported to.</summary>
    public enum ExportFormatType
    {
        NoFormat,
        CrystalReport,
        RichText,
        WordForWindows,
        Excel,
        PortableDocFormat,
        HTML40,
        ExcelRecord,
        Text,
        CharacterSeparatedValues,
        Xml
    }

    /// <summary>Export options; the project names this type only for its toolbox bitmap.</summary>
    public class ExportOptions
    {
    }

    /// <summary>What a report server hands a cached report when it asks for its cache key.</summary>
    public class RequestContext
    {
    }

    /// <summary>The kinds of object on a report.</summary>
    public enum ReportObjectKind
    {
        BlobFieldObject
    }
}
