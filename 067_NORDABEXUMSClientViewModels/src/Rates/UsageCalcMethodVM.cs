/*
 * Holds a usage calc method's ID and description as view model state on StatefulViewModelBase,
 * whose second type argument is this class itself. Each setter skips equal values, then raises
 * changing, assigns the field and raises changed.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Rates;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// View model for an individual usage calc method.
    /// </summary>
    public class UsageCalcMethodVM : StatefulViewModelBase<UsageCalcMethod, UsageCalcMethodVM>
    {
        #region members

        private int usageCalcMethodID;
        private string description;

        #endregion

        #region properties

        /// <summary>
        /// Gets/sets the usage calc method ID.
        /// </summary>
        public int UsageCalcMethodID
        {
            get { return usageCalcMethodID; }
            set
            {
                // Assigning the current ID raises neither notification.
                if (usageCalcMethodID != value)
                {
                    OnPropertyChanging(() => UsageCalcMethodID);
                    usageCalcMethodID = value;
                    OnPropertyChanged(() => UsageCalcMethodID);
                }
            }
        }

        /// <summary>
        /// Gets/sets the calc method description.
        /// </summary>
        public string Description
        {
            get { return description; }
            set
            {
                // String != is ordinal and case-sensitive, so changing only the letter case of the
                // description counts as a change and raises both events.
                if (description != value)
                {
                    OnPropertyChanging(() => Description);
                    description = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }

        #endregion
    }
}
