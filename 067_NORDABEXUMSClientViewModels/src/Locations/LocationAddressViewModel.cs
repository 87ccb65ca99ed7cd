/*
 * Specializes the shared address view model for location addresses and hands the given model
 * straight to the base constructor.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Locations
{
	public class LocationAddressViewModel : AddressViewModel<LocationAddress>
	{
		public LocationAddressViewModel(LocationAddress LocationAddress)
			: base(LocationAddress)
		{
		}
	}
}
