// Stand-in for the Crystal Reports runtime (CrystalDecisions.Shared): print settings of a report and the
// conversions between them and System.Drawing.Printing.
using System.Drawing.Printing;

namespace CrystalDecisions.Shared
{
    public enum PaperOrientation
    {
        Portrait,
        Landscape
    }

    /// <summary>Paper sizes; the values follow System.Drawing.Printing.PaperKind.</summary>
    public enum PaperSize
    {
        DefaultPaperSize = 0
    }

    /// <summary>Paper sources; the values follow System.Drawing.Printing.PaperSourceKind.</summary>
    public enum PrinterPaperSource
    {
        Auto = 7
    }

    /// <summary>Duplex settings; the values follow System.Drawing.Printing.Duplex.</summary>
    public enum PrinterDuplex
    {
        Default = -1,
        Simplex = 1,
        Vertical = 2,
        Horizontal = 3
    }

    /// <summary>Page margins in twips.</summary>
    public struct PageMargins
    {
        public int leftMargin;
        public int topMargin;
        public int rightMargin;
        public int bottomMargin;

        public PageMargins(int leftMargin, int topMargin, int rightMargin, int bottomMargin)
        {
            this.leftMargin = leftMargin;
            this.topMargin = topMargin;
            this.rightMargin = rightMargin;
            this.bottomMargin = bottomMargin;
        }
    }

    /// <summary>Converts between System.Drawing.Printing settings and a report's print settings.</summary>
    public static class PrintingConverter
    {
        // Margins are in hundredths of an inch in System.Drawing.Printing, in twips (1/1440 inch) here.
        private const int TwipsPerHundredthInch = 1440 / 100;

        public static PrinterDuplex DuplexToPrinterDuplex(Duplex duplex)
        {
            return (PrinterDuplex)(int)duplex;
        }

        public static PaperSize PaperKindToPaperSize(PaperKind kind)
        {
            return (PaperSize)(int)kind;
        }

        public static PrinterPaperSource PaperSourceKindToPaperSource(PaperSourceKind kind)
        {
            return (PrinterPaperSource)(int)kind;
        }

        public static PageMargins MarginsToPageMargins(Margins margins)
        {
            return new PageMargins(margins.Left * TwipsPerHundredthInch, margins.Top * TwipsPerHundredthInch,
                margins.Right * TwipsPerHundredthInch, margins.Bottom * TwipsPerHundredthInch);
        }

        public static Margins PageMarginsToMargins(PageMargins margins)
        {
            return new Margins(margins.leftMargin / TwipsPerHundredthInch, margins.rightMargin / TwipsPerHundredthInch,
                margins.topMargin / TwipsPerHundredthInch, margins.bottomMargin / TwipsPerHundredthInch);
        }
    }
}
