/*
 * Holds preference view models and renders the selected ones as text, one line per activity
 * listing its chosen types.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Common;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    [System.Serializable]
    public class CommunicationPreferenceViewModelCollection : DeepObservableCollection<CommunicationPreferenceViewModel>
    {
        public CommunicationPreferenceViewModelCollection(IEnumerable<CommunicationPreferenceViewModel> list)
            : base(list)
        { }

        /// <summary>
        /// Each model is mapped into its view model.
        /// </summary>
        public CommunicationPreferenceViewModelCollection(IEnumerable<CommunicationPreference> list)
            : this(list.Select(p => CommunicationPreferenceViewModel.FromModel(p)))
        { }

        public string GetSelectedPreferencesString()
        {
            // With no items or nothing selected the result is an empty string; every selected item
            // needs a non-null Activity and Type, since both are dereferenced below.
            if (this.Items == null || !this.Items.Any(item => item.IsSelected))
            {
                return string.Empty;
            }

            string displayText = string.Empty;

            // Groups selected items by activity ID in ascending order; within a group the items
            // keep their collection order.
            var groupedPreferences = from preference in
                                         this.Items.Where(preference => preference.IsSelected)
                                     group preference by preference.Activity.CommunicationActivityID into grouping
                                     orderby grouping.Key
                                     select grouping;

            foreach (var prf in groupedPreferences)
            {
                displayText += string.Format("{0} - ", prf.First().Activity);

                foreach (var item in prf)
                {
                    displayText += item.Type.CommunicationTypeDesc + ", ";
                }

                // Trim and TrimEnd drop the trailing ", ", e.g. activity 1 Outage with Email and
                // activity 3 Billing with Email and SMS give "Outage - Email" then "Billing -
                // Email, SMS"; the final Trim removes the last newline.
                displayText = displayText.Trim().TrimEnd(',') + System.Environment.NewLine;
            }
            return displayText.Trim();
        }
    }
}
