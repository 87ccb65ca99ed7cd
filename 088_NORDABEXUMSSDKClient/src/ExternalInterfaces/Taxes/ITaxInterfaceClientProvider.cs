/*
 * Adds to the tax provider a per-company geocoding support check and an address geocoding call.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.Taxes
{
    public interface ITaxInterfaceClientProvider : ITaxInterfaceProvider
    {
        bool CanGeoCode(int companyID);

        Address GeoCodeAddress(int companyID, Address adrs);
    }
}
