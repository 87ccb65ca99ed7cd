/*
 * Exposes an AdjustmentType's description for binding; the setter writes to the wrapped model and
 * notifies only when the value actually differs, so assigning the same text again raises nothing.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class AdjustmentTypeViewModel: ViewModelBase<AdjustmentType>
    {
        public string AdjustmentTypeDesc
        {
            get { return Model.AdjustmentTypeDesc; }
            set
            {
                if (Model.AdjustmentTypeDesc != value)
                {
                    Model.AdjustmentTypeDesc = value;
                    OnPropertyChanged(() => AdjustmentTypeDesc);
                }
            }
        }

        #region Constructors

        public AdjustmentTypeViewModel(AdjustmentType model) : base(model)
        {
        }
        #endregion
    }
}
