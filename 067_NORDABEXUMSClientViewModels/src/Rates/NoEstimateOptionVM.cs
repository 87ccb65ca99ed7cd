/*
 * Keeps a no-estimate option's ID and description in private fields of this view model. A setter
 * notifies before and after writing, and only when the value really changes; assigning an equal
 * value is silent.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Defines the <see cref="NoEstimateOptionVM" />.
    /// </summary>
    public class NoEstimateOptionVM : StatefulViewModelBase<NoEstimateOption, NoEstimateOptionVM>
    {
        /// <summary>
        /// Defines the noEstimateOptionID.
        /// </summary>
        private int noEstimateOptionID;
        /// <summary>
        /// Defines the description.
        /// </summary>
        private string description;


        /// <summary>
        /// The ID is compared as a plain int, and 0, the field default, is accepted without
        /// complaint.
        /// </summary>
        public int NoEstimateOptionID
        {
            get
            {
                return noEstimateOptionID;
            }
            set
            {
                if (noEstimateOptionID != value)
                {
                    this.OnPropertyChanging(() => this.NoEstimateOptionID);
                    noEstimateOptionID = value;
                    this.OnPropertyChanged(() => this.NoEstimateOptionID);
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
                // Ordinal string comparison applies, so a change of letter case alone, or null
                // against empty, raises both notifications.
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
