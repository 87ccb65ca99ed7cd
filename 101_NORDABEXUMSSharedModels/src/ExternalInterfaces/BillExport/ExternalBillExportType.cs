namespace NORDABEX.UMS.Shared.Models.ExternalInterfaces.BillExport
{
    /// <summary>
    /// Zero means no external bill export is configured.
    /// </summary>
    public enum ExternalBillExportType
    {
        None = 0,
        OSG = 1,
        // The entries above under the names their callers use.
        Osg = OSG
    }
}
