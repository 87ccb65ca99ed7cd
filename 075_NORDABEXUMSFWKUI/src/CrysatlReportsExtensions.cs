/*
 * Translates System.Drawing.Printing settings and the application's own export format enum into
 * the matching Crystal Reports enums, and checks whether a WinForms form is still usable. The
 * duplex, paper size, paper source and orientation converters are plain switch maps, and each has
 * a fallback value for anything it does not list. CreatePrintReportOptions chains the duplex,
 * paper size and paper source converters to fill a Crystal PrintReportOptions from a
 * PrintDocument. No state is kept between calls, so the methods can be called in any order.
 */
namespace NORDABEX.UMS.FWK.UI
{
    using CrystalDecisions.ReportAppServer.Controllers;
    using CrystalDecisions.ReportAppServer.ReportDefModel;
    using CrystalDecisions.Shared;
    using System;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Extension methods for Crystal reports
    /// </summary>
    public static class CrysatlReportsExtensions
    {
        /// <summary>
        /// Converts the specified Printing.Duplex object to an equivalent CrPrinterDuplexEnum
        /// </summary>
        /// <param name="d">Printing.Duplex object to be converted</param>
        /// <returns>The corresponding CrPrinterDuplexEnum object</returns>
        public static CrPrinterDuplexEnum ToCrPrinterDuplexEnum(this Duplex d)
        {
            // Any Duplex value without a case, which is Duplex.Default or an out-of-range cast
            // value, falls through to crPrinterDuplexDefault.
            switch (d)
            {
                case Duplex.Horizontal:
                    return CrPrinterDuplexEnum.crPrinterDuplexHorizontal;
                // Simplex means one-sided printing, so it becomes duplex off rather than the
                // Crystal default setting.
                case Duplex.Simplex:
                    return CrPrinterDuplexEnum.crPrinterDuplexOff;
                case Duplex.Vertical:
                    return CrPrinterDuplexEnum.crPrinterDuplexVertical;
                default:
                    return CrPrinterDuplexEnum.crPrinterDuplexDefault;
            }
        }

