/*
 * Editable view model over a RemovalReason model. Its setters write through to the model and raise
 * a changing notification before the write and a changed notification after it.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Utility
{
    public class RemovalReasonViewModel : ViewModelBase<RemovalReason>
    {
        public RemovalReasonViewModel(RemovalReason r) : base(r)
        { }

        public int RemovalReasonID => Model.RemovalReasonID;
        public string RemovalReasonDescription
        {
            get => Model.Description;
            set
            {
                // An equal value skips both notifications, so listeners see a changing and changed
                // pair only for real edits.
                if (Model.Description != value)
                {
                    OnPropertyChanging(() => RemovalReasonDescription);
                    Model.Description = value;
                    OnPropertyChanged(() => RemovalReasonDescription);
                }
            }
        }

        public int CompanyID
        {
            get => Model.CompanyID;
            set
            {
                if (Model.CompanyID != value)
                {
                    OnPropertyChanging(() => CompanyID);
                    Model.CompanyID = value;
                    OnPropertyChanged(() => CompanyID);
                }
            }
        }
    }
}
