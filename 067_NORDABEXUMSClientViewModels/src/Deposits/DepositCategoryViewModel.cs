/*
 * Exposes a deposit category model for binding and adds the DepositTypeID it carries to the
 * description members of the base view model.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Deposits;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    [Serializable]
    public class DepositCategoryViewModel : DescriptionBaseViewModel<DepositCategory>
    {
        public DepositCategoryViewModel(DepositCategory model) : base(model)
        {
        }

        public int DepositTypeID
        {
            get
            {
                return Model.DepositTypeID;
            }
            set
            {
                // The new value is written through to the model, and a notification is raised only
                // on a real change.
                if (Model.DepositTypeID != value)
                {
                    Model.DepositTypeID = value;
                    OnPropertyChanged(() => DepositTypeID);
                }
            }
        }
    }
}
