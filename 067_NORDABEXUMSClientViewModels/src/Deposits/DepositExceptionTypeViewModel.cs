/*
 * Presents a deposit exception type model to the client on top of DescriptionBaseViewModel, which
 * receives the model and exposes it as Model.
 */
#region References

using System;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Deposits;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    [Serializable]
    public class DepositExceptionTypeViewModel : DescriptionBaseViewModel<DepositExceptionType>
    {
        #region Constructors

        public DepositExceptionTypeViewModel(DepositExceptionType model) : base(model) { }

        #endregion

        #region Properties

        public int ExceptionTypeID
        {
            get { return Model.ExceptionTypeID; }
            set
            {
                // The equality guard means that assigning the current ID again leaves the model
                // alone and raises no OnPropertyChanged call.
                if (Model.ExceptionTypeID != value)
                {
                    Model.ExceptionTypeID = value;
                    OnPropertyChanged(() => ExceptionTypeID);
                }
            }
        }

        #endregion
    }
}
