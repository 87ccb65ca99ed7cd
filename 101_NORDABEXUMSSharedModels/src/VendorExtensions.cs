using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// Extension methods for the Vendor enumeration.
    /// </summary>
    public static class VendorExtensions
    {
        /// <summary>
        /// Gets the specified vendor as a GatewayVendor.
        /// </summary>
        /// <param name="vendor">The vendor to get.</param>
        /// <returns>An instance of GatewayVendor that this specific vendor represents.</returns>
        public static GatewayVendor ToGatewayVendor(this Vendor vendor)
        {
            // Builds only the ID and the display name; the module types and capability flags keep
            // their defaults.
            var result = new GatewayVendor 
            { 
                VendorID = (int)vendor,
            };

            switch (vendor)
            {
                case Vendor.AuthorizeNet:
                    result.VendorName = "Authorize.Net";
                    break;
                case Vendor.USAePay:
                    result.VendorName = "USA ePay";
                    break;
                case Vendor.SelectRealTime:
                    result.VendorName = "Select Payment- Real Time Gateway";
                    break;
                case Vendor.AllianceAch:
                    result.VendorName = "AllianceAch";
                    break;
                case Vendor.Soltera:
                    result.VendorName = "Soltera";
                    break;
                case Vendor.NORDABEX:
                    result.VendorName = "NORDABEX Payment Services";
                    break;
                // None and unlisted values leave VendorName null while VendorID still holds the
                // enum number.
                case Vendor.None:
                default:
                    break;
            }

            return result;
        }
    }
}
