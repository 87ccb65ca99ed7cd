/*
 * Extends the shared note view model with the broadcast message's AppliesTo value. The value is
 * read from and written to the model, with a notification raised only when it actually changes.
 */
using NORDABEX.UMS.Shared.Models;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Common.Notes
{
    public class BroadcastMessageViewModel : NoteViewModel<BroadcastMessage>
    {
        #region Properties

        public string AppliesTo
        {
            get { return Model.AppliesTo; }
            set
            {
                if (Model.AppliesTo == value)
                {
                    return;
                }

                Model.AppliesTo = value;
                OnPropertyChanged(() => AppliesTo);
            }
        }

        #endregion

        

        public BroadcastMessageViewModel(BroadcastMessage BroadcastMessage)
            : base(BroadcastMessage)
        {
        }
    }
}