        /// <summary>
        /// Converts the specified PaperKind to an equivalent CrPaperSizeEnum
        /// </summary>
        /// <param name="paper">PaperKind object to be converted</param>
        /// <returns>The corresponding CrPaperSizeEnum object</returns>
        public static CrPaperSizeEnum ToCrPaperSizeEnum(this PaperKind paper)
        {
            // Some PaperKind values share one Crystal size: for example, IsoB4 and B4 both give
            // crPaperSizeB4. Any kind without a case, such as A6 or JapanesePostcard, returns
            // crPaperSizeDefault instead of throwing.
            switch (paper)
            {
                case PaperKind.A2:
                    return CrPaperSizeEnum.crPaperSizeA3;
                case PaperKind.A3:
                    return CrPaperSizeEnum.crPaperSizeA3;
                case PaperKind.A3Transverse:
                    return CrPaperSizeEnum.crPaperSizeA3;
                case PaperKind.A4:
                    return CrPaperSizeEnum.crPaperSizeA4;
                case PaperKind.A4Small:
                    return CrPaperSizeEnum.crPaperSizeA4Small;
                case PaperKind.A5:
                    return CrPaperSizeEnum.crPaperSizeA5;
                case PaperKind.B4:
                    return CrPaperSizeEnum.crPaperSizeB4;
                case PaperKind.B4Envelope:
                    return CrPaperSizeEnum.crPaperSizeEnvB4;
                case PaperKind.B5:
                    return CrPaperSizeEnum.crPaperSizeB5;
                case PaperKind.B5Envelope:
                    return CrPaperSizeEnum.crPaperSizeEnvB5;
                case PaperKind.B6Envelope:
                    return CrPaperSizeEnum.crPaperSizeEnvB6;
                case PaperKind.Letter:
                    return CrPaperSizeEnum.crPaperSizeLetter;
                case PaperKind.LetterSmall:
                    return CrPaperSizeEnum.crPaperSizeLetterSmall;
                case PaperKind.C65Envelope:
                    return CrPaperSizeEnum.crPaperSizeEnvC65;
                case PaperKind.C6Envelope:
                    return CrPaperSizeEnum.crPaperSizeEnvC6;
                case PaperKind.C5Envelope:
                    return CrPaperSizeEnum.crPaperSizeEnvC5;
                case PaperKind.C4Envelope:
                    return CrPaperSizeEnum.crPaperSizeC4;
                case PaperKind.C3Envelope:
                    return CrPaperSizeEnum.crPaperSizeC3;
                case PaperKind.CSheet:
                    return CrPaperSizeEnum.crPaperSizeCSheet;
                // Custom carries no fixed dimensions, so it becomes crPaperSizeUndefined rather
                // than the default size.
                case PaperKind.Custom:
                    return CrPaperSizeEnum.crPaperSizeUndefined;
                case PaperKind.DLEnvelope:
                    return CrPaperSizeEnum.crPaperSizeEnvDL;
                case PaperKind.DSheet:
                    return CrPaperSizeEnum.crPaperSizeDSheet;
                case PaperKind.ESheet:
                    return CrPaperSizeEnum.crPaperSizeESheet;
                case PaperKind.Executive:
                    return CrPaperSizeEnum.crPaperSizeExecutive;
                case PaperKind.Folio:
                    return CrPaperSizeEnum.crPaperSizeFolio;
                case PaperKind.GermanLegalFanfold:
                    return CrPaperSizeEnum.crPaperSizeGermanLegualFanfold;
                case PaperKind.GermanStandardFanfold:
                    return CrPaperSizeEnum.crPaperSizeGermanStdFanfold;
                case PaperKind.InviteEnvelope:
                    return CrPaperSizeEnum.crPaperSizeEnvPersonal;
                case PaperKind.IsoB4:
                    return CrPaperSizeEnum.crPaperSizeB4;
                case PaperKind.ItalyEnvelope:
                    return CrPaperSizeEnum.crPaperSizeEnvItaly;
                case PaperKind.Ledger:
                    return CrPaperSizeEnum.crPaperSizeLedger;
                case PaperKind.Legal:
                    return CrPaperSizeEnum.crPaperSizeLegal;
                case PaperKind.MonarchEnvelope:
                    return CrPaperSizeEnum.crPaperSizeEnvMonarch;
                case PaperKind.Note:
                    return CrPaperSizeEnum.crPaperSizeNote;
                case PaperKind.Number10Envelope:
                    return CrPaperSizeEnum.crPaperSizeEnv10;
                case PaperKind.Number11Envelope:
                    return CrPaperSizeEnum.crPaperSizeEnv11;
                case PaperKind.Number12Envelope:
                    return CrPaperSizeEnum.crPaperSizeEnv12;
                case PaperKind.Number14Envelope:
                    return CrPaperSizeEnum.crPaperSizeEnv14;
                case PaperKind.Number9Envelope:
                    return CrPaperSizeEnum.crPaperSizeEnv9;
                case PaperKind.PersonalEnvelope:
                    return CrPaperSizeEnum.crPaperSizeEnvPersonal;
                case PaperKind.Quarto:
                    return CrPaperSizeEnum.crPaperSizeQuarto;
                case PaperKind.Standard10x14:
                    return CrPaperSizeEnum.crPaperSize10x14;
                case PaperKind.Standard11x17:
                    return CrPaperSizeEnum.crPaperSize11x17;
                // Statement maps to the statement size.
                case PaperKind.Statement:
                    return CrPaperSizeEnum.crPaperSizeStatement;
                case PaperKind.Tabloid:
                    return CrPaperSizeEnum.crPaperSizeTabloid;
                case PaperKind.USStandardFanfold:
                    return CrPaperSizeEnum.crPaperSizeUSStdFanfold;
                default:
                    return CrPaperSizeEnum.crPaperSizeDefault;
            }
        }

