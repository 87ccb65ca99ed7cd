/*
 * Presents a payment gateway vendor model as read-only properties, with VendorName doubling as the
 * display name through IDisplayName. Its three required-field flags line up with the flags taken
 * by the GatewaySettingsViewModel constructor, and that class holds one of these view models as
 * its active gateway.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Interfaces;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class GatewayVendorViewModel : ViewModelBase<GatewayVendor>, IDisplayName
    {
        #region Model Properties

        public int VendorID
        {
            get { return Model.VendorID; }
        }
        public string VendorName
        {
            get { return Model.VendorName; }
        }
        
        public string ClientModuleType
        {
            get { return Model.ClientModuleType; }
        }

        public string ServerModuleType
        {
            get { return Model.ServerModuleType; }
        }

        /// <summary>
        ///  Gets the value indicating whether the gateway is a credit card gateway or eCheck gateway.
        ///  The value being true indicates credit card gateway and false indicates eCheck gateway for which the commissions will be calculated based on settings.
        /// </summary>
        public bool IsCreditCardGateway
        {
            get { return Model.IsCreditCardGateway; }
        }
        /// <summary>
        /// Read separately from IsCreditCardGateway; nothing here derives one flag from the other.
        /// </summary>
        public bool IseCheckGateway
        {
            get { return Model.IseCheckGateway; }
        }

        public bool IsPasswordRequired
        {
            get { return Model.IsPasswordRequired; }
        }

        public bool IsUserNameRequired
        {
            get { return Model.IsUserNameRequired; }
        }

        public bool IsAccountIDRequired
        {
            get { return Model.IsAccountIDRequired; }
        }

        #endregion Model Properties

        #region Member Properties

        /// <summary>
        /// Converts the numeric VendorID into the payment-gateway GatewayVendor type with ToEnum.
        /// The full namespace is spelled out because the unqualified GatewayVendor in this file
        /// names the shared model class.
        /// </summary>
        public NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor VendorType
        {
            get { return this.VendorID.ToEnum<NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor>(); }
        }

        #endregion Member Properties

        #region Constructor

        public GatewayVendorViewModel(GatewayVendor gatewayVendor)
            : base(gatewayVendor)
        {
        }

        #endregion Constructor

        #region IDisplayName Members

        /// <summary>
        /// Satisfies IDisplayName by returning VendorName unchanged.
        /// </summary>
        public string DisplayName
        {
            get { return VendorName; }
        }

        #endregion
    }
}
