/*
 * Holds a rounding increment's ID and decimal value in its own fields, with the same setter
 * pattern as the round direction view model: ignore equal values, notify changing, store, then
 * notify changed.
 */
using System;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    [Serializable]
    public class RoundIncrementVM : StatefulViewModelBase<RoundIncrement, RoundIncrementVM>
    {
        private int roundIncrementID;
        private decimal value;

        public int RoundIncrementID
        {
            get
            {
                return roundIncrementID;
            }
            set
            {
                if (roundIncrementID != value)
                {
                    OnPropertyChanging(() => RoundIncrementID);
                    roundIncrementID = value;
                    OnPropertyChanged(() => RoundIncrementID);
                }
            }
        }

        public decimal Value
        {
            get
            {
                return value;
            }
            set
            {
                // Inside the setter, the implicit value parameter hides the field, so this.value
                // is needed to reach it. Decimal equality is numeric, so setting 1.00 over 1.0
                // raises no notices.
                if (this.value != value)
                {
                    OnPropertyChanging(() => Value);
                    this.value = value;
                    OnPropertyChanged(() => Value);
                }
            }
        }
    }
}
