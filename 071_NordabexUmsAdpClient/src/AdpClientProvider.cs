using System.ComponentModel.Composition;
using System.Linq;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.Taxes;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.Shared.Models;
using Address = NORDABEX.UMS.Shared.Models.Address;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Presentation.Forms;
using Nordabex.Ums.Adp.Client.Controllers;
using Nordabex.Ums.Adp.Client.ViewModels;
using Nordabex.Ums.Adp.Client.Views;

namespace Nordabex.Ums.Adp.Client
{
    /// <summary>
    /// The string key is the name under which UMS looks up this tax interface provider.
    /// </summary>
    [ExternalInterfaceProviderExport(typeof(ITaxInterfaceClientProvider), "ADPSUTWS")]
    public class AdpClientProvider : ITaxInterfaceClientProvider
    {
        #region Interface Implementations

        /// <summary>
        /// This indicates to UMS that the external tax interface can perform geocode services.
        /// </summary>
        /// <param name="companyID">The current company ID.</param>
        /// <returns>True or False.  False will disable any geocoding functionality inside UMS.</returns>
        public bool CanGeoCode(int companyID)
        {
            return true;
        }

        /// <summary>
        /// Attempts to geocode the address supplied, if it is successful, the UMS addreses geocode
        /// will be set.  If unsuccessful or multiple geocodes are returned, a dialog will be displayed.
        /// </summary>
        /// <param name="companyID">The current company ID.</param>
        /// <param name="adrs">The address to geocode.</param>
        /// <returns>The same address, with the geocode set when one was returned from the taxing
        /// authority or selected in the dialog.</returns>
        public Address GeoCodeAddress(int companyID, Address adrs)
        {
            // The list starts empty so the Count checks below still work when the service call
            // throws.
            var wrapper = new GeoCodedAddressWrapper
                {
                    PrimaryAddress = adrs,
                    GeoCodedAddresses = new ModelCollection<Address>(),
                };

            try
            {
                // Only SDKException is caught and turned into a message shown in the dialog; other
                // exceptions go to the caller.
                wrapper.GeoCodedAddresses = RemoteObjects.Invoke<ITaxCalculationService, ModelCollection<Address>>(x => x.GeoCodeAddress(companyID, adrs));
            }
            catch (SDKException ex)
            {
                wrapper.ErrorMessage = ex.Message;
            }

            // Exactly one match is applied silently; an error or several matches open the picker.
            // Zero matches with no error leave the geocode as it was and show nothing.
            if (!wrapper.HasError && (wrapper.GeoCodedAddresses.Count == 1))
            {
                adrs.GeoCode = wrapper.GeoCodedAddresses.First().GeoCode;
            }
            else if (wrapper.HasError || wrapper.GeoCodedAddresses.Count > 1)
            {
                using (var elementHostForm = new NordabexBaseElementHostForm(new GeoCodeSingleAddressView(), true))
                {
                    var controller = new GeoCodedSingleAddressController(wrapper,
                                                                         elementHostForm.View,
                                                                         new UmsMessageService(elementHostForm),
                                                                         new UmsErrorService(elementHostForm));
                    if (controller.Initialize())
                    {
                        AdpClientAddIn.InterfaceManager.ShowDialog(elementHostForm);
                        // If the user closes the dialog without choosing, the address keeps its
                        // previous geocode.
                        if (controller.SelectedAddress != null)
                        {
                            adrs.GeoCode = controller.SelectedAddress.GeoCode;
                        }
                    }
                }
            }
            return adrs;
        }

        /// <summary>
        /// Attepts to geocode multiple addresses, typically performed on a batch daily update
        /// or on a geocode all.
        /// </summary>
        /// <param name="list">The address in question.</param>
        /// <returns>The list of addresses and geocodes.  If there is an error, each object in the
        /// list will have error information.</returns>
        public static ModelCollection<GeoCodedAddressWrapper> GeoCodeAddressList(ModelCollection<GeoCodedAddressWrapper> list)
        {
            using (var elementHostForm = new NordabexBaseElementHostForm(new GeoCodeMultiAddressView(), true))
            {
                var controller = new GeoCodedMultiAddressController(list,
                                                                    elementHostForm.View,
                                                                    new UmsMessageService(elementHostForm),
                                                                    new UmsErrorService(elementHostForm));
                // Returns null if the controller fails to initialize; otherwise returns whatever
                // the controller holds after the dialog closes.
                if (controller.Initialize())
                {
                    AdpClientAddIn.InterfaceManager.ShowDialog(elementHostForm);
                    return controller.SelectedAddress;
                }
            }
            return null;
        }
        #endregion
    }
}
