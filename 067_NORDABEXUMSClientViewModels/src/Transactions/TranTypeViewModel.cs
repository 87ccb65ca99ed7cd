/*
 * Read-only wrapper exposing a transaction type's ID and description from its model, used by the
 * reversal detail view model for both of its types.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Transactions
{
    public class TranTypeViewModel : ViewModelBase<NORDABEX.UMS.Shared.Models.TranType>
    {
        public int TranTypeID
        {
            get { return Model.TranTypeID; }
        }

        public string TranTypeDescription
        {
            get { return Model.TranTypeDescription; }
        }

        public TranTypeViewModel(NORDABEX.UMS.Shared.Models.TranType TranType)
            : base(TranType)
        { }
    }
}
