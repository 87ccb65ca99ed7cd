/*
 * Read-only wrapper over a CustomerType model that exposes its ID, its description and the ID
 * converted to ControlEnumerations.CustomerType.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Customers
{
    public class CustomerTypeViewModel : ViewModelBase<NORDABEX.UMS.Shared.Models.CustomerType>
    {
        public int                  CustomerTypeID   { get { return Model.CustomerTypeID; } }
        /// <summary>
        /// Converted from the raw ID through the ToEnum extension on every read.
        /// </summary>
        public ControlEnumerations.CustomerType CustomerTypeType { get { return CustomerTypeID.ToEnum<ControlEnumerations.CustomerType>(); } }
        public string               CustomerTypeDesc { get { return Model.CustomerTypeDesc; } }

        public CustomerTypeViewModel(NORDABEX.UMS.Shared.Models.CustomerType CustomerType)
            : base(CustomerType)
        {
        }
    }
}
