/*
 * Builds an observable collection of activity view models either from existing view models or from
 * activity models.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Common;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    [System.Serializable]
    public class CommunicationPreferenceActivityViewModelCollection : DeepObservableCollection<CommunicationPreferenceActivityViewModel>
    {
        /// <summary>
        /// Passes the view models straight to the base collection; the model overload maps each
        /// model through FromModel and then chains here.
        /// </summary>
        public CommunicationPreferenceActivityViewModelCollection(IEnumerable<CommunicationPreferenceActivityViewModel> list)
            : base(list)
        { }

        /// <summary>
        /// Each model is mapped into its view model, which starts with no changes.
        /// </summary>
        public CommunicationPreferenceActivityViewModelCollection(IEnumerable<CommunicationPreferenceActivity> list)
            : this(list.Select(p => CommunicationPreferenceActivityViewModel.FromModel(p)))
        { }

    }
}
