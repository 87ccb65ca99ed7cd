/*
 * Carries a request to split a route: the host route's ID, number and description, the number and
 * description for the new route, a row-version byte array and one RouteDetail, with no
 * serialization attributes or logic.
 */
namespace NORDABEX.UMS.Shared.Models
{
    public class SplitRouteRequest
    {
        public int HostRouteId { get; set; }
        public string HostRouteNumber { get; set; }
        public string HostRouteDesc { get; set; }
        public string NewRouteNumber { get; set; }
        public string NewRouteDesc { get; set; }
        public byte[] RowVersion { get; set; }
        public RouteDetail RouteDetail { get; set; }
    }
}