        /// <summary>
        /// Converts the specified PaperSource object to an equivalent CrPaperSourceEnum
        /// </summary>
        /// <param name="source">PaperSource object to be converted</param>
        /// <returns>The corresponding CrPaperSourceEnum object</returns>
        public static CrPaperSourceEnum ToCrPaperSourceEnum(this PaperSource source)
        {
            // Only source.Kind is read, so the tray's name and RawKind are ignored here, and a
            // null source throws NullReferenceException. Custom, Manual and ManualFeed all give
            // crPaperSourceManual. Kinds without a case fall back to crPaperSourceAuto, the same
            // result as AutomaticFeed.
            switch (source.Kind)
            {
                case PaperSourceKind.AutomaticFeed:
                    return CrPaperSourceEnum.crPaperSourceAuto;
                case PaperSourceKind.Cassette:
                    return CrPaperSourceEnum.crPaperSourceCassette;
                case PaperSourceKind.Custom:
                    return CrPaperSourceEnum.crPaperSourceManual;
                case PaperSourceKind.Envelope:
                    return CrPaperSourceEnum.crPaperSourceEnvelope;
                case PaperSourceKind.FormSource:
                    return CrPaperSourceEnum.crPaperSourceFormSource;
                case PaperSourceKind.LargeCapacity:
                    return CrPaperSourceEnum.crPaperSourceLargeCapacity;
                case PaperSourceKind.LargeFormat:
                    return CrPaperSourceEnum.crPaperSourceLargeFormat;
                case PaperSourceKind.Lower:
                    return CrPaperSourceEnum.crPaperSourceLower;
                case PaperSourceKind.Manual:
                    return CrPaperSourceEnum.crPaperSourceManual;
                case PaperSourceKind.ManualFeed:
                    return CrPaperSourceEnum.crPaperSourceManual;
                case PaperSourceKind.Middle:
                    return CrPaperSourceEnum.crPaperSourceMiddle;
                case PaperSourceKind.SmallFormat:
                    return CrPaperSourceEnum.crPaperSourceSmallFormat;
                case PaperSourceKind.TractorFeed:
                    return CrPaperSourceEnum.crPaperSourceTractor;
                case PaperSourceKind.Upper:
                    return CrPaperSourceEnum.crPaperSourceUpper;
                default:
                    return CrPaperSourceEnum.crPaperSourceAuto;
            }
        }

        /// <summary>
        /// Converts the specified PageSettings object to an equivalent CrPaperOrientationEnum
        /// </summary>
        /// <param name="page">PageSettings object to be converted</param>
        /// <returns>The corresponding CrPaperOrientationEnum object</returns>
        public static CrPaperOrientationEnum ToCrPaperOrientationEnum(this PageSettings page)
        {
            // Only the Landscape flag decides the result, and a null page throws
            // NullReferenceException here.
            if (!page.Landscape)
            {
                return CrPaperOrientationEnum.crPaperOrientationPortrait;
            }

            return CrPaperOrientationEnum.crPaperOrientationLandscape;
        }

        /// <summary>
        /// Checks if form is created
        /// </summary>
        /// <param name="f">Form to check</param>
        /// <returns>Return true if form exists, else returns false</returns>
        public static bool IsAlive(this Form f)
        {
            // Created stays false until the control's handle exists, and IsDisposed becomes true
            // after Dispose. A true result therefore means the form has been created and not yet
            // torn down. The null check lets the extension be called on a null reference and
            // return false instead of throwing.
            return (f != null && f.Created && !f.IsDisposed);
        }

