namespace NORDABEX.UMS.Client.Forms.Billing
{
    /// <summary>
    /// The ReadSeverity values of a meter reading row, as the reading grids colour them: 4 (red)
    /// an error, 3 an estimate, 2 a warning, 1 a normal read.
    /// </summary>
    public enum MeterReadingXmlHighlightType
    {
        Normal = 1,
        Warning = 2,
        Estimate = 3,
        Error = 4
    }
}
