/*
 * Holds a round direction's ID and description as bindable values kept in its own fields. Each
 * setter ignores an equal value, then raises a changing notice before storing and a changed notice
 * after.
 */
using System;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    [Serializable]
    public class RoundDirectionVM : StatefulViewModelBase<RoundDirection, RoundDirectionVM>
    {
        private int roundDirectionID;
        private string desctiption;

        public int RoundDirectionID
        {
            get
            {
                return roundDirectionID;
            }
            set
            {
                if (roundDirectionID != value)
                {
                    // The changing notice is raised while the field still holds the old value, so
                    // listeners can still read it.
                    OnPropertyChanging(() => RoundDirectionID);
                    roundDirectionID = value;
                    OnPropertyChanged(() => RoundDirectionID);
                }
            }
        }

        public string Description
        {
            get
            {
                return desctiption;
            }
            set
            {
                if (desctiption != value)
                {
                    OnPropertyChanging(() => Description);
                    desctiption = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }

    }
}
