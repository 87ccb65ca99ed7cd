/*
 * Holds the service path and namespace strings; IEsriService uses the service path.
 */
namespace NORDABEX.UMS.Esri.Shared
{
    public struct EsriConstants
    {
        public const string ServicePath = "esri";
        public const string Namespace = "NORDABEX.UMS.Esri.Shared";
    }
}
