/*
 * Holds the service path string that IParcelInfoExport's WcfServicePath attribute uses.
 */
namespace NORDABEX.UMS.Common.ParcelInfoExportModule
{
    public static class ParcelInfoExportConstants
    {
        public const string ServicePath = "parcelinfoexport";
    }
}
