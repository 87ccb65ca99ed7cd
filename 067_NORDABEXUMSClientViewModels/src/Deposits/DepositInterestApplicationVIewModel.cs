/*
 * Presents a deposit interest application model to the client on top of DescriptionBaseViewModel,
 * adding InterestApplicationID as a property that writes through to the model.
 */
#region References

using System;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Deposits;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    [Serializable]
    public class DepositInterestApplicationViewModel : DescriptionBaseViewModel<DepositInterestApplication>
    {
        #region Constructors

        public DepositInterestApplicationViewModel(DepositInterestApplication model) : base(model) { }

        #endregion

        #region Properties

        public int InterestApplicationID
        {
            get { return Model.InterestApplicationID; }
            set
            {
                // The equality guard means that assigning the same ID again neither touches the
                // model nor calls OnPropertyChanged.
                if (Model.InterestApplicationID != value)
                {
                    Model.InterestApplicationID = value;
                    OnPropertyChanged(() => InterestApplicationID);
                }
            }
        }

        #endregion
    }
}
