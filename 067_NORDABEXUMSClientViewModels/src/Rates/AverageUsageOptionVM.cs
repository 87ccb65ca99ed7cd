/*
 * Holds an average usage option's ID, description and OptionFor number as a bindable view model.
 * All three values are stored in fields of this class. Each setter follows the same pattern:
 * ignore an equal value; otherwise raise the changing event, write the field, then raise the
 * changed event. Because the base class is given the shared AverageUsageOption model type, this
 * class is separate from the model-wrapping AverageUsageOptionViewModel.
 */
using AutoMapper;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [System.Serializable]
    public class AverageUsageOptionVM : StatefulViewModelBase<NORDABEX.UMS.Shared.Models.Rates.AverageUsageOption, AverageUsageOptionVM>
    {
        #region .: Instance Variables :.
        private int averageUsageOptionID;
        private string description;
        /// <summary>
        /// A plain integer that defaults to zero; this class gives it no fixed range.
        /// </summary>
        private int optionFor;
        #endregion

        #region .: Properties :.
        public int AverageUsageOptionID
        {
            get { return averageUsageOptionID; }
            set
            {
                if (this.averageUsageOptionID != value)
                {
                    this.OnPropertyChanging(() => this.AverageUsageOptionID);
                    this.averageUsageOptionID = value;
                    this.OnPropertyChanged(() => this.AverageUsageOptionID);
                }
            }
        }
        public string Description
        {
            get { return description; }
            set
            {
                // String comparison is by value, so assigning an equal but distinct string
                // instance raises no events.
                if (this.description != value)
                {
                    this.OnPropertyChanging(() => this.Description);
                    this.description = value;
                    this.OnPropertyChanged(() => this.Description);
                }
            }
        }
        public int OptionFor
        {
            get { return optionFor; }
            set
            {
                if (this.optionFor != value)
                {
                    this.OnPropertyChanging(() => this.OptionFor);
                    this.optionFor = value;
                    this.OnPropertyChanged(() => this.OptionFor);
                }
            }
        }
        #endregion

        #region .: Constructor :.
        /// <summary>
        /// Leaves both numbers at zero and the description null.
        /// </summary>
        public AverageUsageOptionVM()
        {
        }
        #endregion
    }
}
