/*
 * Wraps a MassAddUDCWizardReviewModel for binding and exposes its customer, location and inventory
 * fields as read-only pass-through properties.
 */
using NORDABEX.UMS.Client.ViewModels.UDC;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.MassAddUDCWizard;
using NORDABEX.UMS.Shared.Models.UDCs;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.MassAddUDCWizard
{
    public class MassAddUDCWizardReviewViewModel : ViewModelBase<MassAddUDCWizardReviewModel>
    {
        #region Public Properties
        /// <summary>
        /// The three IDs are nullable, so a review row need not carry all of a customer, a location
        /// and an inventory item.
        /// </summary>
        public int? CustomerID => Model.CustomerID;
        public string AccountNo => Model.AccountNo;
        public string CustomerName => Model.CustomerName;
        public int? LocationID => Model.LocationID;
        public string LocationNo => Model.LocationNo;
        public string ServiceAddress => Model.ServiceAddress;
        public int? InventoryItemID => Model.InventoryItemID;
        public string SerialNo => Model.SerialNo;
        public string InventoryItemType => Model.InventoryItemType;
        #endregion

        #region Constructors
        public MassAddUDCWizardReviewViewModel(MassAddUDCWizardReviewModel model) : base(model) { }
        #endregion
    }
}
