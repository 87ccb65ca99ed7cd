/*
 * Keeps an estimate option's ID and description as view-model state in this class's own fields.
 * Each setter raises a changing notification, writes the field and raises a changed notification
 * only when the value actually differs.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Defines the <see cref="EstimateOptionVM" />.
    /// </summary>
    public class EstimateOptionVM : StatefulViewModelBase<EstimateOption, EstimateOptionVM>
    {
        /// <summary>
        /// Defines the estimateOptionID.
        /// </summary>
        private int estimateOptionID;
        /// <summary>
        /// Defines the description.
        /// </summary>
        private string description;


        public int EstimateOptionID
        {
            get
            {
                return estimateOptionID;
            }
            set
            {
                // An ID of 0, the field default, is not rejected here.
                if (estimateOptionID != value)
                {
                    this.OnPropertyChanging(() => this.EstimateOptionID);
                    estimateOptionID = value;
                    this.OnPropertyChanged(() => this.EstimateOptionID);
                }
            }
        }
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                // The comparison is ordinal, so null against an empty string counts as a change
                // and raises both notifications.
                if (description != value)
                {
                    this.OnPropertyChanging(() => this.Description);
                    description = value;
                    this.OnPropertyChanged(() => this.Description);
                }
            }
        }
    }
}
