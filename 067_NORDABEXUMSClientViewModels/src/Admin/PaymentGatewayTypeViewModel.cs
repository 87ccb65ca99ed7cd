using System;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    /// <summary>
    /// Read-only wrapper over a PaymentGatewayType. The enum value is derived from the database ID.
    /// </summary>
    public class PaymentGatewayTypeViewModel : ViewModelBase<PaymentGatewayType>, IDisplayName
    {
        /// <summary>
        /// The id of the gateway type in the database.
        /// </summary>
        public int GatewayTypeID
        {
            get { return Model.GatewayTypeID; }
        }

        /// <summary>
        /// The description of the gateway type.
        /// </summary>
        public String GatewayTypeDescription
        {
            get { return Model.GatewayTypeDescription; }
        }

        /// <summary>
        /// The type of gateway as an enumeration.
        /// </summary>
        public NORDABEX.UMS.Shared.Models.GatewayType GatewayType
        {
            // The database ID is cast directly to the enum, so the IDs must line up with
            // GatewayType values.
            get { return GatewayTypeID.ToEnum<NORDABEX.UMS.Shared.Models.GatewayType>(); }
        }

        #region Constructor

        public PaymentGatewayTypeViewModel(PaymentGatewayType PaymentGatewayType)
            : base(PaymentGatewayType)
        {

        }
        #endregion

        #region IDisplayName

        /// <summary>
        /// The name of this object to display in the UI.
        /// </summary>
        public string DisplayName
        {
            // The description is used as the display text, for example in selection lists.
            get { return GatewayTypeDescription; }
        }
        #endregion
    }
}
