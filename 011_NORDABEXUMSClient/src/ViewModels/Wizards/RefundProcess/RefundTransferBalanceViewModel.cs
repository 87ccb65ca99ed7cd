/*
 * Exposes a RefundTransferBalanceModel's customer, location, name, service address and utility
 * status to the UI as read-only properties that read through Model on each access.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.RefundProcess;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess
{
    /// <summary>
    /// Provides the TransferModel UI bindings for the RefundProcess
    /// </summary>
    public class RefundTransferBalanceViewModel : ViewModelBase<RefundTransferBalanceModel>
    {
        public int CustomerID { get { return Model.CustomerID; } }
        public int LocationID { get { return Model.LocationID; } }
        public string AccountNo { get { return Model.AccountNo; } }
        public string LocationNo { get { return Model.LocationNo; } }
        public string CustomerName { get { return Model.CustomerName; } }
        public string ServiceAddress { get { return Model.ServiceAddress; } }        
        public string UtilityStatus { get { return Model.UtilityStatus; } }

        /// <summary>
        /// The model goes to the base constructor, which supplies Model. No property has a setter,
        /// so a bound view cannot write back through this class.
        /// </summary>
        public RefundTransferBalanceViewModel(RefundTransferBalanceModel TransferModel) : base(TransferModel) { }
    }
}
