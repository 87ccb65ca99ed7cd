/*
 * Holds the service path and contract namespace that the Cityworks service contract attributes
 * use.
 */
namespace NORDABEX.UMS.Cityworks.Shared
{
    public struct CityworksConstants
    {
        public const string ServicePath = "cityworkscore";
        public const string Namespace = "NORDABEX.UMS.Cityworks.Shared";
    }
}
