/*
 * Exposes a RefundTransactionsModel's fields to the UI as read-only properties that read through
 * Model on every get, so they always show the model's current values.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.RefundProcess;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess
{
    /// <summary>
    /// Provides the TransactionsModel UI Bindings for the RefundProcess
    /// </summary>
    public class RefundTransactionsViewModel : ViewModelBase<RefundTransactionsModel>
    {
        public int CustomerID { get { return Model.CustomerID; } }
        public int LocationID { get { return Model.LocationID; } }
        public string AccountNo { get { return Model.AccountNo; } }
        public string LocationNo { get { return Model.LocationNo; } }
        public string PersonFName { get { return Model.PersonFName; } }
        public string PersonLName { get { return Model.PersonLName; } }
        public int ErrorCode { get { return Model.ErrorCode; } }
        public string ErrorMsg { get { return Model.ErrorMsg; } }

        /// <summary>
        /// Any nonzero ErrorCode counts as an error: -1 and 5 both give true, and only 0 gives
        /// false.
        /// </summary>
        public bool HasTranErrors { get { return ErrorCode != 0; } }

        public RefundTransactionsViewModel(RefundTransactionsModel TranModel): base(TranModel)
        {
        }
    }
}
