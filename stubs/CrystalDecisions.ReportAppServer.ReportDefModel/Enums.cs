// Stand-in for the Crystal Reports runtime (CrystalDecisions.ReportAppServer.ReportDefModel): the print
// setting enumerations that the project's printing code converts System.Drawing.Printing values to.
// Only the values that the project names are here.
namespace CrystalDecisions.ReportAppServer.ReportDefModel
{
    /// <summary>
    /// Declares four enums whose members have no explicit values, so each member takes its position
    /// counted from zero; code that casts them to integers gets those positions, which need not
    /// equal the runtime's own numbers.
    /// </summary>
    public enum CrPrinterDuplexEnum
    {
        crPrinterDuplexDefault,
        crPrinterDuplexOff,
        crPrinterDuplexHorizontal,
        crPrinterDuplexVertical
    }

    public enum CrPaperOrientationEnum
    {
        crPaperOrientationDefault,
        crPaperOrientationPortrait,
        crPaperOrientationLandscape
    }

    public enum CrPaperSourceEnum
    {
        crPaperSourceAuto,
        crPaperSourceCassette,
        crPaperSourceEnvelope,
        crPaperSourceFormSource,
        crPaperSourceLargeCapacity,
        crPaperSourceLargeFormat,
        crPaperSourceLower,
        crPaperSourceManual,
        crPaperSourceMiddle,
        crPaperSourceSmallFormat,
        crPaperSourceTractor,
        crPaperSourceUpper
    }

    public enum CrPaperSizeEnum
    {
        crPaperSizeDefault,
        crPaperSizeUndefined,
        crPaperSize10x14,
        crPaperSize11x17,
        crPaperSizeA3,
        crPaperSizeA4,
        crPaperSizeA4Small,
        crPaperSizeA5,
        crPaperSizeB4,
        crPaperSizeB5,
        crPaperSizeC3,
        crPaperSizeC4,
        crPaperSizeCSheet,
        crPaperSizeDSheet,
        crPaperSizeESheet,
        crPaperSizeEnv9,
        crPaperSizeEnv10,
        crPaperSizeEnv11,
        crPaperSizeEnv12,
        crPaperSizeEnv14,
        crPaperSizeEnvB4,
        crPaperSizeEnvB5,
        crPaperSizeEnvB6,
        crPaperSizeEnvC5,
        crPaperSizeEnvC6,
        crPaperSizeEnvC65,
        crPaperSizeEnvDL,
        crPaperSizeEnvItaly,
        crPaperSizeEnvMonarch,
        crPaperSizeEnvPersonal,
        crPaperSizeExecutive,
        crPaperSizeFolio,
        crPaperSizeGermanLegualFanfold,
        crPaperSizeGermanStdFanfold,
        crPaperSizeLedger,
        crPaperSizeLegal,
        crPaperSizeLetter,
        crPaperSizeLetterSmall,
        crPaperSizeNote,
        crPaperSizeQuarto,
        crPaperSizeStatement,
        crPaperSizeStatementSmall,
        crPaperSizeTabloid,
        crPaperSizeUSStdFanfold
    }
}
