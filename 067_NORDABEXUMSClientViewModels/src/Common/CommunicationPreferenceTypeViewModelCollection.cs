/*
 * Builds an observable collection of type view models, either from view models directly or by
 * mapping each type model through FromModel first.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Common;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    [System.Serializable]
    public class CommunicationPreferenceTypeViewModelCollection : DeepObservableCollection<CommunicationPreferenceTypeViewModel>
    {
        /// <summary>
        /// The model overload chains into this constructor, so both paths end in the same base
        /// constructor.
        /// </summary>
        public CommunicationPreferenceTypeViewModelCollection(IEnumerable<CommunicationPreferenceTypeViewModel> list)
            : base(list)
        { }

        /// <summary>
        /// Each model is mapped into its view model, which starts with no changes.
        /// </summary>
        public CommunicationPreferenceTypeViewModelCollection(IEnumerable<CommunicationPreferenceType> list)
            : this(list.Select(p => CommunicationPreferenceTypeViewModel.FromModel(p)))
        { }


    }
}