        /// <summary>
        /// Creates a new Crystal print report options object from the specified printdocument object
        /// </summary>
        /// <param name="printDoc">PrintDocument object from which to create the print report options.</param>
        /// <returns>A print report options object filled with values from the specified printDocument</returns>
        public static PrintReportOptions CreatePrintReportOptions(this PrintDocument printDoc)
        {
            // Printer-wide options (duplex, page range, copies, collation and printer name) come
            // from PrinterSettings. Paper size and paper source come from DefaultPageSettings, so
            // per-page settings changed elsewhere are not reflected in the result.
            PrinterSettings ps = printDoc.PrinterSettings;
            PageSettings def = printDoc.DefaultPageSettings;
            // Any option not assigned below keeps whatever value the new options object starts
            // with.
            PrintReportOptions opt = new PrintReportOptionsClass();

            // Duplex is only copied when the printer reports duplex support. On a printer without
            // it, PrinterDuplex keeps its initial value instead of receiving a setting the device
            // cannot honour.
            if (ps.CanDuplex)
                opt.PrinterDuplex = ps.Duplex.ToCrPrinterDuplexEnum();

            // DefaultPageSettings.PaperSize is read through its Kind, so a custom paper size
            // reaches Crystal as crPaperSizeUndefined and its width and height are not passed on.
            opt.PaperSize = def.PaperSize.Kind.ToCrPaperSizeEnum();
            // A page range is added only when the user picked specific pages. For AllPages,
            // Selection or CurrentPage no range is added. For example, FromPage 3 and ToPage 5 add
            // the single range 3 to 5.
            if (ps.PrintRange == PrintRange.SomePages)
                opt.AddPrinterPageRange(ps.FromPage, ps.ToPage);

            // DocumentName becomes the job title shown for the job in the printer queue.
            opt.JobTitle = printDoc.DocumentName;
            // A Custom source has no Crystal enum equivalent, so its RawKind, the driver's own
            // tray number, is passed as a bin instead. Because of this, the Custom case of
            // ToCrPaperSourceEnum is never reached from here. Convert.ToInt16 throws
            // OverflowException if RawKind is above 32767.
            if (def.PaperSource.Kind == PaperSourceKind.Custom)
            {
                opt.Bin = Convert.ToInt16(def.PaperSource.RawKind);
            }
            else
            {
                // Every non-custom source goes through the enum converter, so a tray kind it does
                // not list ends up as crPaperSourceAuto.
                opt.PaperSource = def.PaperSource.ToCrPaperSourceEnum();
            }

            // Collation and copy count are copied unchanged. Collation only changes the output
            // when Copies is greater than one.
            opt.Collated = ps.Collate;
            opt.NumberOfCopies = ps.Copies;
            // The printer name is copied as well, so the job goes to the printer held in
            // PrinterSettings rather than to whatever printer the report itself names.
            opt.PrinterName = ps.PrinterName;

            return opt;
        }

        /// <summary>
        /// Converts the specified UMS exporting format to an equivalent crystal format
        /// </summary>
        /// <param name="umsFormat">The exporting format of Ums format</param>
        /// <returns>Returns the equivalent crystal format</returns>
        public static ExportFormatType ToCrExportFormat(this ControlEnumerations.ExportFormat umsFormat)
        {
            // Each listed export choice maps to exactly one Crystal ExportFormatType. For example,
            // PDF gives PortableDocFormat and HTML4 gives HTML40.
            switch (umsFormat)
            {
                case ControlEnumerations.ExportFormat.CrystalReport:
                    return ExportFormatType.CrystalReport;
                case ControlEnumerations.ExportFormat.PDF:
                    return ExportFormatType.PortableDocFormat;
                case ControlEnumerations.ExportFormat.MSExcel:
                    return ExportFormatType.Excel;
                case ControlEnumerations.ExportFormat.ExcelRecord:
                    return ExportFormatType.ExcelRecord;
                case ControlEnumerations.ExportFormat.MSWord:
                    return ExportFormatType.WordForWindows;
                case ControlEnumerations.ExportFormat.RTF:
                    return ExportFormatType.RichText;
                case ControlEnumerations.ExportFormat.Text:
                    return ExportFormatType.Text;
                case ControlEnumerations.ExportFormat.HTML4:
                    return ExportFormatType.HTML40;
                case ControlEnumerations.ExportFormat.XML:
                    return ExportFormatType.Xml;
                case ControlEnumerations.ExportFormat.CSV:
                    return ExportFormatType.CharacterSeparatedValues;
                // Any ExportFormat value without a case returns NoFormat rather than throwing, so
                // a caller has to check for NoFormat before trying to export.
                default:
                    return ExportFormatType.NoFormat;
            }
        }
    }
}
