/*
 * Wraps a DepositApplicationMethod model for binding and exposes its ID as a property. The setter
 * writes the ID through to the model and raises a change notification. Description members come
 * from the base class.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Deposits;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Billing
{
    [Serializable]
    public class DepositApplicationMethodViewModel : DescriptionBaseViewModel<DepositApplicationMethod>
    {
        #region Constructor

        public DepositApplicationMethodViewModel(DepositApplicationMethod model) : base(model) { }

        #endregion

        #region Public Properties

        public int DepositApplicationMethodID
        {
            get { return Model.DepositApplicationMethodID; }
            set
            {
                // Equal values return early, so assigning the same ID again raises no event.
                if (Model.DepositApplicationMethodID != value)
                {
                    Model.DepositApplicationMethodID = value;
                    OnPropertyChanged(() => this.DepositApplicationMethodID);
                }
            }
        }

        #endregion
    }
}
